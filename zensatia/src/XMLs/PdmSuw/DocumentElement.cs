/*
 * Root of a DocumentElement file with a single nag element and any number of poz elements directly
 * under the root, one list entry each.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs.PdmSuw
{
    [XmlRoot(ElementName = "DocumentElement")]
    public class DocumentElement
    {
        [XmlElement(ElementName = "nag")]
        public Nag Nag { get; set; }

        [XmlElement(ElementName = "poz")]
        public List<Poz> Poz { get; set; }
    }
}
