/*
 * Maps the Invoice-Summary section and its Tax-Summary block. Every amount is stored as the string
 * read from XML. Each XmlIgnore decimal? property parses that string on every get and overwrites
 * it on every set, so the string is the only state and the two views cannot disagree. Tax summary
 * amounts have no decimal views and stay as text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace zensatia.XMLs.Platon
{
    /// <summary>
    /// One row of the tax summary. Rate, basis, tax and gross amounts are plain strings, so any
    /// arithmetic on them needs the caller to parse them first.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("Tax-Summary-Line")]
    public class TaxSummaryLine
    {
        [System.Xml.Serialization.XmlElementAttribute("TaxRate")]
        public string TaxRate { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("TaxCategoryCode")]
        public string TaxCategoryCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("TaxableBasis")]
        public string TaxableBasis { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("TaxAmount")]
        public string TaxAmount { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("TaxableAmount")]
        public string TaxableAmount { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("GrossAmount")]
        public string GrossAmount { get; set; }
    }

    /// <summary>
    /// Each repeated Tax-Summary-Line element, one for each tax rate, is one list entry.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("Tax-Summary")]
    public class TaxSummary
    {
        [System.Xml.Serialization.XmlElementAttribute("Tax-Summary-Line")]
        public List<TaxSummaryLine> TaxSummaryLine { get; set; }
    }


    /// <summary>
    /// Invoice totals. Four of the totals get nullable decimal views that follow the same
    /// parse rule as the line amounts, a comma counting as a dot.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("Invoice-Summary")]
    public class InvoiceSummary
    {
        /// <summary>
        /// TotalLines is text only; nothing compares it with the number of Line entries.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("TotalLines")]
        public string TotalLines { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("TotalNetAmount")]
        public string TotalNetAmount { get; set; }

        /// <summary>
        /// Parsed on every read and never cached, so after TotalNetAmount is changed the next get
        /// sees the new text.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public decimal? TotalNetAmountField
        {
            get
            {
                // Worked cases: "1234,50" becomes "1234.50" and reads as 1234.50; " -7.1 " reads
                // as -7.1 because NumberStyles.Number allows surrounding spaces and a sign;
                // "1,234.56" becomes "1.234.56" and gives null.
                decimal kwota;
                // A comma is read as the decimal separator like a dot, whatever the current
                // culture; the getter returns null when the text fails to parse or the element
                // was absent.
                if (decimal.TryParse(TotalNetAmount?.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out kwota))
                    return kwota;
                else
                    return null;
            }
            // The value goes back to text with the current culture, so a comma culture writes
            // 1234.5m as "1234,5" into the XML. The decimal scale is kept, so 12.50m is written as
            // "12.50" or "12,50".
            set { TotalNetAmount = value.ToString(); }
        }

        [System.Xml.Serialization.XmlElementAttribute("TotalTaxableBasis")]
        public string TotalTaxableBasis { get; set; }

        /// <summary>
        /// Same parse-on-read view over TotalTaxableBasis. A number beyond the decimal range also
        /// fails TryParse and reads as null instead of throwing.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public decimal? TotalTaxableBasisField
        {
            get
            {
                decimal kwota;
                if (decimal.TryParse(TotalTaxableBasis?.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out kwota))
                    return kwota;
                else
                    return null;
            }
            // Assigning null stores an empty string rather than null, so the element is then
            // written empty instead of being left out.
            set { TotalTaxableBasis = value.ToString(); }
        }

        [System.Xml.Serialization.XmlElementAttribute("TotalTaxAmount")]
        public string TotalTaxAmount { get; set; }

        /// <summary>
        /// TotalTaxAmount view. Text with an exponent such as "1E3" reads as null because
        /// NumberStyles.Number does not allow exponents.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public decimal? TotalTaxAmountField
        {
            get
            {
                decimal kwota;
                if (decimal.TryParse(TotalTaxAmount?.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out kwota))
                    return kwota;
                else
                    return null;
            }
            set { TotalTaxAmount = value.ToString(); }
        }

        [System.Xml.Serialization.XmlElementAttribute("TotalGrossAmount")]
        public string TotalGrossAmount { get; set; }

        /// <summary>
        /// Gross total view; nothing here checks it against net plus tax.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public decimal? TotalGrossAmountField
        {
            get
            {
                decimal kwota;
                if (decimal.TryParse(TotalGrossAmount?.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out kwota))
                    return kwota;
                else
                    return null;
            }
            set { TotalGrossAmount = value.ToString(); }
        }

        /// <summary>
        /// TotalDepositAmount has no decimal view and is returned exactly as read.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("TotalDepositAmount")]
        public string TotalDepositAmount { get; set; }

        /// <summary>
        /// A single Tax-Summary element; its rows are in TaxSummary.TaxSummaryLine.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Tax-Summary")]
        public TaxSummary TaxSummary { get; set; }
    }
}
