/*
 * Wraps the Invoice-Lines element, whose Line children each become one entry of the Line list.
 */
using System.Collections.Generic;

namespace zensatia.XMLs.Platon
{
    [System.Xml.Serialization.XmlRootAttribute("Invoice-Lines")]
    public class InvoiceLines
    {
        [System.Xml.Serialization.XmlElementAttribute("Line")]
        public List<Line> Line { get; set; }
    }
}
