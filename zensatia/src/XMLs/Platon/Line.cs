/*
 * Maps one Line of the invoice, grouping its item, order, delivery and allowance blocks. A block
 * left out of the XML stays null, so callers check before reading through it.
 */
namespace zensatia.XMLs.Platon
{
    [System.Xml.Serialization.XmlRootAttribute("Line")]
    public class Line
    {
        [System.Xml.Serialization.XmlElementAttribute("Line-Item")]
        public LineItem LineItem { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Line-Order")]
        public LineOrder LineOrder { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Line-Delivery")]
        public LineDelivery LineDelivery { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Line-Allowance")]
        public LineAllowance LineAllowance { get; set; }
    }
}
