/*
 * Describes the parties of an Order. TradingPartners holds an ordering party and a bill-to party,
 * and each party is built from the same Identifier and Address shapes. OrderingParty and
 * BillToParty have identical members. When nested, they take their element names from the
 * XmlElement attribute on the referencing property, not from their own XmlRoot. Product reuses
 * Identifier for its identifiers.
 */
namespace zensatia.XMLs.DocumentOrder3
{
    [System.Xml.Serialization.XmlRootAttribute("Identifier")]
    public class Identifier
    {
        [System.Xml.Serialization.XmlElementAttribute("PartnerID")]
        public string PartnerID { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ProductID")]
        public string ProductID { get; set; }
    }

    /// <summary>
    /// Every address part is an unchecked string. A part missing from the input stays null and is
    /// left out when the object is serialized again.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("Address")]
    public class Address
    {
        [System.Xml.Serialization.XmlElementAttribute("CompanyName1")]
        public string CompanyName1 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Street")]
        public string Street { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("HouseNumber")]
        public string HouseNumber { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("City")]
        public string City { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("PostalCode")]
        public string PostalCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Country")]
        public string Country { get; set; }
    }

    [System.Xml.Serialization.XmlRootAttribute("OrderingParty")]
    public class OrderingParty
    {
        [System.Xml.Serialization.XmlElementAttribute("Identifier")]
        public Identifier Identifier { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Address")]
        public Address Address { get; set; }
    }

    /// <summary>
    /// Same members as OrderingParty, but a separate class, so a member added to one of the two
    /// does not appear on the other.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("BillToParty")]
    public class BillToParty
    {
        [System.Xml.Serialization.XmlElementAttribute("Identifier")]
        public Identifier Identifier { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Address")]
        public Address Address { get; set; }
    }

    [System.Xml.Serialization.XmlRootAttribute("TradingPartners")]
    public class TradingPartners
    {
        /// <summary>
        /// Both parties are single elements; a second OrderingParty in the input does not become a
        /// list.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("OrderingParty")]
        public OrderingParty OrderingParty { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("BillToParty")]
        public BillToParty BillToParty { get; set; }
    }
}
