/*
 * Maps the Line-Allowance block of an invoice line; percentage and amounts stay strings, with no
 * decimal views like those on Line-Item.
 */
namespace zensatia.XMLs.Platon
{
    [System.Xml.Serialization.XmlRootAttribute("Line-Allowance")]
    public class LineAllowance
    {
        [System.Xml.Serialization.XmlElementAttribute("Percentage")]
        public string Percentage { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("AllowanceAmount")]
        public string AllowanceAmount { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("OriginalAmount")]
        public string OriginalAmount { get; set; }
    }
}
