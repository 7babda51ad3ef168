/*
 * Maps several XML invoice layouts onto classes that XmlSerializer reads and writes, with each
 * class standing for one element and each attributed property for one child element. The
 * Document-Invoice tree nests parties, lines and a summary that has one entry per tax rate. A
 * second tree, rooted at Document, carries a document type and a product list. A third, rooted at
 * Dokument, declares the same XML namespace on every element, and the nag class holds a flat
 * record of text fields. Amounts in the Document-Invoice tree are stored as the raw element text,
 * and XmlIgnore decimal properties parse or rewrite that text only when a caller touches them.
 */
using zensatia.XMLs;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;

namespace zensatia.XMLs
{
	/// <summary>
	/// One invoice line. Quantities, prices, rates and amounts are strings, so the serializer takes
	/// whatever text the element holds without failing, and each matching Field property turns that
	/// text into a decimal on demand.
	/// </summary>
	[XmlRoot(ElementName = "Line-Item")]
	public class LineItem
	{

		/// <summary>
		/// Unlike the amounts below, this is an int that the serializer parses itself, so
		/// non-integer text here makes deserialization throw instead of yielding 0.
		/// </summary>
		[XmlElement(ElementName = "LineNumber")]
		public int LineNumber { get; set; }
		[XmlElement(ElementName = "OrderLineNumber")]
		public string OrderLineNumber { get; set; }
		[XmlElement(ElementName = "EAN")]
		public string EAN { get; set; }
		[XmlElement(ElementName = "SupplierItemCode")]
		public string SupplierItemCode { get; set; }
		[XmlElement(ElementName = "ItemDescription")]
		public string ItemDescription { get; set; }
		[XmlElement(ElementName = "ItemType")]
		public string ItemType { get; set; }
		[XmlElement(ElementName = "InvoiceQuantity")]
		public string InvoiceQuantity { get; set; }
		/// <summary>
		/// XmlIgnore keeps this computed view out of the XML: only the InvoiceQuantity string is
		/// read or written, so serializing a line never emits the value twice.
		/// </summary>
		[XmlIgnore]
		public decimal InvoiceQuantityField 
		{
			// A null element text makes TryParse fail and the getter return 0, so a missing
			// quantity and a written zero look the same to callers. NumberStyles.Number also
			// accepts surrounding spaces and a leading sign, so " -3,25 " reads as -3.25.
			get 
			{ 
				// A comma is read as the decimal separator like a dot, whatever the current
				// culture, so "12.50" and "12,50" both parse as 12.50.
				if (decimal.TryParse(InvoiceQuantity?.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal dec))
				{
					return dec;
				}
				else return 0;
			}
			// The setter writes with the current culture, so the text may hold a comma; the getter
			// still reads it back because a comma is read as the decimal separator.
			set => InvoiceQuantity = value.ToString();
		}
		/// <summary>
		/// Kept as plain text; no unit conversion is applied to the quantity.
		/// </summary>
		[XmlElement(ElementName = "UnitOfMeasure")]
		public string UnitOfMeasure { get; set; }
		[XmlElement(ElementName = "InvoiceUnitNetPrice")]
		public string InvoiceUnitNetPrice { get; set; }

