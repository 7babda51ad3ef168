/*
 * XmlSerializer model for the sales document root: a BusinessManager element wrapping one Invoices
 * collection.
 */
using System.Xml.Serialization;

namespace zensatia.XMLs.SELDAVIK.Sprzedaz
{
    [XmlRoot(ElementName = "BusinessManager")]
    public class BusinessManager
    {

        [XmlElement(ElementName = "Invoices")]
        public Invoices Invoices { get; set; }

        /// <summary>
        /// Binds the xmlns:xsi namespace declaration as a plain string.
        /// </summary>
        [XmlAttribute(AttributeName = "xsi", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Xsi { get; set; }

    }
}
