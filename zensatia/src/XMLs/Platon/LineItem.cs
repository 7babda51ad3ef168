/*
 * Maps the Line-Item block of an invoice line. Each numeric element keeps its raw text in a string
 * property, which is what XmlSerializer reads and writes. Quantity, the four unit prices, tax
 * rate, tax amount and net amount also get an XmlIgnore decimal? property. These views hold no
 * state of their own: each get parses the current string and each set replaces it, so a change on
 * either side shows at once through the other. InvoiceUnitPacksize, FreeGoodsQuantity,
 * DeliveredQuantity and InvoiceUnitRetailPrice have no view and stay text.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;

namespace zensatia.XMLs.Platon
{
    [System.Xml.Serialization.XmlRootAttribute("Line-Item")]
    public class LineItem
    {

        /// <summary>
        /// LineNumber and OrderLineNumber are text; nothing here checks them against the order of
        /// Line entries in InvoiceLines.
        /// </summary>
        [XmlElement(ElementName = "LineNumber")]
        public string LineNumber { get; set; }

        [XmlElement(ElementName = "OrderLineNumber")]
        public string OrderLineNumber { get; set; }

        /// <summary>
        /// Kept as a string, so leading zeros in the code survive a read and a write unchanged.
        /// </summary>
        [XmlElement(ElementName = "EAN")]
        public string EAN { get; set; }

        [XmlElement(ElementName = "BuyerItemCode")]
        public string BuyerItemCode { get; set; }

        [XmlElement(ElementName = "SupplierItemCode")]
        public string SupplierItemCode { get; set; }

        [XmlElement(ElementName = "ItemDescription")]
        public string ItemDescription { get; set; }

        [XmlElement(ElementName = "ItemType")]
        public string ItemType { get; set; }

        /// <summary>
        /// Raw quantity text exactly as in the XML; InvoiceQuantityField gives the parsed number.
        /// </summary>
        [XmlElement(ElementName = "InvoiceQuantity")]
        public string InvoiceQuantity { get; set; }

        /// <summary>
        /// For "3" the getter gives 3, and for "2,500" it gives 2.500 with scale three. For
        /// "1,000.5" it gives null, because the replacement yields "1.000.5" with two dots.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public decimal? InvoiceQuantityField
        {
            get
            {
                decimal kwota;
                // A comma is read as the decimal separator like a dot, whatever the current
                // culture, so "12.50" and "12,50" both read as 12.50. A missing element leaves
                // the string null and gives null.
                if (decimal.TryParse(InvoiceQuantity?.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out kwota))
                    return kwota;
                else
                    return null;
            }
            // Writes with the current culture, which the getter reads back whether that culture
            // uses a dot or a comma. A null value stores an empty string, which the getter turns
            // back into null.
            set { InvoiceQuantity = value.ToString(); }
        }

        /// <summary>
        /// The unit text is not combined with the quantity anywhere in this class.
        /// </summary>
        [XmlElement(ElementName = "UnitOfMeasure")]
        public string UnitOfMeasure { get; set; }

        [XmlElement(ElementName = "InvoiceUnitPacksize")]
        public string InvoiceUnitPacksize { get; set; }

        [XmlElement(ElementName = "PackItemUnitOfMeasure")]
        public string PackItemUnitOfMeasure { get; set; }

        /// <summary>
        /// Free and delivered quantities have no decimal view, so a comma or dot in them passes
        /// through untouched.
        /// </summary>
        [XmlElement(ElementName = "FreeGoodsQuantity")]
        public string FreeGoodsQuantity { get; set; }

        [XmlElement(ElementName = "DeliveredQuantity")]
        public string DeliveredQuantity { get; set; }

        [XmlElement(ElementName = "InvoiceUnitNetPrice")]
        public string InvoiceUnitNetPrice { get; set; }

        /// <summary>
        /// Net unit price view: "10,99" reads as 10.99, and setting 10.99m under a comma culture
        /// writes "10,99" back to the element.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public decimal? InvoiceUnitNetPriceField
        {
            get
            {
                decimal kwota;
                // Same parsing rule as the quantity: a comma counts as a dot, and text that does
                // not parse or a missing element gives null.
                if (decimal.TryParse(InvoiceUnitNetPrice?.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out kwota))
                    return kwota;
                else
                    return null;
            }
            // Reading "10,90" and assigning the result back writes "10.90" under a dot culture:
            // the scale survives, but the original comma does not.
            set { InvoiceUnitNetPrice = value.ToString(); }
        }

        [XmlElement(ElementName = "InvoiceUnitGrossPrice")]
        public string InvoiceUnitGrossPrice { get; set; }

        /// <summary>
        /// Gross unit price view with the same parse rule. A trailing sign such as "5-" is accepted
        /// by NumberStyles.Number and reads as -5.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public decimal? InvoiceUnitGrossPriceField
        {
            get
            {
                decimal kwota;
                if (decimal.TryParse(InvoiceUnitGrossPrice?.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out kwota))
                    return kwota;
                else
                    return null;
            }
            set { InvoiceUnitGrossPrice = value.ToString(); }
        }

        /// <summary>
        /// The ADis prices are separate elements from the plain prices; nothing here derives one
        /// from the other.
        /// </summary>
        [XmlElement(ElementName = "InvoiceUnitNetPriceADis")]
        public string InvoiceUnitNetPriceADis { get; set; }

        /// <summary>
        /// Net ADis view. Text with spaces around it still parses, because NumberStyles.Number
        /// allows leading and trailing white space.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public decimal? InvoiceUnitNetPriceADisField
        {
            get
            {
                decimal kwota;
                if (decimal.TryParse(InvoiceUnitNetPriceADis?.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out kwota))
                    return kwota;
                else
                    return null;
            }
            set { InvoiceUnitNetPriceADis = value.ToString(); }
        }

        [XmlElement(ElementName = "InvoiceUnitGrossPriceADis")]
        public string InvoiceUnitGrossPriceADis { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public decimal? InvoiceUnitGrossPriceADisField
        {
            get
            {
                decimal kwota;
                // The gross ADis price is parsed by the same rule; when the element is absent the
                // getter returns null.
                if (decimal.TryParse(InvoiceUnitGrossPriceADis?.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out kwota))
                    return kwota;
                else
                    return null;
            }
            set { InvoiceUnitGrossPriceADis = value.ToString(); }
        }

        [XmlElement(ElementName = "InvoiceUnitRetailPrice")]
        public string InvoiceUnitRetailPrice { get; set; }

        /// <summary>
        /// TaxRate is text: "8" and "8,00" both read through TaxRateField as 8, the second keeping
        /// scale two as 8.00.
        /// </summary>
        [XmlElement(ElementName = "TaxRate")]
        public string TaxRate { get; set; }

        /// <summary>
        /// A non-numeric rate gives null rather than an error, so this property alone cannot tell
        /// such text from a missing element.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public decimal? TaxRateField
        {
            get
            {
                decimal kwota;
                if (decimal.TryParse(TaxRate?.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out kwota))
                    return kwota;
                else
                    return null;
            }
            set { TaxRate = value.ToString(); }
        }

        [XmlElement(ElementName = "TaxCategoryCode")]
        public string TaxCategoryCode { get; set; }

        [XmlElement(ElementName = "TaxAmount")]
        public string TaxAmount { get; set; }

        /// <summary>
        /// Tax amount view. "1 000,00" has a space inside the number, which NumberStyles.Number
        /// does not allow under the invariant culture, so it gives null.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public decimal? TaxAmountField
        {
            get
            {
                decimal kwota;
                if (decimal.TryParse(TaxAmount?.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out kwota))
                    return kwota;
                else
                    return null;
            }
            set { TaxAmount = value.ToString(); }
        }

        [XmlElement(ElementName = "NetAmount")]
        public string NetAmount { get; set; }

        /// <summary>
        /// No check ties NetAmountField to InvoiceQuantityField times InvoiceUnitNetPriceField;
        /// each is parsed from its own element.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public decimal? NetAmountField
        {
            get
            {
                decimal kwota;
                // The line net amount follows the same parse rule as the other amounts.
                if (decimal.TryParse(NetAmount?.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out kwota))
                    return kwota;
                else
                    return null;
            }
            set { NetAmount = value.ToString(); }
        }
    }
}