		/// <summary>
		/// Derived from InvoiceUnitNetPrice on every access; nothing is cached, so changing the
		/// string changes what this returns at once.
		/// </summary>
		[XmlIgnore]
		public decimal InvoiceUnitNetPriceField
		{
			get
			{
				// Same parsing rule as the quantity: a comma counts as a dot, and anything
				// unparsable or absent gives 0.
				if (decimal.TryParse(InvoiceUnitNetPrice?.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal dec))
				{
					return dec;
				}
				else return 0;
			}
			// Decimal keeps its scale when turned to text, so 12.50m is written as "12.50" while
			// 12.5m is written as "12.5".
			set => InvoiceUnitNetPrice = value.ToString();
		}
		[XmlElement(ElementName = "TaxRate")]
		public string TaxRate { get; set; }
		/// <summary>
		/// The rate comes back exactly as written, not divided by 100: a TaxRate of "23" gives 23
		/// and "8,5" gives 8.5.
		/// </summary>
		[XmlIgnore]
		public decimal TaxRateField
		{
			get
			{
				if (decimal.TryParse(TaxRate?.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal dec))
				{
					return dec;
				}
				else return 0;
			}
			// Formatting uses the current culture, like the other setters, so the stored text may
			// hold a comma.
			set => TaxRate = value.ToString();
		}
		/// <summary>
		/// VatRate is a separate element from TaxRate, with its own text and its own parser;
		/// neither value is derived from the other.
		/// </summary>
		[XmlElement(ElementName = "VatRate")]
		public string VatRate { get; set; }
		[XmlIgnore]
		public decimal VatRateField
		{
			get
			{
				if (decimal.TryParse(VatRate?.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal dec))
				{
					return dec;
				}
				else return 0;
			}
			set => VatRate = value.ToString();
		}
		/// <summary>
		/// Kept as text and never parsed or checked against the rate.
		/// </summary>
		[XmlElement(ElementName = "TaxCategoryCode")]
		public string TaxCategoryCode { get; set; }
		[XmlElement(ElementName = "TaxAmount")]
		public string TaxAmount { get; set; }

		/// <summary>
		/// Read only from the TaxAmount element; nothing in this class computes it from NetAmount
		/// and TaxRate, so a stored amount that disagrees with them is returned as is.
		/// </summary>
		[XmlIgnore]
		public decimal TaxAmountField
		{
			get
			{
				if (decimal.TryParse(TaxAmount?.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal dec))
				{
					return dec;
				}
				else return 0;
			}
			set => TaxAmount = value.ToString();
		}

		[XmlElement(ElementName = "NetAmount")]
		public string NetAmount { get; set; }

		/// <summary>
		/// Parsing keeps the written scale: "100,00" becomes 100.00, not 100, and the setter then
		/// writes it back with two decimals.
		/// </summary>
		[XmlIgnore]
		public decimal NetAmountField
		{
			get
			{
				if (decimal.TryParse(NetAmount?.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal dec))
				{
					return dec;
				}
				else return 0;
			}
			set => NetAmount = value.ToString();
		}
	}

	/// <summary>
	/// Wraps one Line-Item together with an optional Line-Allowance; any child element missing from
	/// the XML leaves its property null.
	/// </summary>
	[XmlRoot(ElementName = "Line")]
	public class Line
	{

		[XmlElement(ElementName = "Line-Item")]
		public LineItem LineItem { get; set; }
		[XmlElement(ElementName = "Line-Allowance")]
		public LineAllowance LineAllowance { get; set; }
		/// <summary>
		/// Typed as object, so the serializer imposes no structure on the content of these
		/// elements.
		/// </summary>
		[XmlElement(ElementName = "lineOrder")]
		public object lineOrder { get; set; }
		[XmlElement(ElementName = "lineDelivery")]
		public object lineDelivery { get; set; }
	}

	/// <summary>
	/// These decimals are parsed by the serializer in XML Schema form, so a value must use a dot; a
	/// comma makes deserialization fail, unlike the string-backed amounts of a line item.
	/// </summary>
	[XmlRoot(ElementName = "Line-Allowance")]
	public class LineAllowance
	{
		[XmlElement(ElementName = "Percentage")]
		public decimal Percentage { get; set; }
		[XmlElement(ElementName = "AllowanceAmount")]
		public decimal AllowanceAmount { get; set; }
		[XmlElement(ElementName = "OriginalAmount")]
		public decimal OriginalAmount { get; set; }
		
	}

	/// <summary>
	/// XmlElement on the list maps each item to its own Line element placed directly under
	/// Invoice-Lines, with no extra wrapper element around them.
	/// </summary>
	[XmlRoot(ElementName = "Invoice-Lines")]
	public class InvoiceLines
	{

		[XmlElement(ElementName = "Line")]
		public List<Line> Line { get; set; }
	}

	/// <summary>
	/// One entry per tax rate. Only TaxableAmount has a decimal view here; TaxRate and TaxAmount
	/// stay text with no parsed counterpart in this class.
	/// </summary>
	[XmlRoot(ElementName = "Tax-Summary-Line")]
	public class TaxSummaryLine
	{

