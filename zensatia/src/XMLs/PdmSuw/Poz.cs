/*
 * Maps one poz element of DocumentElement into ten string properties named after its children;
 * DocumentElement collects every poz into its list.
 */
using System.Xml.Serialization;

namespace zensatia.XMLs.PdmSuw
{
    [XmlRoot(ElementName = "poz")]
    public class Poz
    {
        /// <summary>
        /// Entries stay in document order in the list; nothing here sorts them by this value.
        /// </summary>
        [XmlElement(ElementName = "lp")]
        public string Lp { get; set; }

        [XmlElement(ElementName = "tow_kod")]
        public string Tow_kod { get; set; }

        [XmlElement(ElementName = "indeks")]
        public string Indeks { get; set; }

        [XmlElement(ElementName = "nazwa")]
        public string Nazwa { get; set; }

        /// <summary>
        /// Read as raw text, with no culture or decimal separator handling applied.
        /// </summary>
        [XmlElement(ElementName = "ilosc")]
        public string Ilosc { get; set; }

        [XmlElement(ElementName = "cena")]
        public string Cena { get; set; }

        [XmlElement(ElementName = "cenadet")]
        public string Cenadet { get; set; }

        [XmlElement(ElementName = "vat")]
        public string Vat { get; set; }

        [XmlElement(ElementName = "cn")]
        public string Cn { get; set; }

        [XmlElement(ElementName = "gtu")]
        public string Gtu { get; set; }
    }
}
