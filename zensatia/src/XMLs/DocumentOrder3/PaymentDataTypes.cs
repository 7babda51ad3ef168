/*
 * Defines the money elements of an Order: billing details with an amount and a payment type, plus
 * Freight and Tax, which the header and each OrderItem both use. BillingAmount, Freight and Tax
 * share one shape, a Value with its Currency. Both are unparsed strings, so amounts reach callers
 * exactly as written in the XML.
 */
namespace zensatia.XMLs.DocumentOrder3
{
    [System.Xml.Serialization.XmlRootAttribute("BillingAmount")]
    public class BillingAmount
    {
        [System.Xml.Serialization.XmlElementAttribute("Value")]
        public string Value { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Currency")]
        public string Currency { get; set; }
    }

    /// <summary>
    /// Only PaymentType is mapped from this element; XmlSerializer skips other child elements it
    /// finds here.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("PartnerToCustomerBillingDetails")]
    public class PartnerToCustomerBillingDetails
    {
        [System.Xml.Serialization.XmlElementAttribute("PaymentType")]
        public string PaymentType { get; set; }
    }

    [System.Xml.Serialization.XmlRootAttribute("BillingDetails")]
    public class BillingDetails
    {
        [System.Xml.Serialization.XmlElementAttribute("BillingAmount")]
        public BillingAmount BillingAmount { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("PartnerToCustomerBillingDetails")]
        public PartnerToCustomerBillingDetails PartnerToCustomerBillingDetails { get; set; }
    }

    /// <summary>
    /// Nothing ties this Currency to the header Currency; each is read from its own element.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("Freight")]
    public class Freight
    {
        [System.Xml.Serialization.XmlElementAttribute("Value")]
        public string Value { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Currency")]
        public string Currency { get; set; }
    }

    [System.Xml.Serialization.XmlRootAttribute("Tax")]
    public class Tax
    {
        [System.Xml.Serialization.XmlElementAttribute("Value")]
        public string Value { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Currency")]
        public string Currency { get; set; }
    }
}