		[XmlElement(ElementName = "TaxRate")]
		public string TaxRate { get; set; }
		[XmlElement(ElementName = "TaxCategoryCode")]
		public string TaxCategoryCode { get; set; }
		[XmlElement(ElementName = "TaxAmount")]
		public string TaxAmount { get; set; }
		[XmlElement(ElementName = "TaxableAmount")]
		public string TaxableAmount { get; set; }

		[XmlIgnore]
		public decimal TaxableAmountField
		{
			get
			{
				// Follows the same rule as the line amounts: a comma counts as a dot, and a
				// missing or bad value reads as 0.
				if (decimal.TryParse(TaxableAmount?.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal dec))
				{
					return dec;
				}
				else return 0;
			}
			// Writes with the current culture; the getter reads the result back because it treats
			// a comma as a dot.
			set => TaxableAmount = value.ToString();
		}
	}

	[XmlRoot(ElementName = "Tax-Summary")]
	public class TaxSummary
	{

		/// <summary>
		/// One entry for each Tax-Summary-Line element, that is for each tax rate.
		/// </summary>
		[XmlElement(ElementName = "Tax-Summary-Line")]
		public List<TaxSummaryLine> TaxSummaryLine { get; set; }
	}

	/// <summary>
	/// Document-level totals kept as text with parsed views; TotalLines and GrossAmountInWords have
	/// no numeric view. Nothing here reconciles these totals with the lines or with the tax
	/// summary.
	/// </summary>
	[XmlRoot(ElementName = "Invoice-Summary")]
	public class InvoiceSummary
	{

		[XmlElement(ElementName = "TotalLines")]
		public string TotalLines { get; set; }
		[XmlElement(ElementName = "TotalNetAmount")]
		public string TotalNetAmount { get; set; }
		/// <summary>
		/// Same lenient parse as the line amounts: unparsable or missing text gives 0.
		/// </summary>
		[XmlIgnore]
		public decimal TotalNetAmountField
		{
			get
			{
				if (decimal.TryParse(TotalNetAmount?.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal dec))
				{
					return dec;
				}
				else return 0;
			}
			set => TotalNetAmount = value.ToString();
		}
		[XmlElement(ElementName = "TotalTaxAmount")]
		public string TotalTaxAmount { get; set; }
		/// <summary>
		/// Parsed from its own element, not summed from the tax summary lines.
		/// </summary>
		[XmlIgnore]
		public decimal TotalTaxAmountField
		{
			get
			{
				if (decimal.TryParse(TotalTaxAmount?.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal dec))
				{
					return dec;
				}
				else return 0;
			}
			set => TotalTaxAmount = value.ToString();
		}
		/// <summary>
		/// Taken from its own element, not computed as net plus tax: with a net of "100", a tax of
		/// "23" and a gross element of "122", this returns 122.
		/// </summary>
		[XmlElement(ElementName = "TotalGrossAmount")]
		public string TotalGrossAmount { get; set; }
		[XmlIgnore]
		public decimal TotalGrossAmountField
		{
			get
			{
				if (decimal.TryParse(TotalGrossAmount?.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal dec))
				{
					return dec;
				}
				else return 0;
			}
			set => TotalGrossAmount = value.ToString();
		}
		[XmlElement(ElementName = "GrossAmountInWords")]
		public string GrossAmountInWords { get; set; }
		[XmlElement(ElementName = "Tax-Summary")]
		public TaxSummary TaxSummary { get; set; }
	}

	/// <summary>
	/// Root for the Document-Invoice element; it is the type handed to XmlSerializer for this
	/// layout. Each section stays null when its element is absent.
	/// </summary>
	[XmlRoot(ElementName = "Document-Invoice")]
	public class ComarchXL
	{
		[XmlElement(ElementName = "Invoice-Header")]
		public InvoiceHeader InvoiceHeader { get; set; }
		[XmlElement(ElementName = "Invoice-Parties")]
		public InvoiceParties InvoiceParties { get; set; }
		[XmlElement(ElementName = "Invoice-Lines")]
		public InvoiceLines InvoiceLines { get; set; }
		[XmlElement(ElementName = "Invoice-Summary")]
		public InvoiceSummary InvoiceSummary { get; set; }
	}
	/// <summary>
	/// Plain string fields; none is parsed or validated.
	/// </summary>
	[XmlRoot(ElementName = "DataOfTradesman")]
	public class DataOfTradesman
	{

