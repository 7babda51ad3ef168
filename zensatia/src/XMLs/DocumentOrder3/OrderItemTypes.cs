/*
 * Defines the quantity, price and product elements nested in an OrderItem. Each leaf value is a
 * string, so numbers such as Value or PriceBasisQuantity are neither parsed nor validated during
 * deserialization.
 */
using System;

namespace zensatia.XMLs.DocumentOrder3
{
    [System.Xml.Serialization.XmlRootAttribute("Quantity")]
    public class Quantity
    {
        [System.Xml.Serialization.XmlElementAttribute("Value")]
        public string Value { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("UoM")]
        public string UoM { get; set; }
    }

    [System.Xml.Serialization.XmlRootAttribute("Price")]
    public class Price
    {
        [System.Xml.Serialization.XmlElementAttribute("Value")]
        public string Value { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Currency")]
        public string Currency { get; set; }

        /// <summary>
        /// Kept beside Value as separate text; nothing in these classes combines the two into a
        /// unit price.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PriceBasisQuantity")]
        public string PriceBasisQuantity { get; set; }
    }

    [System.Xml.Serialization.XmlRootAttribute("Product")]
    public class Product
    {
        [System.Xml.Serialization.XmlElementAttribute("Type")]
        public string Type { get; set; }

        /// <summary>
        /// Reuses Identifier from the partner types, so a product carries the same PartnerID and
        /// ProductID pair as a party.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Identifier")]
        public Identifier Identifier { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Description")]
        public string Description { get; set; }
    }
}
