/*
 * Maps one InvoiceLine element for XmlSerializer. It holds descriptions, quantities, unit price,
 * amounts, VAT, discount and commission flags, account lines and references, with Ref and Type as
 * attributes. Instances are collected by InvoiceLines under Invoice.InvoiceLines.
 */
namespace zensatia.XMLs.SELDAVIK.Sprzedaz
{

    [System.Xml.Serialization.XmlRoot(ElementName = "InvoiceLine")]

    public class InvoiceLine
    {

        [System.Xml.Serialization.XmlElement(ElementName = "Descriptions")]
        public Descriptions Descriptions { get; set; }

        /// <summary>
        /// Quantities are held as strings, so a value like "1.5" passes through unchanged, with no
        /// decimal-separator conversion or arithmetic here.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "Quantity")]
        public string Quantity { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "QuantityDelivered")]
        public string QuantityDelivered { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "QuantityInvoiced")]
        public string QuantityInvoiced { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "PricePerUnit")]
        public PricePerUnit PricePerUnit { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "TaxableAmount")]
        public TaxableAmount TaxableAmount { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "TotalAmount")]
        public TotalAmount TotalAmount { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "VAT")]
        public VAT VAT { get; set; }

        /// <summary>
        /// These flags are strings rather than bool, so any text value is accepted on read and
        /// written back as is.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "IsDiscountPossible")]
        public string IsDiscountPossible { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "IsCommissionPossible")]
        public string IsCommissionPossible { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "AccountLines")]
        public AccountLines AccountLines { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "References")]
        public References References { get; set; }

        /// <summary>
        /// Ref and Type are attributes of the InvoiceLine tag.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute(AttributeName = "Ref")]
        public string Ref { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "Type")]
        public string Type { get; set; }
    }
}
