/*
 * Maps one OrderItem of an Order, combining quantity, price, product and per-item freight and tax;
 * each nested element missing from the input leaves its property null.
 */
namespace zensatia.XMLs.DocumentOrder3
{
    [System.Xml.Serialization.XmlRootAttribute("OrderItem")]
    public class OrderItem
    {
        [System.Xml.Serialization.XmlElementAttribute("OrderItemID")]
        public string OrderItemID { get; set; }

        /// <summary>
        /// Kept as text, so no date parsing or format check happens here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("DeliveryDate")]
        public string DeliveryDate { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Quantity")]
        public Quantity Quantity { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Price")]
        public Price Price { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Product")]
        public Product Product { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Freight")]
        public Freight Freight { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Tax")]
        public Tax Tax { get; set; }
    }
}
