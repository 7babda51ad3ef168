/*
 * Maps one Invoice element of the sales export for XmlSerializer. It holds the header data:
 * journal, period, debtor, VAT handling, dates, currency and amount totals, followed by its
 * InvoiceLines. Nested elements map to their own classes, scalar values stay strings, and Ref and
 * Type come from attributes. Any element missing from the input leaves its property null.
 */
using System;
using System.Xml.Serialization;

namespace zensatia.XMLs.SELDAVIK.Sprzedaz
{
    [XmlRoot(ElementName = "Invoice")]
    public class Invoice
    {

        [XmlElement(ElementName = "Journal")]
        public Journal Journal { get; set; }

        [XmlElement(ElementName = "FinancialPeriod")]
        public FinancialPeriod FinancialPeriod { get; set; }

        [XmlElement(ElementName = "Debtor")]
        public Debtor Debtor { get; set; }

        [XmlElement(ElementName = "VATHandling")]
        public VATHandling VATHandling { get; set; }

        /// <summary>
        /// EntryDate and DocumentDate are kept as raw text, so no date parsing or format check
        /// happens here and callers must parse them.
        /// </summary>
        [XmlElement(ElementName = "EntryDate")]
        public string EntryDate { get; set; }

        [XmlElement(ElementName = "DocumentDate")]
        public string DocumentDate { get; set; }

        [XmlElement(ElementName = "DueDates")]
        public DueDates DueDates { get; set; }

        [XmlElement(ElementName = "Currency")]
        public Currency Currency { get; set; }

        /// <summary>
        /// Header totals reuse the same TaxableAmount and TotalAmount types that each InvoiceLine
        /// uses.
        /// </summary>
        [XmlElement(ElementName = "TaxableAmount")]
        public TaxableAmount TaxableAmount { get; set; }

        [XmlElement(ElementName = "TotalAmount")]
        public TotalAmount TotalAmount { get; set; }

        [XmlElement(ElementName = "VATAmount")]
        public VATAmount VATAmount { get; set; }

        [XmlElement(ElementName = "TotalInclusiveAmount")]
        public TotalInclusiveAmount TotalInclusiveAmount { get; set; }

        [XmlElement(ElementName = "AmountsDue")]
        public AmountsDue AmountsDue { get; set; }

        [XmlElement(ElementName = "Language")]
        public Language Language { get; set; }

        [XmlElement(ElementName = "PaymentCondition")]
        public PaymentCondition PaymentCondition { get; set; }

        [XmlElement(ElementName = "PaymentMethod")]
        public PaymentMethod PaymentMethod { get; set; }

        [XmlElement(ElementName = "Comment1")]
        public string Comment1 { get; set; }

        [XmlElement(ElementName = "InvoiceLines")]
        public InvoiceLines InvoiceLines { get; set; }

        /// <summary>
        /// Ref and Type are read from attributes on the Invoice tag itself, not from child
        /// elements.
        /// </summary>
        [XmlAttribute(AttributeName = "Ref")]
        public string Ref { get; set; }

        [XmlAttribute(AttributeName = "Type")]
        public string Type { get; set; }



    }
}
