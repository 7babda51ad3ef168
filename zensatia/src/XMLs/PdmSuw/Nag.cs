/*
 * Maps the nag element of DocumentElement. Each of its fourteen children is read into a string
 * property with the same name apart from the initial capital, so no value is parsed.
 */
using System.Xml.Serialization;

namespace zensatia.XMLs.PdmSuw
{
    [XmlRoot(ElementName = "nag")]
    public class Nag
    {
        /// <summary>
        /// XmlSerializer matches element names case-sensitively, so these lowercase names must
        /// match the XML exactly.
        /// </summary>
        [XmlElement(ElementName = "kh_kod_pla")]
        public string Kh_kod_pla { get; set; }

        [XmlElement(ElementName = "kh_kod_odb")]
        public string Kh_kod_odb { get; set; }

        [XmlElement(ElementName = "spo_pl_kod")]
        public string Spo_pl_kod { get; set; }

        [XmlElement(ElementName = "rod_d_kod")]
        public string Rod_d_kod { get; set; }

        [XmlElement(ElementName = "wal_kod")]
        public string Wal_kod { get; set; }

        [XmlElement(ElementName = "nr")]
        public string Nr { get; set; }

        [XmlElement(ElementName = "dat_w")]
        public string Dat_w { get; set; }

        [XmlElement(ElementName = "dat_pl")]
        public string Dat_pl { get; set; }

        /// <summary>
        /// Like every member here, a missing element leaves this null, and a null member is then
        /// left out when serializing.
        /// </summary>
        [XmlElement(ElementName = "war_n")]
        public string War_n { get; set; }

        [XmlElement(ElementName = "mag_fir_ko")]
        public string Mag_fir_ko { get; set; }

        [XmlElement(ElementName = "asy")]
        public string Asy { get; set; }

        [XmlElement(ElementName = "nr_wz")]
        public string Nr_wz { get; set; }

        [XmlElement(ElementName = "nr_zew")]
        public string Nr_zew { get; set; }

        [XmlElement(ElementName = "kom")]
        public string Kom { get; set; }
    }
}
