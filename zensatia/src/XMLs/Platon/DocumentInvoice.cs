/*
 * Root of a Document-Invoice file, mapping its header, parties, lines and summary sections. The
 * hyphenated element names are bound through XmlElement attributes because C# identifiers cannot
 * contain hyphens.
 */
namespace zensatia.XMLs.Platon
{
    [System.Xml.Serialization.XmlRootAttribute("Document-Invoice")]
    public class DocumentInvoice
    {
        [System.Xml.Serialization.XmlElementAttribute("Invoice-Header")]
        public InvoiceHeader InvoiceHeader { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Invoice-Parties")]
        public InvoiceParties InvoiceParties { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Invoice-Lines")]
        public InvoiceLines InvoiceLines { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Invoice-Summary")]
        public InvoiceSummary InvoiceSummary { get; set; }
    }
}
