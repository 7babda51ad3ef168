/*
 * Collects the repeated InvoiceLine children of InvoiceLines into a list that starts out empty, so
 * lines can be added without a null check.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using zensatia.XMLs.SELDAVIK.Sprzedaz;

namespace zensatia.XMLs.SELDAVIK.Sprzedaz
{
    [XmlRoot(ElementName = "InvoiceLines")]
    public class InvoiceLines
    {

        [XmlElement(ElementName = "InvoiceLine")]
        public List<InvoiceLine> InvoiceLine { get; set; } = new List<InvoiceLine>();


    }
}