		[XmlElement(ElementName = "TradesmanName")]
		public string TradesmanName { get; set; }
		[XmlElement(ElementName = "TradesmanAdress")]
		public string TradesmanAdress { get; set; }
		[XmlElement(ElementName = "TradesmanNIP")]
		public string TradesmanNIP { get; set; }
		[XmlElement(ElementName = "TradesmanREGON")]
		public string TradesmanREGON { get; set; }
		[XmlElement(ElementName = "TradesmanBDO")]
		public string TradesmanBDO { get; set; }
	}

	/// <summary>
	/// DateOfIssue and DateTermPayment are DateTime, so the serializer parses them and a missing
	/// element leaves DateTime.MinValue, while DateOfReceived is a string and passes through
	/// exactly as written.
	/// </summary>
	[XmlRoot(ElementName = "DocumentType")]
	public class DocumentType
	{

		[XmlElement(ElementName = "DocumentNumber")]
		public string DocumentNumber { get; set; }
		[XmlElement(ElementName = "DateOfIssue")]
		public DateTime DateOfIssue { get; set; }
		[XmlElement(ElementName = "DateOfReceived")]
		public string DateOfReceived { get; set; }
		[XmlElement(ElementName = "PaymentMethod")]
		public string PaymentMethod { get; set; }
		[XmlElement(ElementName = "DateTermPayment")]
		public DateTime DateTermPayment { get; set; }
		[XmlElement(ElementName = "DataOfTradesman")]
		public DataOfTradesman DataOfTradesman { get; set; }
	}

	/// <summary>
	/// Quantity and gross price are decimals parsed by the serializer, so they need a dot
	/// separator; ProductVatRate stays text and is kept as written.
	/// </summary>
	[XmlRoot(ElementName = "Product")]
	public class Product
	{
		[XmlElement(ElementName = "ProductName")]
		public string ProductName { get; set; }
		[XmlElement(ElementName = "ProductSymbol")]
		public string ProductSymbol { get; set; }
		[XmlElement(ElementName = "ProductType")]
		public string ProductType { get; set; }
		[XmlElement(ElementName = "ProductUnit")]
		public string ProductUnit { get; set; }
		[XmlElement(ElementName = "ProductCurrency")]
		public string ProductCurrency { get; set; }
		[XmlElement(ElementName = "ProductQuantity")]
		public decimal ProductQuantity { get; set; }
		[XmlElement(ElementName = "ProductGrossPrice")]
		public decimal ProductGrossPrice { get; set; }
		[XmlElement(ElementName = "ProductVatRate")]
		public string ProductVatRate { get; set; }
	}

	[XmlRoot(ElementName = "Products")]
	public class Products
	{
		/// <summary>
		/// Each Product element sits directly under Products, one list item per element.
		/// </summary>
		[XmlElement(ElementName = "Product")]
		public List<Product> Product { get; set; }
	}

	/// <summary>
	/// Root for the Document element, holding only a document type and the product list.
	/// </summary>
	[XmlRoot(ElementName = "Document")]
	public class Document
	{
		[XmlElement(ElementName = "DocumentType")]
		public DocumentType DocumentType { get; set; }
		[XmlElement(ElementName = "Products")]
		public Products Products { get; set; }
	}


	/// <summary>
	/// Every element in this class and the classes after it up to the Dokument root carries the
	/// same namespace; an element in the XML without that namespace does not match and its property
	/// stays null.
	/// </summary>
	[XmlRoot(ElementName = "Sprzedawca", Namespace = "http://www.greenmail24.pl/Schematy")]
	public class Sprzedawca
	{

