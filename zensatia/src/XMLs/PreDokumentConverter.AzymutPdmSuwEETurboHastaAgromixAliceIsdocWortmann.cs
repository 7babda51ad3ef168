/*
 * Turns deserialized supplier invoice XML into the ERP's import models. Each supplier has its own
 * Convert overload, which returns either a PreDokument with PreTowar/PrePozycja lines or an
 * ErpLinkerDocuments holding EDocument objects with DocumentItem lines. Every overload first
 * checks the root and one required part, and throws a generic "Błędny plik XML" exception when
 * either is missing. Number strings go through PobierzDecimal or PobierzDecimalNullable, and
 * compact yyyyMMdd stamps go through PobierzDateStamp. Several overloads set the payment type to
 * "Kredyt kupiecki" when the due date falls after the issue or delivery date.
 */
namespace zensatia.XMLs
{
	using zenrilor.PreEncjeERP;
	using erpLinker_EDI_XML;
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;

	public static partial class PreDokumentConverter
	{
		public static PreDokument Convert(DokPozycjaBezKh.DOK xml)
		{
			// A null root or a missing POZYCJA list is rejected, but an empty list passes and
			// yields a document with no products.
			if (xml == null || xml?.POZYCJA == null)
				throw new Exception("Błędny plik XML");

			PreDokument preDokument = new PreDokument();
			preDokument.NumerZewnetrzny = xml.Faktura;
			// PobierzDateStamp returns null for a blank or unparseable stamp, so .Value then
			// throws InvalidOperationException and no document is produced.
			preDokument.DataUtworzenia = PobierzDateStamp(xml.Data).Value;

			foreach (DokPozycjaBezKh.POZYCJA poz in xml.POZYCJA)
			{
				PreTowar towar = new PreTowar();
				towar.Symbol = poz.KOD;
				towar.KodKreskowy = poz.EAN;
				towar.Nazwa = poz.NAZWA;
				towar.Opis = poz.NAZWA;
				towar.JM = poz.JM;
				towar.PKWiU = poz.PKWIU;
				// The purchase price is registered from the string CENAN, while the line prices
				// below take the ...Field members directly instead of going through
				// PobierzDecimal.
				towar.DodajCeneTowaru(poz.CENAN, ERodzajCenyTowaru.Zakup);

				PrePozycja pozycja = new PrePozycja();
				// With a blank VAT, both the product and the line keep their default VAT.
				if (!string.IsNullOrWhiteSpace(poz.VAT))
				{
					towar.Vat = poz.VAT;
					pozycja.VatSymbol = poz.VAT;
				}

				pozycja.Towar = towar;
				// The format carries no discount, so the before-discount and after-discount prices
				// are the same value.
				pozycja.CenaNettoPrzedRabatem = poz.CENANField;
				pozycja.CenaNettoPoRabacie = poz.CENANField;
				pozycja.CenaBruttoPrzedRabatem = poz.CENABField;
				pozycja.CenaBruttoPoRabacie = poz.CENABField;
				pozycja.Ilosc = poz.ILField;
				preDokument.Produkty.Add(pozycja);
			}

			return preDokument;
		}

