/*
 * Maps invoice header and party elements for XmlSerializer with no XML namespace: InvoiceHeader
 * nests an Order and a Delivery, and InvoiceParties pairs a Buyer with a Seller. Order and
 * Delivery dates are kept as raw strings, each paired with an XmlIgnore DateTime? property that
 * parses the string on every get and overwrites it on every set. Both directions use the current
 * thread culture, so produced and accepted text depends on it.
 */
using System;
using System.Xml.Serialization;

namespace zensatia.XMLs
{
    [XmlRoot(ElementName = "Order")]
    public class Order
    {
        [XmlElement(ElementName = "BuyerOrderNumber")]
        public string BuyerOrderNumber { get; set; }
        [XmlElement(ElementName = "BuyerOrderDate")]
        public string BuyerOrderDate { get; set; }

        /// <summary>
        /// Returns null rather than throwing when BuyerOrderDate is null, empty or not parseable in
        /// the current culture; nothing is cached, so every get parses again.
        /// </summary>
        [XmlIgnore]
        public DateTime? BuyerOrderDateField
        {
            get
            {
                DateTime dt;
                return DateTime.TryParse(this.BuyerOrderDate, out dt) ? (DateTime?)dt : null;
            }
            // Assigning null stores an empty string, since Nullable.ToString returns empty, so an
            // empty element is written instead of none.
            set { this.BuyerOrderDate = value.ToString(); }
        }
    }

    [XmlRoot(ElementName = "Delivery")]
    public class Delivery
    {
        [XmlElement(ElementName = "DeliveryLocationNumber")]
        public string DeliveryLocationNumber { get; set; }
        [XmlElement(ElementName = "DeliveryDate")]
        public string DeliveryDate { get; set; }

        [XmlIgnore]
        public DateTime? DeliveryDateField
        {
            get
            {
                DateTime dt;
                return DateTime.TryParse(this.DeliveryDate, out dt) ? (DateTime?)dt : null;
            }
            // Reading back what this setter wrote round-trips only while the thread culture stays
            // the same.
            set { this.DeliveryDate = value.ToString(); }
        }

        [XmlElement(ElementName = "DespatchNumber")]
        public string DespatchNumber { get; set; }
        [XmlElement(ElementName = "DespatchDate")]
        public string DespatchDate { get; set; }

        /// <summary>
        /// DespatchDate has its own wrapper; setting DeliveryDateField leaves it untouched.
        /// </summary>
        [XmlIgnore]
        public DateTime? DespatchDateField
        {
            get
            {
                DateTime dt;
                return DateTime.TryParse(this.DespatchDate, out dt) ? (DateTime?)dt : null;
            }
            set { this.DespatchDate = value.ToString(); }
        }
    }

    [XmlRoot(ElementName = "Invoice-Header")]
    public class InvoiceHeader
    {
        [XmlElement(ElementName = "InvoiceNumber")]
        public string InvoiceNumber { get; set; }
        /// <summary>
        /// The invoice dates here have no typed wrapper, so callers parse them themselves.
        /// </summary>
        [XmlElement(ElementName = "InvoiceDate")]
        public string InvoiceDate { get; set; }
        [XmlElement(ElementName = "SalesDate")]
        public string SalesDate { get; set; }
        [XmlElement(ElementName = "InvoiceCurrency")]
        public string InvoiceCurrency { get; set; }
        [XmlElement(ElementName = "InvoicePaymentDueDate")]
        public string InvoicePaymentDueDate { get; set; }
        /// <summary>
        /// A missing element reads as 0, text such as "14.5" makes Deserialize throw, and the value
        /// is always written, even when 0.
        /// </summary>
        [XmlElement(ElementName = "InvoicePaymentTerms")]
        public int InvoicePaymentTerms { get; set; }
        [XmlElement(ElementName = "InvoicePostDate")]
        public string InvoicePostDate { get; set; }
        [XmlElement(ElementName = "DocumentFunctionCode")]
        public string DocumentFunctionCode { get; set; }
        [XmlElement(ElementName = "Remarks")]
        public string Remarks { get; set; }
        [XmlElement(ElementName = "Order")]
        public Order Order { get; set; }
        [XmlElement(ElementName = "Delivery")]
        public Delivery Delivery { get; set; }
    }

    /// <summary>
    /// Buyer and Seller share the same seven string members but are separate types; a null member
    /// is left out of the output.
    /// </summary>
    [XmlRoot(ElementName = "Buyer")]
    public class Buyer
    {
        [XmlElement(ElementName = "ILN")]
        public string ILN { get; set; }
        [XmlElement(ElementName = "TaxID")]
        public string TaxID { get; set; }
        [XmlElement(ElementName = "Name")]
        public string Name { get; set; }
        [XmlElement(ElementName = "StreetAndNumber")]
        public string StreetAndNumber { get; set; }
        [XmlElement(ElementName = "CityName")]
        public string CityName { get; set; }
        [XmlElement(ElementName = "PostalCode")]
        public string PostalCode { get; set; }
        [XmlElement(ElementName = "Country")]
        public string Country { get; set; }
    }

    [XmlRoot(ElementName = "Seller")]
    public class Seller
    {
        [XmlElement(ElementName = "ILN")]
        public string ILN { get; set; }
        [XmlElement(ElementName = "TaxID")]
        public string TaxID { get; set; }
        [XmlElement(ElementName = "Name")]
        public string Name { get; set; }
        [XmlElement(ElementName = "StreetAndNumber")]
        public string StreetAndNumber { get; set; }
        [XmlElement(ElementName = "CityName")]
        public string CityName { get; set; }
        [XmlElement(ElementName = "PostalCode")]
        public string PostalCode { get; set; }
        [XmlElement(ElementName = "Country")]
        public string Country { get; set; }
    }

    [XmlRoot(ElementName = "Invoice-Parties")]
    public class InvoiceParties
    {
        [XmlElement(ElementName = "Buyer")]
        public Buyer Buyer { get; set; }
        [XmlElement(ElementName = "Seller")]
        public Seller Seller { get; set; }
    }
}
