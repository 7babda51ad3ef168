/*
 * Maps an Order XML document for XmlSerializer, holding one OrderHeader and the OrderItem elements
 * placed directly under the root.
 */
using System.Collections.Generic;

namespace zensatia.XMLs.DocumentOrder3
{
    [System.Xml.Serialization.XmlRootAttribute("Order")]
    public class Order
    {
        [System.Xml.Serialization.XmlElementAttribute("OrderHeader")]
        public OrderHeader OrderHeader { get; set; }

        /// <summary>
        /// There is no wrapper element: each OrderItem child of Order becomes one list entry, and
        /// serializing writes them back in list order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("OrderItem")]
        public List<OrderItem> OrderItem { get; set; }
    }
}
