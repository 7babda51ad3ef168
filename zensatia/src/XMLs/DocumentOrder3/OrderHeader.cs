/*
 * Holds the header of an Order for XmlSerializer. Identifiers, dates, language, currency and
 * description stay as raw text, while trading partners, billing, freight and tax map to nested
 * classes of this namespace.
 */
namespace zensatia.XMLs.DocumentOrder3
{
    [System.Xml.Serialization.XmlRootAttribute("OrderHeader")]
    public class OrderHeader
    {
        [System.Xml.Serialization.XmlElementAttribute("OrderID")]
        public string OrderID { get; set; }

        /// <summary>
        /// OrderDate is a string, so reading checks no date format and any text that is set is
        /// written back unchanged.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("OrderDate")]
        public string OrderDate { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Language")]
        public string Language { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Currency")]
        public string Currency { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("TradingPartners")]
        public TradingPartners TradingPartners { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Description")]
        public string Description { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("BillingDetails")]
        public BillingDetails BillingDetails { get; set; }

        /// <summary>
        /// Freight and Tax are the same types used on each OrderItem, so header and item charges
        /// share one Value and Currency shape.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Freight")]
        public Freight Freight { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Tax")]
        public Tax Tax { get; set; }
    }
}