		public static PreDokument Convert(Azymut.Faktura xml)
		{
			// Only Linie is checked, although the loop walks Linie.LiniaF.
			if (xml == null || xml?.Linie == null)
				throw new Exception("Błędny plik XML");

			PreDokument preDokument = new PreDokument();
			preDokument.NumerZewnetrzny = xml.NrAzymut;
			preDokument.DataUtworzenia = PobierzDateStamp(xml.Data_dok).Value;

			foreach (Azymut.LiniaF poz in xml.Linie.LiniaF)
			{
				PreTowar towar = new PreTowar();
				towar.Symbol = poz.Indeks;
				towar.KodKreskowy = poz.Ean;
				towar.Nazwa = poz.Tytul;
				try
				{
					// The three parts are joined with ';', and a doubled separator from an empty
					// middle part collapses: Tytul "A", Autor null, Wydawca "W" gives "A;;W" and
					// then "A;W". An empty last part leaves a trailing ';'. Any exception is
					// swallowed and leaves Opis unset.
					towar.Opis = (poz.Tytul + ";" + poz.Autor + ";" + poz.Wydawca).Replace(";;", ";");
				}
				catch (Exception ex)
				{ }
				towar.Vat = poz.Vat;

				PrePozycja pozycja = new PrePozycja();
				pozycja.VatSymbol = poz.Vat;
				pozycja.Towar = towar;
				try
				{
					// CenaDet is optional. If DodajCeneTowaru succeeds but PobierzDecimal then
					// throws, the product keeps its purchase price while CenaNettoPrzedRabatem
					// stays unset, because the catch swallows the error.
					if (!string.IsNullOrEmpty(poz.CenaDet))
					{
						towar.DodajCeneTowaru(poz.CenaDet, ERodzajCenyTowaru.Zakup);
						pozycja.CenaNettoPrzedRabatem = PobierzDecimal(poz.CenaDet);
					}
				}
				catch (Exception ex)
				{ }
				// These four fields are required: a blank or non-numeric value throws out of
				// Convert and aborts the whole document.
				pozycja.CenaNettoPoRabacie = PobierzDecimal(poz.Cena);
				pozycja.Ilosc = PobierzDecimal(poz.IloscZreal);
				pozycja.WartoscCalejPozycjiNettoZRabatem = PobierzDecimal(poz.WartoscNetto);
				pozycja.WartoscCalejPozycjiBruttoZRabatem = PobierzDecimal(poz.WartoscBrutto);
				preDokument.Produkty.Add(pozycja);
			}

			return preDokument;
		}

		public static PreDokument Convert(PdmSuw.DocumentElement xml)
		{
			// Only the header is checked, so the Poz collection is iterated without its own check.
			if (xml == null || xml?.Nag == null)
				throw new Exception("Błędny plik XML");

			PreDokument doc = new PreDokument();
			doc.NumerZewnetrzny = xml.Nag.Nr;
			doc.DataUtworzenia = Funkcje.PobierzDate(xml.Nag.Dat_w).Value;
			doc.TerminPlatnosci = Funkcje.PobierzDate(xml.Nag.Dat_pl).Value;
			// A blank net total leaves WartoscPoRabacieNetto at its default instead of throwing in
			// PobierzDecimal.
			if (!string.IsNullOrWhiteSpace(xml.Nag.War_n))
				doc.WartoscPoRabacieNetto = PobierzDecimal(xml.Nag.War_n);

			// A due date after the issue date means trade credit. Otherwise the due date is
			// clamped to the issue date: issued on day 10 and due on day 5 becomes due on day 10.
			if (doc.DataUtworzenia < doc.TerminPlatnosci)
				doc.RodzajPlatnosci = "Kredyt kupiecki";
			else
				doc.TerminPlatnosci = doc.DataUtworzenia;

			foreach (PdmSuw.Poz poz in xml.Poz)
			{
				PreTowar towar = new PreTowar();
				towar.Symbol = poz.Indeks;
				towar.Nazwa = poz.Nazwa;
				towar.Opis = poz.Nazwa;
				towar.KodCN = poz.Cn;
				towar.KodGTU = poz.Gtu;
				towar.Vat = poz.Vat;
				// Cenadet is both the purchase price and the before-discount net price, and Cena
				// is the price after discount.
				towar.DodajCeneTowaru(poz.Cenadet, ERodzajCenyTowaru.Zakup);

				PrePozycja prePoz = new PrePozycja();
				prePoz.Towar = towar;
				prePoz.CenaNettoPrzedRabatem = PobierzDecimal(poz.Cenadet);
				prePoz.CenaNettoPoRabacie = PobierzDecimal(poz.Cena);
				prePoz.Ilosc = PobierzDecimal(poz.Ilosc);
				doc.Produkty.Add(prePoz);
			}

			return doc;
		}

