/*
 * Maps the Line-Delivery block: location numbers, despatch references and their dates, and a
 * delivery address, all as unparsed strings.
 */
namespace zensatia.XMLs.Platon
{
    [System.Xml.Serialization.XmlRootAttribute("Line-Delivery")]
    public class LineDelivery
    {
        [System.Xml.Serialization.XmlElementAttribute("DeliveryLocationNumber")]
        public string DeliveryLocationNumber { get; set; }

        /// <summary>
        /// Dates here are text, so no format is required on reading and none is applied on writing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DeliveryDate")]
        public string DeliveryDate { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("DespatchNumber")]
        public string DespatchNumber { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("DespatchDate")]
        public string DespatchDate { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("DespatchAdviceNumber")]
        public string DespatchAdviceNumber { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ShipFromLocationNumber")]
        public string ShipFromLocationNumber { get; set; }

        /// <summary>
        /// Name through Country form an address held directly in this class rather than in a nested
        /// type, so they serialize as direct children of Line-Delivery.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Name")]
        public string Name { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("StreetAndNumber")]
        public string StreetAndNumber { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("CityName")]
        public string CityName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("PostalCode")]
        public string PostalCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Country")]
        public string Country { get; set; }
    }
}