		[XmlElement(ElementName = "Nazwa", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string Nazwa { get; set; }
		[XmlElement(ElementName = "Adres", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string Adres { get; set; }
		[XmlElement(ElementName = "KodPocztowy", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string KodPocztowy { get; set; }
		[XmlElement(ElementName = "Miejscowość", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string Miejscowość { get; set; }
		[XmlElement(ElementName = "Nip", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string Nip { get; set; }
		[XmlElement(ElementName = "Email", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string Email { get; set; }
	}

	/// <summary>
	/// Same shape as Sprzedawca but a separate class, so a change to one does not reach the other.
	/// </summary>
	[XmlRoot(ElementName = "Zleceniodawca", Namespace = "http://www.greenmail24.pl/Schematy")]
	public class Zleceniodawca
	{

		[XmlElement(ElementName = "Nazwa", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string Nazwa { get; set; }
		[XmlElement(ElementName = "Adres", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string Adres { get; set; }
		[XmlElement(ElementName = "KodPocztowy", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string KodPocztowy { get; set; }
		[XmlElement(ElementName = "Miejscowość", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string Miejscowość { get; set; }
		[XmlElement(ElementName = "Nip", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string Nip { get; set; }
		[XmlElement(ElementName = "Email", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string Email { get; set; }
	}

	[XmlRoot(ElementName = "Płatnik", Namespace = "http://www.greenmail24.pl/Schematy")]
	public class Płatnik
	{

		[XmlElement(ElementName = "Nazwa", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string Nazwa { get; set; }
		[XmlElement(ElementName = "Adres", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string Adres { get; set; }
		[XmlElement(ElementName = "KodPocztowy", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string KodPocztowy { get; set; }
		[XmlElement(ElementName = "Miejscowość", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string Miejscowość { get; set; }
		[XmlElement(ElementName = "Nip", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string Nip { get; set; }
		[XmlElement(ElementName = "Email", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string Email { get; set; }
	}

	/// <summary>
	/// Has the same fields as the classes above plus KodDostepu and EmailCC.
	/// </summary>
	[XmlRoot(ElementName = "Odbiorca", Namespace = "http://www.greenmail24.pl/Schematy")]
	public class Odbiorca
	{

		[XmlElement(ElementName = "KodDostepu", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string KodDostepu { get; set; }
		[XmlElement(ElementName = "Nazwa", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string Nazwa { get; set; }
		[XmlElement(ElementName = "Adres", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string Adres { get; set; }
		[XmlElement(ElementName = "KodPocztowy", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string KodPocztowy { get; set; }
		[XmlElement(ElementName = "Miejscowość", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string Miejscowość { get; set; }
		[XmlElement(ElementName = "Nip", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string Nip { get; set; }
		[XmlElement(ElementName = "Email", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string Email { get; set; }
		[XmlElement(ElementName = "EmailCC", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string EmailCC { get; set; }
	}

	/// <summary>
	/// Ilość, CenaNetto, WartośćNetto and KwotaPodatku are decimals parsed by the serializer and
	/// need a dot separator, while WartośćBrutto is a string whose text passes through unparsed.
	/// </summary>
	[XmlRoot(ElementName = "PozycjeDokumentu", Namespace = "http://www.greenmail24.pl/Schematy")]
	public class PozycjeDokumentu
	{

		[XmlElement(ElementName = "LP", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string LP { get; set; }
		[XmlElement(ElementName = "Materiał", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string Materiał { get; set; }
		[XmlElement(ElementName = "NazwaMateriału", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string NazwaMateriału { get; set; }
		[XmlElement(ElementName = "EAN", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string EAN { get; set; }
		[XmlElement(ElementName = "Ilość", Namespace = "http://www.greenmail24.pl/Schematy")]
		public decimal Ilość { get; set; }
		[XmlElement(ElementName = "JednostkaSprzedaży", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string JednostkaSprzedaży { get; set; }
		[XmlElement(ElementName = "CenaNetto", Namespace = "http://www.greenmail24.pl/Schematy")]
		public decimal CenaNetto { get; set; }
		[XmlElement(ElementName = "WartośćNetto", Namespace = "http://www.greenmail24.pl/Schematy")]
		public decimal WartośćNetto { get; set; }
		[XmlElement(ElementName = "KwotaPodatku", Namespace = "http://www.greenmail24.pl/Schematy")]
		public decimal KwotaPodatku { get; set; }
		[XmlElement(ElementName = "WartośćBrutto", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string WartośćBrutto { get; set; }
	}

	[XmlRoot(ElementName = "Pozycje", Namespace = "http://www.greenmail24.pl/Schematy")]
	public class Pozycje
	{

		/// <summary>
		/// Each PozycjeDokumentu element is one list entry, repeated directly under Pozycje.
		/// </summary>
		[XmlElement(ElementName = "PozycjeDokumentu", Namespace = "http://www.greenmail24.pl/Schematy")]
		public List<PozycjeDokumentu> PozycjeDokumentu { get; set; }
	}

	/// <summary>
	/// All three totals are parsed by the serializer; Brutto is read from its own element, not
	/// computed from Netto and VAT.
	/// </summary>
	[XmlRoot(ElementName = "KwotaRazem", Namespace = "http://www.greenmail24.pl/Schematy")]
	public class KwotaRazem
	{

		[XmlElement(ElementName = "Netto", Namespace = "http://www.greenmail24.pl/Schematy")]
		public decimal Netto { get; set; }
		[XmlElement(ElementName = "VAT", Namespace = "http://www.greenmail24.pl/Schematy")]
		public decimal VAT { get; set; }
		[XmlElement(ElementName = "Brutto", Namespace = "http://www.greenmail24.pl/Schematy")]
		public decimal Brutto { get; set; }
	}

	[XmlRoot(ElementName = "PDF", Namespace = "http://www.greenmail24.pl/Schematy")]
	public class PDF
	{

		[XmlElement(ElementName = "Podpisany", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string Podpisany { get; set; }
		[XmlElement(ElementName = "OznakowanyCzasem", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string OznakowanyCzasem { get; set; }
	}

	/// <summary>
	/// Root for the namespaced Dokument element. Its three DateTime fields are parsed by the
	/// serializer and are left at DateTime.MinValue when absent.
	/// </summary>
	[XmlRoot(ElementName = "Dokument", Namespace = "http://www.greenmail24.pl/Schematy")]
	public class GreenMail24
	{

		[XmlElement(ElementName = "Id", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string Id { get; set; }
		[XmlElement(ElementName = "NumerDokumentu", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string NumerDokumentu { get; set; }
		[XmlElement(ElementName = "RodzajDokumentu", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string RodzajDokumentu { get; set; }
		[XmlElement(ElementName = "JG", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string JG { get; set; }
		[XmlElement(ElementName = "DziałSprzedaży", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string DziałSprzedaży { get; set; }
		[XmlElement(ElementName = "KanałDystrybucji", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string KanałDystrybucji { get; set; }
		[XmlElement(ElementName = "Dziedzina", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string Dziedzina { get; set; }
		[XmlElement(ElementName = "DataWystawienia", Namespace = "http://www.greenmail24.pl/Schematy")]
		public DateTime DataWystawienia { get; set; }
		[XmlElement(ElementName = "MiejsceWystawienia", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string MiejsceWystawienia { get; set; }
		[XmlElement(ElementName = "OsobaWystawiająca", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string OsobaWystawiająca { get; set; }
		[XmlElement(ElementName = "DataSprzedaży", Namespace = "http://www.greenmail24.pl/Schematy")]
		public DateTime DataSprzedaży { get; set; }
		[XmlElement(ElementName = "DataPłatności", Namespace = "http://www.greenmail24.pl/Schematy")]
		public DateTime DataPłatności { get; set; }
		[XmlElement(ElementName = "SposóbZapłaty", Namespace = "http://www.greenmail24.pl/Schematy")]
		public string SposóbZapłaty { get; set; }
		[XmlElement(ElementName = "Sprzedawca", Namespace = "http://www.greenmail24.pl/Schematy")]
		public Sprzedawca Sprzedawca { get; set; }
		[XmlElement(ElementName = "Zleceniodawca", Namespace = "http://www.greenmail24.pl/Schematy")]
		public Zleceniodawca Zleceniodawca { get; set; }
		[XmlElement(ElementName = "Płatnik", Namespace = "http://www.greenmail24.pl/Schematy")]
		public Płatnik Płatnik { get; set; }
		[XmlElement(ElementName = "Odbiorca", Namespace = "http://www.greenmail24.pl/Schematy")]
		public Odbiorca Odbiorca { get; set; }
		[XmlElement(ElementName = "Pozycje", Namespace = "http://www.greenmail24.pl/Schematy")]
		public Pozycje Pozycje { get; set; }
		[XmlElement(ElementName = "KwotaRazem", Namespace = "http://www.greenmail24.pl/Schematy")]
		public KwotaRazem KwotaRazem { get; set; }
		[XmlElement(ElementName = "PDF", Namespace = "http://www.greenmail24.pl/Schematy")]
		public PDF PDF { get; set; }
		[XmlAttribute(AttributeName = "xmlns")]
		public string Xmlns { get; set; }
	}

	/// <summary>
	/// Every child is a string, so no element here can fail deserialization because of its format,
	/// and no namespace is declared, unlike the Dokument classes.
	/// </summary>
	[XmlRoot(ElementName = "nag")]
	public class Nag
	{

		[XmlElement(ElementName = "sprzedawca_naz")]
		public string Sprzedawca_naz { get; set; }
		[XmlElement(ElementName = "sprzedawca_nip")]
		public string Sprzedawca_nip { get; set; }
		[XmlElement(ElementName = "sprzedawca_adr")]
		public string Sprzedawca_adr { get; set; }
		[XmlElement(ElementName = "fir_adr")]
		public string Fir_adr { get; set; }
		[XmlElement(ElementName = "subkonto")]
		public string Subkonto { get; set; }
		[XmlElement(ElementName = "nabywca_naz")]
		public string Nabywca_naz { get; set; }
		[XmlElement(ElementName = "nabywca_nip")]
		public string Nabywca_nip { get; set; }
		[XmlElement(ElementName = "nabywca_adr")]
		public string Nabywca_adr { get; set; }
		[XmlElement(ElementName = "kh_kod_pla")]
		public string Kh_kod_pla { get; set; }
		[XmlElement(ElementName = "odbiorca_naz")]
		public string Odbiorca_naz { get; set; }
		[XmlElement(ElementName = "odbiorca_adr")]
		public string Odbiorca_adr { get; set; }
		[XmlElement(ElementName = "kh_kod_odb")]
		public string Kh_kod_odb { get; set; }
		[XmlElement(ElementName = "spo_pl_kod")]
		public string Spo_pl_kod { get; set; }
		[XmlElement(ElementName = "spo_pl_naz")]
		public string Spo_pl_naz { get; set; }
		[XmlElement(ElementName = "rod_d_kod")]
		public string Rod_d_kod { get; set; }
		[XmlElement(ElementName = "wal_kod")]
		public string Wal_kod { get; set; }
		[XmlElement(ElementName = "nr")]
		public string Nr { get; set; }
		[XmlElement(ElementName = "numer")]
		public string Numer { get; set; }
		[XmlElement(ElementName = "dat_w")]
		public string Dat_w { get; set; }
		[XmlElement(ElementName = "dat_pl")]
		public string Dat_pl { get; set; }
		[XmlElement(ElementName = "dat_spr")]
		public string Dat_spr { get; set; }
		[XmlElement(ElementName = "war_n")]
		public string War_n { get; set; }
		[XmlElement(ElementName = "war_b")]
		public string War_b { get; set; }
		[XmlElement(ElementName = "war_v")]
		public string War_v { get; set; }
		[XmlElement(ElementName = "war_wal")]
		public string War_wal { get; set; }
		[XmlElement(ElementName = "war_wn")]
		public string War_wn { get; set; }
		[XmlElement(ElementName = "war_zapl")]
		public string War_zapl { get; set; }
		[XmlElement(ElementName = "mag_fir_ko")]
		public string Mag_fir_ko { get; set; }
		[XmlElement(ElementName = "info")]
		public string Info { get; set; }
	}
}