		public static ErpLinkerDocuments Convert(EETurbo.Invoice xml)
		{
			if (xml == null || xml?.Positions == null)
				throw new Exception("Błędny plik XML");

			// The wrapper's list receives exactly one EDocument for this format.
			ErpLinkerDocuments doc = new ErpLinkerDocuments();
			doc.Documents = new List<EDocument>();

			EDocument invoice = new EDocument();
			invoice.NumberExternal = xml.Number;
			// The sale date serves as both the creation date and the delivery date.
			invoice.CreationDate = xml.Selldate;
			invoice.DeliveryDate = xml.Selldate;
			invoice.PaymentDueDate = xml.Paymentto.Text;
			invoice.Summary.TotalWithTax = PobierzDecimal(xml.Pricegross.Text);
			invoice.Summary.Subtotal = PobierzDecimal(xml.Pricenet.Text);
			// A blank currency leaves EDocument's own currency value in place.
			if (!string.IsNullOrWhiteSpace(xml.Currency))
				invoice.Currency = xml.Currency;
			if (invoice.DeliveryDateField < invoice.PaymentDueDateField)
				invoice.PaymentTypeName = "Kredyt kupiecki";

			invoice.Seller = new AddressData()
			{
				City = xml.Sellercity,
				CompanyName = xml.Sellername,
				Country = xml.Sellercountry,
				Email = xml.Selleremail,
				Phone = xml.Sellerphone,
				PostCode = xml.Sellerpostcode,
				Street = xml.Sellerstreet,
				TaxID = xml.Sellertaxno?.Replace("-", "").Replace(" ", "")
			};

			invoice.Buyer = new AddressData()
			{
				City = xml.Buyercity,
				CompanyName = xml.Buyername,
				Country = xml.Buyercountry,
				Email = xml.Buyeremail,
				Phone = xml.Buyerphone,
				PostCode = xml.Buyerpostcode,
				Street = xml.Buyerstreet,
				TaxID = xml.Buyertaxno?.Replace("-", "").Replace(" ", "")
			};
			invoice.Items = new List<DocumentItem>();

			foreach (var item in xml.Positions.Position)
			{
				// The position name fills both Name and SKU. Unit price and after-discount price
				// both come from Pricenet.
				DocumentItem doci = new DocumentItem()
				{
					Amount = PobierzDecimal(item.Totalpricenet.Text),
					AmountWithTax = PobierzDecimal(item.Totalpricegross.Text),
					Name = item.Name,
					Quantity = PobierzDecimal(item.Quantity.Text),
					SKU = item.Name,
					TaxCode = item.Tax,
					UnitOfMeasure = item.Quantityunit,
					UnitPrice = PobierzDecimal(item.Pricenet.Text),
					UnitPriceAfterDiscount = PobierzDecimal(item.Pricenet.Text)
				};
				invoice.Items.Add(doci);
			}

			doc.Documents.Add(invoice);
			return doc;
		}

