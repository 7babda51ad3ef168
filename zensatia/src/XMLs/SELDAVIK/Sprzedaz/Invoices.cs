/*
 * Holds the Invoice elements under BusinessManager, plus the company code and name as attributes.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.SELDAVIK.Sprzedaz
{
    [XmlRoot(ElementName = "Invoices")]
    public class Invoices
    {

        /// <summary>
        /// Unlike InvoiceLines, this list starts null, so code must assign one before adding.
        /// </summary>
        [XmlElement(ElementName = "Invoice")]
        public List<Invoice> Invoice { get; set; }

        [XmlAttribute(AttributeName = "CompanyCode")]
        public string CompanyCode { get; set; }

        [XmlAttribute(AttributeName = "CompanyName")]
        public string CompanyName { get; set; }

    }
}
