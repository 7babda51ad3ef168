/*
 * Maps a WSH_DELIVERY record with every field as text, and adds a DateTime view of EXPIRATION_DATE
 * that parses and formats with the current culture.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace zensatia.XMLs.OracleReportInvoices
{
    [XmlRoot(ElementName = "WSH_DELIVERY")]
    public class WSH_DELIVERY
    {
        [XmlElement(ElementName = "DELIVERY_DETAIL_ID")]
        public string DELIVERY_DETAIL_ID { get; set; }

        [XmlElement(ElementName = "DELIVERY_NAME")]
        public string DELIVERY_NAME { get; set; }

        [XmlElement(ElementName = "LOT_NUMBER")]
        public string LOT_NUMBER { get; set; }

        [XmlElement(ElementName = "SHIPPED_QUANTITY")]
        public string SHIPPED_QUANTITY { get; set; }

        [XmlElement(ElementName = "UOM")]
        public string UOM { get; set; }

        [XmlElement(ElementName = "EXPIRATION_DATE")]
        public string EXPIRATION_DATE { get; set; }
        /// <summary>
        /// Excluded from the XML. Reading gives null when the string is missing or does not parse.
        /// Setting a date stores it in the current culture's general format. Setting null stores an
        /// empty string, so an empty EXPIRATION_DATE element is written instead of none.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public DateTime? EXPIRATION_DATEField
        {
            get
            {
                DateTime data;
                if (DateTime.TryParse(EXPIRATION_DATE, out data))
                    return data;
                else
                    return null;
            }
            set { EXPIRATION_DATE = value.ToString(); }
        }
    }
}