		public static ErpLinkerDocuments Convert(Hasta.FAKTURA xml)
		{
			if (xml == null || xml?.POZYCJE == null)
				throw new Exception("Błędny plik XML");

			ErpLinkerDocuments doc = new ErpLinkerDocuments();
			doc.Documents = new List<EDocument>();

			EDocument invoice = new EDocument();
			invoice.NumberExternal = xml.FAKTURA_NR;
			invoice.CreationDate = xml.FAKTURA_DATAWYSTAWIENIA;
			invoice.DeliveryDate = xml.FAKTURA_DATASPRZEDAZY;
			invoice.PaymentDueDate = xml.FAKTURA_TERMINPLATNOSCI;
			invoice.Summary.TotalWithTax = PobierzDecimal(xml.FAKTURA_WARTOSCBRUTTO);
			invoice.Summary.Subtotal = PobierzDecimal(xml.FAKTURA_WARTOSCNETTO);
			// Trade credit is set when the sale (delivery) date precedes the payment due date.
			if (invoice.DeliveryDateField < invoice.PaymentDueDateField)
				invoice.PaymentTypeName = "Kredyt kupiecki";

			invoice.Seller = new AddressData()
			{
				City = xml.FAKTURA_SPRZEDAWCA_MIASTO,
				CompanyName = xml.FAKTURA_SPRZEDAWCA_NAZWA,
				PostCode = xml.FAKTURA_SPRZEDAWCA_KOD,
				Street = xml.FAKTURA_SPRZEDAWCA_ULICA,
				StreetNumber = xml.FAKTURA_SPRZEDAWCA_NRBUDYNKU,
				TaxID = xml.FAKTURA_SPRZEDAWCA_NIP?.Replace("-", "").Replace(" ", "")
			};

			invoice.Buyer = new AddressData()
			{
				City = xml.FAKTURA_ODBIORCA_MIASTO,
				CompanyName = xml.FAKTURA_ODBIORCA_NAZWA,
				PostCode = xml.FAKTURA_ODBIORCA_KOD,
				Street = xml.FAKTURA_ODBIORCA_ULICA,
				StreetNumber = xml.FAKTURA_ODBIORCA_NRBUDYNKU,
				TaxID = xml.FAKTURA_ODBIORCA_NIP?.Replace("-", "").Replace(" ", "")
			};
			invoice.Items = new List<DocumentItem>();

			foreach (var item in xml.POZYCJE.POZYCJA)
			{
				// Unlike EETurbo, this format supplies a product code for SKU, plus EAN and PKWiU.
				DocumentItem doci = new DocumentItem()
				{
					Amount = PobierzDecimal(item.FAKTURAS_WARTOSCNETTO),
					AmountWithTax = PobierzDecimal(item.FAKTURAS_WARTOSCBRUTTO),
					Name = item.FAKTURAS_NAZWA,
					Quantity = PobierzDecimal(item.FAKTURAS_ILOSC),
					SKU = item.FAKTURAS_KOD,
					TaxCode = item.FAKTURAS_VAT,
					UnitOfMeasure = item.FAKTURAS_JM,
					UnitPrice = PobierzDecimal(item.FAKTURAS_CENANETTO),
					UnitPriceAfterDiscount = PobierzDecimal(item.FAKTURAS_CENANETTO),
					EAN = item.FAKTURAS_EAN,
					PKWiU = item.FAKTURAS_SWWPKWIU
				};


				invoice.Items.Add(doci);
			}

			doc.Documents.Add(invoice);
			return doc;
		}

		public static ErpLinkerDocuments Convert(Agromix.Dokument xml)
		{
			if (xml == null || xml?.Pozycje == null)
				throw new Exception("Błędny plik XML");

			ErpLinkerDocuments doc = new ErpLinkerDocuments();
			doc.Documents = new List<EDocument>();

			EDocument invoice = new EDocument();
			invoice.NumberExternal = xml.NrDokumentu;
			invoice.CreationDate = xml.DataWystawienia;
			invoice.DeliveryDate = xml.DataSprzedazy;
			invoice.PaymentDueDate = xml.TerminPlatnosci;
			invoice.Summary.TotalWithTax = PobierzDecimal(xml.Brutto);
			invoice.Summary.Subtotal = PobierzDecimal(xml.Netto);
			if (invoice.DeliveryDateField < invoice.PaymentDueDateField)
				invoice.PaymentTypeName = "Kredyt kupiecki";

			// Sprzedawca or Nabywca may be missing; the ?. chains then leave the name and tax ID
			// null.
			invoice.Seller = new AddressData()
			{
				CompanyName = xml.Sprzedawca?.Nazwa,
				TaxID = xml.Sprzedawca?.Nip?.Replace("-", "").Replace(" ", "")
			};

			invoice.Buyer = new AddressData()
			{
				CompanyName = xml.Nabywca?.Nazwa,
				TaxID = xml.Nabywca?.Nip?.Replace("-", "").Replace(" ", "")
			};
			invoice.Items = new List<DocumentItem>();

			foreach (var item in xml.Pozycje.Linia)
			{
				// Lines carry no gross amount, so AmountWithTax is left unset.
				DocumentItem doci = new DocumentItem()
				{
					Amount = PobierzDecimal(item.Netto),
					Name = item.NazwaIndeksu,
					Quantity = PobierzDecimal(item.Ilosc),
					SKU = item.KodIndeksu,
					TaxCode = item.VatProc,
					UnitOfMeasure = item.JednostkaMiary,
					UnitPrice = PobierzDecimal(item.Cena),
					UnitPriceAfterDiscount = PobierzDecimal(item.Cena)
				};
				invoice.Items.Add(doci);
			}

			doc.Documents.Add(invoice);
			return doc;
		}

