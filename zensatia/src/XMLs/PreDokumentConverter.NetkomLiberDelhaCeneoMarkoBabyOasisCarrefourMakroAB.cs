/*
 * Maps deserialized XML objects from several external invoice, order, catalogue and receipt
 * formats onto the program's document models. The Invoices overload returns ErpLinkerDocuments
 * holding EDocument entries, the Root overload returns a list of PreDokument, and each remaining
 * overload returns a single PreDokument. Every overload starts with the same null check and the
 * same exception. It then fills header fields and a client or party record, and turns each source
 * line into an item that holds product data, prices, VAT and quantity. Text is turned into numbers
 * and dates by PobierzDecimal, PobierzDateStamp and Funkcje.PobierzDate, and any exception from
 * those helpers ends the conversion unless it is caught locally. The overloads share no state and
 * can be called in any order.
 */
using zenrilor.PreEncjeERP;
using zensatia.XMLs.AB;
using zensatia.XMLs.Carrefour;
using zensatia.XMLs.Ceneo;
using zensatia.XMLs.CeneoOffers;
using zensatia.XMLs.Delha;
using zensatia.XMLs.Liber;
using zensatia.XMLs.MarkoBabyProducts;
using zensatia.XMLs.Netkom;
using zensatia.XMLs.OasisInvoice;
using erpLinker_EDI_XML;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace zensatia.XMLs
{
	using XMLsCeneo = Ceneo;
	using XMLsCeneoOffers = CeneoOffers;
	using XMLsDelha = Delha;
	using XMLsLiber = Liber;
	using XMLsNetkom = Netkom;
	using XMLsCarrefour = Carrefour;
	using XMLsMarkoBaby = MarkoBabyProducts;
	using ABInvoices = AB.Root;

	public static partial class PreDokumentConverter
	{

		/// <summary>
		/// Produces one EDocument per Invoice. Dates are copied as text rather than parsed, and
		/// seller and buyer become separate AddressData records.
		/// </summary>
		public static ErpLinkerDocuments Convert(XMLsNetkom.Invoices xml)
		{
			// Only the root and the Invoice list are checked. A missing Paymentto, Positions or
			// per-position element later raises NullReferenceException instead of this message.
			if (xml == null || xml?.Invoice == null)
			{
				throw new Exception("Błędny plik XML");
			}

			var xmlDoc = new ErpLinkerDocuments();
			xmlDoc.Documents = new List<EDocument>();

			for (int i = 0; i < xml.Invoice.Count; i++)
			{
				var invoiceItem = xml.Invoice[i];
				var doc = new EDocument();
				doc.NumberExternal = invoiceItem.Number;
				doc.CreationDate = invoiceItem.Selldate;
				// Deliverydate may be absent because of the ?. operator, but Paymentto is
				// dereferenced directly, so an invoice without it throws.
				doc.DeliveryDate = invoiceItem.Deliverydate?.Text;
				doc.PaymentDueDate = invoiceItem.Paymentto.Text;
				// A blank currency leaves whatever Currency the new EDocument already holds.
				if (!string.IsNullOrWhiteSpace(invoiceItem.Currency))
				{
					doc.Currency = invoiceItem.Currency;
				}

				var deliveryDate = doc.DeliveryDateField;
				var paymentDueDate = doc.PaymentDueDateField;

				// The credit payment type is set only when both dates are present and delivery
				// falls strictly before the due date. For example, delivery on day 10 and due on
				// day 40 sets it, while equal dates or a missing date leave PaymentTypeName unset.
				if (deliveryDate.HasValue && paymentDueDate.HasValue && deliveryDate.Value < paymentDueDate.Value)
				{
					doc.PaymentTypeName = "Kredyt kupiecki";
				}

				doc.Seller = new erpLinker_EDI_XML.AddressData();
				doc.Seller.City = invoiceItem.Sellercity;
				doc.Seller.CompanyName = invoiceItem.Sellername;
				doc.Seller.Country = invoiceItem.Sellercountry;
				doc.Seller.Email = invoiceItem.Selleremail;

				doc.Seller.Phone = invoiceItem.Sellerphone;
				doc.Seller.PostCode = invoiceItem.Sellerpostcode;
				doc.Seller.Street = invoiceItem.Sellerstreet;
				// Tax IDs lose hyphens and spaces, so "123-456-78 90" becomes "1234567890". A null
				// tax number stays null.
				doc.Seller.TaxID = invoiceItem.Sellertaxno?.Replace("-", "")?.Replace(" ", "");

				doc.Buyer = new erpLinker_EDI_XML.AddressData();
				doc.Buyer.City = invoiceItem.Buyercity;
				doc.Buyer.CompanyName = invoiceItem.Buyername;
				doc.Buyer.Country = invoiceItem.Buyercountry;
				doc.Buyer.Email = invoiceItem.Buyeremail;
				doc.Buyer.Phone = invoiceItem.Buyerphone;
				doc.Buyer.PostCode = invoiceItem.Buyerpostcode;
				doc.Buyer.Street = invoiceItem.Buyerstreet;
				doc.Buyer.TaxID = invoiceItem.Buyertaxno?.Replace("-", "")?.Replace(" ", "");

				doc.Items = new List<DocumentItem>();
				// Every numeric field of a position goes through PobierzDecimal without a local
				// catch, so one unparsable value aborts the conversion of all invoices.
				foreach (var ite in invoiceItem.Positions.Position)
				{
					var pozycja = new DocumentItem();
					// Amount and AmountWithTax take the discounted line totals, while UnitPrice is
					// the pre-discount net price and UnitPriceAfterDiscount the discounted one.
					pozycja.Amount = PobierzDecimal(ite.Totalpricenetwithdiscount.Text);
					pozycja.AmountWithTax = PobierzDecimal(ite.Totalpricegrosswithdiscount.Text);
					pozycja.Description = ite.Description;
					pozycja.Name = ite.Name;
					pozycja.Quantity = PobierzDecimal(ite.Quantity.Text);
					pozycja.SKU = ite.Productid.Text;
					pozycja.TaxCode = ite.Tax;
					pozycja.UnitOfMeasure = ite.Quantityunit;
					pozycja.UnitPrice = PobierzDecimal(ite.Pricenet.Text);
					pozycja.UnitPriceAfterDiscount = PobierzDecimal(ite.Pricenetwithdiscount.Text);

					doc.Items.Add(pozycja);
				}
				xmlDoc.Documents.Add(doc);
			}
			return xmlDoc;

		}

		/// <summary>
		/// Builds one PreDokument from the single Dokument element, taking the counterparty from
		/// Kontrahent and the lines from Pozycja.
		/// </summary>
		public static PreDokument Convert(XMLsLiber.Import xml)
		{
			if (xml == null || xml?.Dokument == null)
			{
				throw new Exception("Błędny plik XML");
			}

			var preDokument = new PreDokument();
			preDokument.NumerZewnetrzny = xml.Dokument.NrDok;
			// The .Value call requires a parsable document date. The source has no delivery date,
			// so the creation date is reused for it on the next line.
			preDokument.DataUtworzenia = Funkcje.PobierzDate(xml.Dokument.DataDok).Value;
			preDokument.DataDostawy = preDokument.DataUtworzenia;
			// Platnosc is dereferenced without a check. The due date is the creation date plus
			// Termin days, so a term of 14 gives a due date 14 days later and marks trade credit,
			// while a term of 0 gives equal dates and leaves RodzajPlatnosci unset.
			if (xml.Dokument.Platnosc.TerminField.HasValue)
			{
				preDokument.TerminPlatnosci = preDokument.DataUtworzenia.AddDays((double)xml.Dokument.Platnosc.TerminField.Value);
				var paymentDueDate = preDokument.TerminPlatnosci;
				if (preDokument.DataUtworzenia < paymentDueDate)
				{
					preDokument.RodzajPlatnosci = "Kredyt kupiecki";
				}
			}
			if (xml.Dokument.Platnosc.KwotaField.HasValue)
			{
				preDokument.WartoscPoRabacieBrutto = xml.Dokument.Platnosc.KwotaField.Value;
			}
			// The cleaned NIP serves as both NIP and Symbol. Without Kontrahent the client is
			// still attached, but all its fields are null.
			var preKlient = new PreKlient() { Nazwa = xml.Dokument.Kontrahent?.Nazwa, NIP = xml.Dokument.Kontrahent?.Nip?.Replace("-", "")?.Replace(" ", ""), Symbol = xml.Dokument.Kontrahent?.Nip?.Replace("-", "")?.Replace(" ", "") };
			preDokument.Klient = preKlient;
			foreach (var item in xml.Dokument.Pozycja)
			{
				var preTowar = new PreTowar();
				// The EAN fills both Symbol and KodKreskowy.
				preTowar.Symbol = item.Towar.Ean;
				preTowar.KodKreskowy = item.Towar.Ean;
				preTowar.Nazwa = item.Towar.Nazwa;
				preTowar.Opis = item.Towar.Nazwa;
				preTowar.JM = item.Towar.Jm;
				preTowar.PKWiU = item.Towar.Pkwiu;
				// The raw price text is registered with the SPNetto kind. The parsed
				// CenaSpNettoField below must also have a value.
				preTowar.DodajCeneTowaru(item.Towar.CenaSpNetto, ERodzajCenyTowaru.SPNetto);
				var pozycja = new PrePozycja();
				// VAT is copied only when the text is non-blank. The position takes the parsed
				// VatField, and the product keeps the text.
				if (!string.IsNullOrWhiteSpace(item.Vat))
				{
					preTowar.Vat = item.Vat;
					pozycja.Vat = item.VatField;
				}
				pozycja.Towar = preTowar;
				// These three .Value calls need the pre-discount price, the discounted price and
				// the quantity to be present. If one is missing, InvalidOperationException ends
				// the whole conversion.
				pozycja.CenaNettoPrzedRabatem = item.Towar.CenaSpNettoField.Value;
				pozycja.CenaNettoPoRabacie = item.CenaNettoField.Value;
				pozycja.Ilosc = item.IloscField.Value;

				preDokument.Produkty.Add(pozycja);
			}
			return preDokument;
		}

		/// <summary>
		/// Converts a document that has a NAGLOWEK header and POZYCJE lines, and computes the
		/// pre-discount price from a percentage discount.
		/// </summary>
		public static PreDokument Convert(XMLsDelha.DOKUMENT xml)
		{
			if (xml == null || xml?.NAGLOWEK == null || xml?.POZYCJE == null)
			{
				throw new Exception("Błędny plik XML");
			}

			// Tworzenie obiektu PreDokument
			var preDokument = new PreDokument();

			// Mapowanie pól nagłówka na pola PreDokument
			preDokument.NumerZewnetrzny = xml.NAGLOWEK.NR_DOKUMENTU;
			// The document date is required through .Value. The header net total is optional.
			preDokument.DataUtworzenia = xml.NAGLOWEK.DATA_DOKUMENTUField.Value;
			if (xml.NAGLOWEK.WART_NETField != null)
			{
				preDokument.WartoscPoRabacieNetto = xml.NAGLOWEK.WART_NETField.Value;
			}
			// The payment type is set to credit without any date comparison, and no due date is
			// assigned.
			preDokument.RodzajPlatnosci = "Kredyt kupiecki";

			// Mapowanie klienta
			var preKlient = new PreKlient
			{
				Nazwa = xml.NAGLOWEK?.KOD_DOSTAWCY,
				NIP = xml.NAGLOWEK?.NIP_DOSTAWCY,
				Symbol = xml.NAGLOWEK?.NIP_DOSTAWCY
			};
			// KOD_DOSTAWCY becomes the client name, and NIP_DOSTAWCY is used as both NIP and
			// Symbol without removing separators.
			preDokument.Klient = preKlient;

			// Mapowanie pozycji
			foreach (var item in xml.POZYCJE.POZYCJA)
			{
				// Mapowanie towaru
				var preTowar = new PreTowar();
				preTowar.Symbol = item.KOD_KRESKOWY;
				preTowar.Nazwa = item.NAZWA;
				// The net price is passed as the string form of its value, registered with the
				// Netto kind.
				preTowar.DodajCeneTowaru(item.CENA_NET.ToString(), ERodzajCenyTowaru.Netto);
				preTowar.Vat = item.PROC_VAT;
				preTowar.KodKreskowy = item.KOD_KRESKOWY;
				preTowar.PKWiU = item.PKWiU;

				// Mapowanie pozycji
				var pozycja = new PrePozycja();
				pozycja.Towar = preTowar;

				// The discounted net price is copied only when present.
				if (item.CENA_NETTField != null)
				{
					pozycja.CenaNettoPoRabacie = item.CENA_NETTField.Value;
				}

				pozycja.Vat = item.PROC_VATField;
				// A discount above 1 is treated as a percentage and scaled, so 25 becomes 0.25,
				// while a value such as 0.25 is taken as a fraction. The pre-discount price is
				// then the discounted price divided by one minus the rate: 75 / (1 - 0.25) = 100.
				// A rate of exactly 1 matches neither branch, so CenaNettoPrzedRabatem stays
				// unset. This step needs CENA_NETT to be present.
				if (item.PROC_RABATField != null)
				{
					if (item.PROC_RABATField > 0)
					{
						if (item.PROC_RABATField.Value > 1)
						{
							// The scaled rate is written back into the source item, so the
							// deserialized object holds the fraction after conversion.
							item.PROC_RABATField = item.PROC_RABATField.Value / 100;
						}
						if (item.PROC_RABATField.Value < 1)
						{
							pozycja.CenaNettoPrzedRabatem = item.CENA_NETTField.Value / (1 - item.PROC_RABATField.Value);
						}
					}
				}
				try
				{
					// A parse failure is rethrown as a plain Exception that keeps only the inner
					// message, not the original type or stack trace.
					pozycja.Ilosc = PobierzDecimal(item.ILOSC);
				}
				catch (Exception e)
				{
					throw new Exception($"Błąd podczas pobierania ilości: {e.Message}");
				}


				// Dodawanie pozycji do dokumentu
				preDokument.Produkty.Add(pozycja);
			}

			return preDokument;
		}

		/// <summary>
		/// Turns a product catalogue into lines without header data, using each product's
		/// availability count as the quantity.
		/// </summary>
		public static PreDokument Convert(XMLsCeneo.List xml)
		{
			if (xml == null)
			{
				throw new Exception("Błędny plik XML");
			}

			// Tworzenie obiektu PreDokument
			var preDokument = new PreDokument();

			// Mapowanie pozycji
			foreach (var item in xml.Product)
			{
				var preTowar = new PreTowar();
				preTowar.Symbol = item.IndexCatalogue;
				preTowar.Nazwa = item.Name;
				preTowar.Opis = item.Description;
				// Only the first unit is read. "sztuka" in any letter case becomes "szt.", and
				// other units pass through unchanged.
				string unit = item.Units.Unit.FirstOrDefault()?.Text;
				if (unit?.ToLower() == "sztuka")
				{
					unit = "szt.";
				}
				preTowar.JM = unit;
				if (item.BasePriceNet != null)
				{

					preTowar.DodajCeneTowaru(item.BasePriceNet, ERodzajCenyTowaru.Netto);
				}

				var pozycja = new PrePozycja();
				// VatCode wins over VatRate for the product's text VAT, but in both branches the
				// position's numeric VAT comes from VatRateField.
				if (!string.IsNullOrWhiteSpace(item.VatCode))
				{
					preTowar.Vat = item.VatCode;
					pozycja.Vat = item.VatRateField;
				}
				else if (!string.IsNullOrWhiteSpace(item.VatRate))
				{
					preTowar.Vat = item.VatRate;
					pozycja.Vat = item.VatRateField;
				}


				// The barcode attribute is matched by the exact, case-sensitive name "Kod EAN". A
				// blank value leaves KodKreskowy unset.
				var kod = item.Attributes.Attribute.FirstOrDefault(x => x.Name == "Kod EAN");
				if (kod != null && !String.IsNullOrWhiteSpace(kod.Value))
				{
					preTowar.KodKreskowy = kod.Value;
				}
				pozycja.Towar = preTowar;
				// The .Value call makes the availability count mandatory for every product.
				pozycja.Ilosc = item.AvailabilityCountField.Value;

				// Dodawanie pozycji do dokumentu
				preDokument.Produkty.Add(pozycja);
			}

			return preDokument;
		}

		/// <summary>
		/// Converts an offer feed, with codes taken from the offer attributes and the price
		/// recorded as gross.
		/// </summary>
		public static PreDokument Convert(XMLsCeneoOffers.Offers xml)
		{
			if (xml == null)
			{
				throw new Exception("Błędny plik XML");
			}

			// Tworzenie obiektu PreDokument
			var preDokument = new PreDokument();

			// Mapowanie pozycji
			foreach (var item in xml.O)
			{
				var preTowar = new PreTowar();
				// The product code attribute is matched case-insensitively through ToLower, while
				// the EAN attribute below must be named exactly "EAN".
				var kodProduktu = item.Attrs.A.Where(x => x.Name.ToLower() == "kod").FirstOrDefault();
				preTowar.Symbol = kodProduktu?.Text;
				preTowar.Nazwa = item.Name;
				preTowar.Opis = item.Desc;
				// A price is registered, with the Brutto kind, only when PriceField parsed to a
				// value.
				if (item.PriceField != null)
				{
					preTowar.DodajCeneTowaru(item.Price, ERodzajCenyTowaru.Brutto);
				}

				var pozycja = new PrePozycja();

				var kod = item.Attrs.A.Where(x => x.Name == "EAN").FirstOrDefault()?.Text;
				if (!String.IsNullOrWhiteSpace(kod))
				{
					preTowar.KodKreskowy = kod;
				}
				pozycja.Towar = preTowar;
				// Stock is required through .Value.
				pozycja.Ilosc = item.StockField.Value;

				// Dodawanie pozycji do dokumentu
				preDokument.Produkty.Add(pozycja);
			}

			return preDokument;
		}

		/// <summary>
		/// Converts a product list. ID becomes the symbol, and the stock becomes the quantity.
		/// </summary>
		public static PreDokument Convert(XMLsMarkoBaby.PRODUCTS xml)
		{
			if (xml == null)
			{
				throw new Exception("Błędny plik XML");
			}

			// Tworzenie obiektu PreDokument
			var preDokument = new PreDokument();

			// Mapowanie pozycji
			foreach (var item in xml.PRODUCT)
			{
				var preTowar = new PreTowar();
				preTowar.Symbol = item.ID;
				preTowar.Nazwa = item.NAME;
				preTowar.Opis = item.DESCRIPTION;
				if (item.PRICE != null)
				{
					preTowar.DodajCeneTowaru(item.PRICE, ERodzajCenyTowaru.Netto);
				}

				var pozycja = new PrePozycja();
				if (!string.IsNullOrWhiteSpace(item.VAT))
				{
					preTowar.Vat = item.VAT;
					pozycja.Vat = item.VATField;
				}

				// The EAN is copied even when blank, while PKWIU is copied only when non-blank.
				preTowar.KodKreskowy = item.EAN;
				if (!String.IsNullOrWhiteSpace(item.PKWIU))
				{
					preTowar.PKWiU = item.PKWIU;
				}

				pozycja.Towar = preTowar;
				// STOCKField is assigned without .Value, unlike the stock fields of the other
				// catalogue overloads.
				pozycja.Ilosc = item.STOCKField;

				// Dodawanie pozycji do dokumentu
				preDokument.Produkty.Add(pozycja);
			}

			return preDokument;
		}

		/// <summary>
		/// Converts an invoice with a Header and Line elements, taking the client from InvoiceFrom.
		/// </summary>
		public static PreDokument Convert(OasisInvoice.OasisInvoice xml)
		{
			if (xml == null || xml?.Header == null)
			{
				throw new Exception("Błędny plik XML");
			}

			var preDokument = new PreDokument();
			preDokument.NumerZewnetrzny = xml.Header.InvoiceNumber;
			// Only the issue date is required through .Value. A null due date makes the lifted
			// comparison below false, so no credit type is set.
			preDokument.TerminPlatnosci = PobierzDateStamp(xml.Header.PaymentDueDate);
			preDokument.DataUtworzenia = PobierzDateStamp(xml.Header.DateOfIssue).Value;
			preDokument.DataDostawy = PobierzDateStamp(xml.Header.DateOfDespatch);
			if (xml.Header.InvoiceGrossAmountField != null)
			{
				preDokument.WartoscPoRabacieBrutto = xml.Header.InvoiceGrossAmountField.Value;
			}
			if (preDokument.DataUtworzenia < preDokument.TerminPlatnosci)
			{
				preDokument.RodzajPlatnosci = "Kredyt kupiecki";
			}
			string baseCurrency = xml.Header.CurrencyCode;
			// Currency is stored only when it differs from PLN in any letter case. Blank or PLN
			// leaves Waluta at its default.
			if (!string.IsNullOrWhiteSpace(baseCurrency) && baseCurrency.ToUpper() != "PLN")
			{
				preDokument.Waluta = baseCurrency;
			}
			// Replace removes every "PL" in the VAT number, not only a leading prefix, so
			// "PL1234567890" becomes "1234567890".
			var preKlient = new PreKlient
			{
				Nazwa = xml.InvoiceFrom?.LegalEntityName,
				NIP = xml.InvoiceFrom?.VatRegistrationNumber?.Replace("PL", ""),
				Symbol = xml.InvoiceFrom?.VatRegistrationNumber?.Replace("PL", ""),
				AdresGlowny = new PreAdres()
				{
					Nazwa = xml.InvoiceFrom?.LegalEntityName
				}
			};
			preDokument.Klient = preKlient;
			// The unit price, invoice price and quantity sent are each required through .Value.
			// UnitPrice is the pre-discount net price and InvoicePrice the discounted one.
			foreach (var item in xml.Line)
			{
				var preTowar = new PreTowar();
				preTowar.Symbol = item.PartNumberOrdered;
				preTowar.KodCN = item.CommodityCode;
				preTowar.Nazwa = item.PartDescription;
				preTowar.Opis = item.PartDescription;
				preTowar.DodajCeneTowaru(item.UnitPrice, ERodzajCenyTowaru.SPNetto);
				var pozycja = new PrePozycja();
				if (item.VATRateField != null)
				{
					// The text VAT is the numeric rate formatted with the current culture, so 23
					// becomes "23".
					preTowar.Vat = item.VATRateField.ToString();
					pozycja.Vat = item.VATRateField;
				}
				pozycja.Towar = preTowar;
				pozycja.CenaNettoPrzedRabatem = item.UnitPriceField.Value;
				pozycja.CenaNettoPoRabacie = item.InvoicePriceField.Value;
				pozycja.Ilosc = item.QuantitySentField.Value;

				preDokument.Produkty.Add(pozycja);
			}
			return preDokument;
		}

		/// <summary>
		/// Converts a purchase order. Only OrderHeader is checked, while OrderParties and
		/// OrderLines are dereferenced directly.
		/// </summary>
		public static PreDokument Convert(XMLsCarrefour.DocumentOrder xml)
		{
			if (xml == null || xml?.OrderHeader == null)
			{
				throw new Exception("Błędny plik XML");
			}

			var preDokument = new PreDokument();
			preDokument.NumerZewnetrzny = xml.OrderHeader.OrderNumber;
			preDokument.DataUtworzenia = xml.OrderHeader.OrderDateField;
			preDokument.DataDostawy = xml.OrderHeader.ExpectedDeliveryDateField;
			if (xml.OrderSummary != null)
			{
				// The net total is taken only when an OrderSummary element exists.
				preDokument.WartoscPoRabacieNetto = xml.OrderSummary.TotalNetAmountField;
			}
			var preKlient = new PreKlient
			{
				Nazwa = xml.OrderParties.Buyer?.Name,
			};
			preDokument.Klient = preKlient;
			// A delivery address holding just a name is attached only when the delivery point name
			// is non-blank.
			if (!String.IsNullOrWhiteSpace(xml.OrderParties.DeliveryPoint?.Name))
			{
				preDokument.AdresDostawy = new PreAdres() { Nazwa = xml.OrderParties.DeliveryPoint?.Name };
			}
			foreach (var item in xml.OrderLines.Line)
			{
				var preTowar = new PreTowar();
				// The supplier item code fills Symbol and the buyer item code fills
				// SymbolDostawcy. Blank codes leave them unset.
				if (!string.IsNullOrWhiteSpace(item.LineItem.SupplierItemCode))
				{
					preTowar.Symbol = item.LineItem.SupplierItemCode;
				}
				if (!string.IsNullOrWhiteSpace(item.LineItem.BuyerItemCode))
				{
					preTowar.SymbolDostawcy = item.LineItem.BuyerItemCode;
				}
				if (!string.IsNullOrWhiteSpace(item.LineItem.EAN))
				{
					preTowar.KodKreskowy = item.LineItem.EAN;
				}
				preTowar.Nazwa = item.LineItem.ItemDescription;
				preTowar.Opis = item.LineItem.ItemDescription;
				preTowar.JM = item.LineItem.UnitOfMeasure;
				preTowar.DodajCeneTowaru(item.LineItem.OrderedUnitNetPrice, ERodzajCenyTowaru.SPNetto);

				// The ordered unit net price fills both the before-discount and after-discount
				// prices, so no discount is recorded.
				preDokument.Produkty.Add(new PrePozycja()
				{
					Towar = preTowar,
					CenaNettoPrzedRabatem = item.LineItem.OrderedUnitNetPriceField,
					CenaNettoPoRabacie = item.LineItem.OrderedUnitNetPriceField,
					Ilosc = item.LineItem.OrderedQuantityField,
				});
			}
			return preDokument;
		}

		/// <summary>
		/// Converts a sales receipt in NEW_TA, using the head office as the client and matching VAT
		/// rates by print code.
		/// </summary>
		public static PreDokument Convert(Makro.TAS xml)
		{
			if (xml == null || xml?.NEW_TA == null)
			{
				throw new Exception("Błędny plik XML");
			}

			var preDokument = new PreDokument();
			preDokument.NumerZewnetrzny = xml.NEW_TA.INVOICE_ID.SzInvoiceID;
			// The payment description from MEDIA is the initial payment type and may be replaced
			// below.
			preDokument.RodzajPlatnosci = xml.NEW_TA.MEDIA?.PAYMENT?.SzPayDesc;
			preDokument.DataUtworzenia = PobierzDateStamp(xml.NEW_TA.HEADER.SzDate).Value;
			if (xml.NEW_TA.TOTAL != null)
			{
				preDokument.WartoscPoRabacieBrutto = xml.NEW_TA.TOTAL.DTotalSaleField;
			}
			// TerminPlatnosci is not assigned in this method, so the result depends on the value a
			// new PreDokument starts with. When that value is null, the lifted comparison is false
			// and SzPayDesc stays.
			if (preDokument.DataUtworzenia < preDokument.TerminPlatnosci)
			{
				preDokument.RodzajPlatnosci = "Kredyt kupiecki";
			}
			// The head office tax number is used unmodified as both NIP and Symbol.
			var preKlient = new PreKlient
			{
				Nazwa = xml.NEW_TA.EXT_STORE?.HEADOFFICE?.SzHeadOfficePartyAddressDescription,
				NIP = xml.NEW_TA.EXT_STORE?.HEADOFFICE?.SzHeadOfficeCompanyTaxNmbr,
				Symbol = xml.NEW_TA.EXT_STORE?.HEADOFFICE?.SzHeadOfficeCompanyTaxNmbr,
				AdresGlowny = new PreAdres()
				{
					Nazwa = xml.NEW_TA.EXT_STORE?.HEADOFFICE?.SzHeadOfficePartyAddressDescription,
					Kod = xml.NEW_TA.EXT_STORE?.HEADOFFICE?.SzHeadOfficePartyAddressPostalLocationZipCode,
					Miasto = xml.NEW_TA.EXT_STORE?.HEADOFFICE?.SzHeadOfficePartyAddressCityName,
					Ulica = xml.NEW_TA.EXT_STORE?.HEADOFFICE?.SzHeadOfficePartyAddressStreetName,
				}
			};
			preDokument.Klient = preKlient;
			foreach (var item in xml.NEW_TA.ART_SALE)
			{
				var preTowar = new PreTowar();
				if (!string.IsNullOrWhiteSpace(item.ARTICLE?.SzItemID))
				{
					preTowar.Symbol = item.ARTICLE?.SzItemID;
				}
				preTowar.Nazwa = item.ARTICLE?.SzDescription;
				preTowar.Opis = item.ARTICLE?.SzDescription;
				preTowar.DodajCeneTowaru(item.DFinalMUPrice, ERodzajCenyTowaru.SPNetto);
				// Each article searches the VAT list for the first entry with the same print code.
				// With no match, both the product VAT and VatSymbol stay unset.
				var vat = xml.NEW_TA.VAT.Where(x => x.SzVatPrintCode == item.ARTICLE?.SzVatPrintCode).FirstOrDefault();
				if (vat != null)
				{
					preTowar.Vat = vat.DVatValue;
				}
				preTowar.KodKreskowy = item.EanSingle;
				preTowar.KodCN = item.CnCode;
				// SzDesc1 is mapped to PKWiU.
				preTowar.PKWiU = item.ARTICLE?.SzDesc1;
				var pozycja = new PrePozycja();
				pozycja.Towar = preTowar;
				// The final price fills both the before-discount and after-discount prices.
				pozycja.CenaNettoPrzedRabatem = item.DFinalMUPriceField;
				pozycja.CenaNettoPoRabacie = item.DFinalMUPriceField;
				pozycja.Ilosc = item.DQuantityEntryField;
				if (vat != null)
				{
					pozycja.VatSymbol = vat.DVatValue;
				}

				preDokument.Produkty.Add(pozycja);
			}
			return preDokument;
		}

		/// <summary>
		/// Returns one PreDokument per Invoice. The Seller becomes the client, and shipping data
		/// becomes an optional delivery address.
		/// </summary>
		public static List<PreDokument> Convert(ABInvoices xml)
		{
			if (xml == null || xml?.Invoices == null)
			{
				throw new Exception("Błędny plik XML");
			}
			List<PreDokument> docs = new List<PreDokument>();

			for (int i = 0; i < xml.Invoices.Invoice.Count; i++)
			{
				var invoiceItem = xml.Invoices.Invoice[i];
				var preDokument = new PreDokument();
				preDokument.NumerZewnetrzny = invoiceItem.Nbr;
				// Both the issue date and the payment date are required through .Value. Trade
				// credit is set when issue is strictly earlier than payment.
				preDokument.DataUtworzenia = Funkcje.PobierzDate(invoiceItem.Inv_date).Value;
				preDokument.TerminPlatnosci = Funkcje.PobierzDate(invoiceItem.Pay_date).Value;
				if (preDokument.DataUtworzenia < preDokument.TerminPlatnosci)
				{
					preDokument.RodzajPlatnosci = "Kredyt kupiecki";
				}
				string baseCurrency = invoiceItem.Currency;
				if (!string.IsNullOrWhiteSpace(baseCurrency) && baseCurrency.ToUpper() != "PLN")
				{
					preDokument.Waluta = baseCurrency;
				}
				// Seller is dereferenced without a check. "PL" and hyphens are stripped from the
				// VAT code, so "PL-123" becomes "123".
				var preKlient = new PreKlient
				{
					Nazwa = invoiceItem.Seller.Name,
					NIP = invoiceItem.Seller.Vat_code?.Replace("PL", "").Replace("-", ""),
					Symbol = invoiceItem.Seller.Vat_code?.Replace("PL", "").Replace("-", ""),
					AdresGlowny = new PreAdres()
					{
						Nazwa = invoiceItem.Seller.Name,
						Kod = invoiceItem.Seller.Zip,
						Miasto = invoiceItem.Seller.City,
						Ulica = invoiceItem.Seller.Addr_line1,
						Panstwo = invoiceItem.Seller.Country
					}
				};
				preDokument.Klient = preKlient;
				if (invoiceItem.Shipping_address != null)
				{
					// The delivery address is created only when the shipping name is non-blank,
					// even if other shipping fields are filled.
					if (!string.IsNullOrWhiteSpace(invoiceItem.Shipping_address?.Name))
					{
						preDokument.AdresDostawy = new PreAdres()
						{
							Nazwa = invoiceItem.Shipping_address?.Name,
							Kod = invoiceItem.Shipping_address?.Zip,
							Miasto = invoiceItem.Shipping_address?.City,
							Ulica = invoiceItem.Shipping_address?.Addr_line1,
							Panstwo = invoiceItem.Shipping_address?.Country
						};
					}
				}
				foreach (var item in invoiceItem.Contents.Line)
				{
					var preTowar = new PreTowar();
					preTowar.Symbol = item.Vendor_pn;
					preTowar.Nazwa = item.Product_name;
					preTowar.Opis = item.Product_name;
					preTowar.DodajCeneTowaru(item.Price_netto, ERodzajCenyTowaru.SPNetto);
					var pozycja = new PrePozycja();
					if (!string.IsNullOrWhiteSpace(item.Vat))
					{
						preTowar.Vat = item.Vat;
						// A VAT text that PobierzDecimal rejects is swallowed, which leaves the
						// position's numeric VAT unset while the product keeps the text.
						try
						{
							pozycja.Vat = PobierzDecimal(item.Vat);
						}
						catch (Exception)
						{

						}
					}
					pozycja.Towar = preTowar;
					// The price and quantity parses are not caught, so a bad value here aborts the
					// whole list. The net price is reused as the discounted price.
					pozycja.CenaNettoPrzedRabatem = PobierzDecimal(item.Price_netto);
					pozycja.CenaNettoPoRabacie = pozycja.CenaNettoPrzedRabatem;
					pozycja.Ilosc = PobierzDecimal(item.Qty);
					// Line totals are parsed only when present. Empty strings leave the totals
					// unset.
					if (!string.IsNullOrWhiteSpace(item.Price_netto_total))
					{
						pozycja.WartoscCalejPozycjiNettoZRabatem = PobierzDecimal(item.Price_netto_total);
					}
					if (!string.IsNullOrWhiteSpace(item.Price_brutto_total))
					{
						pozycja.WartoscCalejPozycjiBruttoZRabatem = PobierzDecimal(item.Price_brutto_total);
					}
					preDokument.Produkty.Add(pozycja);
				}
				// The document totals are assigned after the lines and only when their text is
				// non-blank.
				if (!String.IsNullOrWhiteSpace(invoiceItem.Total_netto))
				{
					preDokument.WartoscPoRabacieNetto = PobierzDecimal(invoiceItem.Total_netto);
				}
				if (!String.IsNullOrWhiteSpace(invoiceItem.Total_brutto))
				{
					preDokument.WartoscPoRabacieBrutto = PobierzDecimal(invoiceItem.Total_brutto);
				}
				docs.Add(preDokument);
			}
			return docs;
		}
	}
}
