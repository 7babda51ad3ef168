/*
 * Maps the Line-Order block, which links an invoice line to buyer and supplier order numbers and
 * the buyer's order date, all kept as strings.
 */
namespace zensatia.XMLs.Platon
{
    [System.Xml.Serialization.XmlRootAttribute("Line-Order")]
    public class LineOrder
    {
        [System.Xml.Serialization.XmlElementAttribute("BuyerOrderNumber")]
        public string BuyerOrderNumber { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("SupplierOrderNumber")]
        public string SupplierOrderNumber { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("BuyerOrderDate")]
        public string BuyerOrderDate { get; set; }
    }
}