		public static ErpLinkerDocuments Convert(Alice.DATA xmlFull)
		{
			// At least one invoice is required. Each invoice in the file becomes its own EDocument
			// in the returned list.
			if (xmlFull == null || xmlFull?.Invoices?.Invoice?.FirstOrDefault() == null)
				throw new Exception("Błędny plik XML");

			ErpLinkerDocuments doc = new ErpLinkerDocuments();
			doc.Documents = new List<EDocument>();

			foreach (Alice.Invoice xmlInvoice in xmlFull.Invoices.Invoice)
			{
				EDocument invoice = new EDocument();
				invoice.NumberExternal = xmlInvoice.InvoiceName;
				invoice.CreationDate = xmlInvoice.CreateDate;
				invoice.DeliveryDate = xmlInvoice.SaleDate;
				// A due date is derived only when PayDayTerm is an integer and CreateDate parses
				// in the current culture. A term of "14" adds 14 days to the creation date, and
				// the result is written back as a current-culture string. Otherwise PaymentDueDate
				// stays unset.
				if (int.TryParse(xmlInvoice.PayDayTerm, out int payTerm)
					&& DateTime.TryParse(xmlInvoice.CreateDate, out DateTime creationDate))
				{
					invoice.PaymentDueDate = creationDate.AddDays(payTerm).ToString();
				}

				invoice.Summary.TotalWithTax = PobierzDecimal(xmlInvoice.TotalGrosValue);
				invoice.Summary.Subtotal = PobierzDecimal(xmlInvoice.TotalNetValue);
				if (invoice.DeliveryDateField < invoice.PaymentDueDateField)
					invoice.PaymentTypeName = "Kredyt kupiecki";

				// Only the buyer is filled for this format; no seller address is built.
				invoice.Buyer = new AddressData()
				{
					CompanyName = xmlInvoice.Customer?.Name,
					TaxID = xmlInvoice.Customer?.TaxNumber?.Replace("-", "").Replace(" ", ""),
					City = xmlInvoice.Customer?.Address?.City,
					Street = xmlInvoice.Customer?.Address?.Street,
					StreetNumber = xmlInvoice.Customer?.Address?.Number
				};
				invoice.Items = new List<DocumentItem>();

				foreach (var item in xmlInvoice.InvoiceItems.InvoiceItem)
				{
					DocumentItem doci = new DocumentItem()
					{
						Amount = PobierzDecimal(item.NetValue),
						AmountWithTax = PobierzDecimal(item.GrosValue),
						Name = item.Name,
						Description = item.Name,
						Quantity = PobierzDecimal(item.Quantity),
						TaxCode = item.Tax,
						UnitOfMeasure = item.UnitType?.Replace("pc.", "szt"),
						UnitPrice = PobierzDecimal(item.NetPrice),
						UnitPriceAfterDiscount = PobierzDecimal(item.NetPrice)
					};
					invoice.Items.Add(doci);
				}

				doc.Documents.Add(invoice);
			}
			return doc;
		}

		public static PreDokument Convert(ISDOC_CZ.Invoice xml)
		{
			if (xml == null || xml?.InvoiceLines == null)
				throw new Exception("Błędny plik XML");

			PreDokument doc = new PreDokument();
			doc.NumerZewnetrzny = xml.ID;
			// The due date comes from the first payment entry and is assigned without .Value,
			// unlike the two dates below.
			doc.TerminPlatnosci = Funkcje.PobierzDate(xml.PaymentMeans?.Payment?.FirstOrDefault()?.Details?.PaymentDueDate);
			// The tax point date is used as the creation date and the issue date as the delivery
			// date.
			doc.DataUtworzenia = Funkcje.PobierzDate(xml.TaxPointDate).Value;
			doc.DataDostawy = Funkcje.PobierzDate(xml.IssueDate).Value;
			if (xml.LegalMonetaryTotal != null)
				doc.WartoscPoRabacieBrutto = xml.LegalMonetaryTotal.TaxInclusiveAmountField;

			if (doc.DataUtworzenia < doc.TerminPlatnosci)
				doc.RodzajPlatnosci = "Kredyt kupiecki";

			// The supplier party becomes the document's client, and its tax CompanyID fills both
			// NIP and Symbol. Ulica joins street and building number with a space.
			doc.Klient = new PreKlient
			{
				Nazwa = xml.AccountingSupplierParty.Party?.PartyName?.Name,
				NIP = xml.AccountingSupplierParty.Party?.PartyTaxScheme?.CompanyID,
				Symbol = xml.AccountingSupplierParty.Party?.PartyTaxScheme?.CompanyID,
				AdresGlowny = new PreAdres
				{
					Nazwa = xml.AccountingSupplierParty.Party?.PartyName?.Name,
					Kod = xml.AccountingSupplierParty.Party?.PostalAddress?.PostalZone,
					Miasto = xml.AccountingSupplierParty.Party?.PostalAddress?.CityName,
					Ulica = xml.AccountingSupplierParty.Party?.PostalAddress?.StreetName + " " + xml.AccountingSupplierParty.Party?.PostalAddress?.BuildingNumber,
					Panstwo = xml.AccountingSupplierParty.Party?.PostalAddress?.Country?.IdentificationCode,
				}
			};

			foreach (ISDOC_CZ.InvoiceLine poz in xml.InvoiceLines.InvoiceLine)
			{
				PreTowar towar = new PreTowar();
				if (!string.IsNullOrWhiteSpace(poz.ID))
					towar.Symbol = poz.ID;
				// A non-blank catalogue identifier overrides the line ID as the product symbol.
				if (!string.IsNullOrWhiteSpace(poz.Item?.CatalogueItemIdentification?.ID))
					towar.Symbol = poz.Item?.CatalogueItemIdentification?.ID;
				towar.Nazwa = poz.Item?.Description;
				towar.Opis = poz.Item?.Description;
				towar.DodajCeneTowaru(poz.UnitPrice, ERodzajCenyTowaru.Zakup);
				towar.Vat = poz.ClassifiedTaxCategory?.Percent;

				PrePozycja prePoz = new PrePozycja();
				prePoz.Towar = towar;
				prePoz.CenaNettoPrzedRabatem = poz.UnitPriceField;
				prePoz.CenaNettoPoRabacie = poz.UnitPriceField;
				prePoz.Ilosc = poz.InvoicedQuantity.TextField;
				// The nullable parser turns a blank or non-numeric percent into a null VAT instead
				// of an exception.
				prePoz.Vat = PobierzDecimalNullable(poz.ClassifiedTaxCategory.Percent);
				doc.Produkty.Add(prePoz);
			}

			return doc;
		}

		public static PreDokument Convert(WortmannInvoice.INVOICES xml)
		{
			if (xml == null || xml?.INVOICE == null || xml?.INVOICE?.HEADER == null)
				throw new Exception("Błędny plik XML");
			// DOCUMENT_DATE is compact yyyyMMdd and is rebuilt as yyyy-MM-dd before parsing. A
			// value shorter than eight characters makes Substring throw
			// ArgumentOutOfRangeException.
			string dataStr = xml.INVOICE.HEADER.DOCUMENT_DATE.Substring(0, 4);
			dataStr += "-" + xml.INVOICE.HEADER.DOCUMENT_DATE.Substring(4, 2);
			dataStr += "-" + xml.INVOICE.HEADER.DOCUMENT_DATE.Substring(6, 2);

			PreDokument doc = new PreDokument();
			doc.NumerZewnetrzny = xml.INVOICE.HEADER.DOCUMENT_ID;
			doc.DataUtworzenia = Funkcje.PobierzDate(dataStr).Value;
			doc.DataDostawy = doc.DataUtworzenia;
			if (xml.INVOICE.LINES.SUMMARY != null)
			{
				decimal? totalNetto = Funkcje.PobierzDecimal(xml.INVOICE.LINES.SUMMARY.INVOICE_AMOUNT);
				// Totals are taken only when positive. A null result compares false, so a missing,
				// zero or negative amount leaves the default.
				if (totalNetto > 0)
					doc.WartoscPoRabacieNetto = (decimal)totalNetto;
				decimal? totalBrutto = Funkcje.PobierzDecimal(xml.INVOICE.LINES.SUMMARY.INVOICE_AMOUNT_INCL_VAT);
				if (totalBrutto > 0)
					doc.WartoscPoRabacieBrutto = (decimal)totalBrutto;
			}

			if (doc.DataUtworzenia < doc.TerminPlatnosci)
				doc.RodzajPlatnosci = "Kredyt kupiecki";

			string currency = xml.INVOICE.HEADER.BUY.CURRENCY;
			// PLN in any case, or a blank value, leaves Waluta unset. Other codes are stored
			// exactly as given, so "eur" stays lowercase.
			if (!string.IsNullOrWhiteSpace(currency) && currency.ToUpper() != "PLN")
			{
				doc.Waluta = currency;
			}

			// The client is identified only by the envelope's sender ID.
			doc.Klient = new PreKlient()
			{
				Symbol = xml.INVOICE.ENVELOPE.SENDER_ID,
			};

			doc.AdresDostawy = new PreAdres
			{
				Nazwa = xml.INVOICE.HEADER?.SHIPMENT?.ADDRESS?.NAME1,
				Ulica = xml.INVOICE.HEADER?.SHIPMENT?.ADDRESS?.ADDRESS1,
				Telefon = xml.INVOICE.HEADER?.SHIPMENT?.ADDRESS?.CONTACT_PERSON,
				Kod = xml.INVOICE.HEADER?.SHIPMENT?.ADDRESS?.POSTCODE,
				Miasto = xml.INVOICE.HEADER?.SHIPMENT?.ADDRESS?.CITY
			};

			foreach (WortmannInvoice.LINE poz in xml.INVOICE.LINES.LINE)
			{
				PreTowar towar = new PreTowar();
				towar.Symbol = poz.ITEM_NO;
				// The item number serves as both symbol and name.
				towar.Nazwa = poz.ITEM_NO;
				// "Stück" in any letter case maps to "szt."; other units pass through unchanged.
				if (poz.UNIT.ToUpper() == "STÜCK")
					towar.JM = "szt.";
				else
					towar.JM = poz.UNIT;
				towar.DodajCeneTowaru(poz.ITEM_PRICE, ERodzajCenyTowaru.Zakup);

				PrePozycja prePoz = new PrePozycja();
				if (!string.IsNullOrWhiteSpace(poz.VAT_PERCENT))
				{
					towar.Vat = poz.VAT_PERCENT;
					prePoz.Vat = Funkcje.PobierzDecimal(poz.VAT_PERCENT);
				}

				prePoz.Towar = towar;
				// The price is required and throws with its own message. A missing quantity
				// instead makes the (decimal) cast on a null value throw
				// InvalidOperationException.
				decimal? cenaNetto = Funkcje.PobierzDecimal(poz.ITEM_PRICE);
				if (cenaNetto == null)
					throw new Exception("Błąd odczytu ceny");
				prePoz.CenaNettoPrzedRabatem = (decimal)cenaNetto;
				prePoz.CenaNettoPoRabacie = (decimal)cenaNetto;
				prePoz.Ilosc = (decimal)Funkcje.PobierzDecimal(poz.QUANTITY);
				doc.Produkty.Add(prePoz);
			}

			return doc;
		}

		/// <summary>
		/// Returns the rate as a fraction, not a percent: netto "100.00" and brutto "123.00" give
		/// 123/100 - 1 = 0.23. Both inputs are parsed with ',' read as '.'. A zero netto throws
		/// on the division, and like any other failure here it is rethrown with the VAT-calculation
		/// message.
		/// </summary>
		private static decimal WyliczStawkeVat(string nettoStr, string bruttoStr)
		{
			try
			{
				decimal netto = -1;
				if (!decimal.TryParse(nettoStr.Trim().Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out netto))
					throw new Exception("Wartość netto nie była liczbą");
				decimal brutto = -1;
				if (!decimal.TryParse(bruttoStr.Trim().Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out brutto))
					throw new Exception("Wartość brutto nie była liczbą");
				// decimal.Round(d, 2) uses banker's rounding, so a ratio of 0.225 gives 0.22 and
				// 0.235 gives 0.24.
				return decimal.Round((brutto / netto) - 1, 2);
			}
			catch (Exception ex)
			{
				throw new Exception("Błąd podczas wyliczania stawki VAT towaru z pliku - " + ex.Message);
			}
		}

		/// <summary>
		/// There is no fallback value. Blank input and non-numeric input both throw, so every
		/// caller that passes a required field aborts its conversion on bad data. Percent text such
		/// as "23%" becomes "23." and parses as 23.
		/// </summary>
		private static decimal PobierzDecimal(string input)
		{
			if (!string.IsNullOrWhiteSpace(input))
			{
				// Both '%' and ',' become '.', the decimal separator of the invariant parse, whatever
				// the current culture. "PLN" and spaces are dropped, so "1 234,50 PLN" parses as
				// 1234.50.
				input = input.Trim().Replace("%", ".").Replace(",", ".").Replace("PLN", "").Replace(" ", "");
				if (decimal.TryParse(input, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal value))
					return value;
				// The message shows the input after normalization, not the raw text.
				throw new Exception("Wartość " + input + " nie jest liczbą");
			}
			throw new Exception("Podano pustą wartość liczbową");
		}

		/// <summary>
		/// Wraps PobierzDecimal and swallows its exception, so blank or non-numeric input returns
		/// null instead of throwing.
		/// </summary>
		private static decimal? PobierzDecimalNullable(string input)
		{
			try
			{
				return PobierzDecimal(input);
			}
			catch (Exception ex) { }
			return null;
		}

		/// <summary>
		/// Reads the first eight characters as yyyyMMdd, so anything after the eighth character,
		/// such as a time part, is ignored. Returns null for blank input, for input shorter than
		/// eight characters, or for an impossible date such as month 13. Those cases throw inside
		/// the try and are swallowed.
		/// </summary>
		private static DateTime? PobierzDateStamp(string input)
		{
			if (!string.IsNullOrWhiteSpace(input))
			{
				try
				{
					string year = input.Substring(0, 4);
					string month = input.Substring(4, 2);
					string day = input.Substring(6, 2);

					// The rebuilt yyyy-MM-dd string is parsed with DateTime.Parse in the current
					// culture.
					return DateTime.Parse(year + "-" + month + "-" + day);
				}
				catch (Exception ex) { }
			}
			return null;
		}
	}
}
