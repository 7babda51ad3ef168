/*
 * Turns already-deserialized supplier XML models into the program's internal documents. The
 * Diamond invoice and the Oracle invoice report become PreDokument objects; the other formats
 * become an erpLinker_EDI_XML.ErpLinkerDocuments container. The compiler picks the Convert
 * overload from the argument's type. Most overloads check one top-level node and throw a plain
 * Exception if it is missing. They then copy header dates, parties and lines field by field,
 * parsing strings with PobierzDecimal, PobierzDate or PobierzDateStamp. Several overloads set the
 * payment type to "Kredyt kupiecki" when the due date is later than the creation or delivery date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using zenrilor.PreEncjeERP;

namespace zensatia.XMLs
{
	public static partial class PreDokumentConverter
	{

		/// <summary>
		/// Only the root and Naglowek are checked. Fa, Fa.Platnosc.TerminyPlatnosci, Podmiot1 and
		/// Fa.FaWiersze are dereferenced directly, so a file missing any of them fails with a
		/// NullReferenceException instead of the "Błędny plik XML" message.
		/// </summary>
		public static PreDokument Convert(Diamond.Faktura xml)
		{
			if (xml == null || xml?.Naglowek == null)
			{
				throw new Exception("Błędny plik XML");
			}
			PreDokument res = new PreDokument();
			res.NumerZewnetrzny = xml.Fa.P_2; // nazwa dokumentu
			// The due date keeps the parsed result as it is. The creation date takes .Value, so a
			// missing or unparseable DataWytworzeniaFa throws here.
			res.TerminPlatnosci = Funkcje.PobierzDate(xml.Fa.Platnosc.TerminyPlatnosci.TerminPlatnosci); // termin platnosci
			res.DataUtworzenia = Funkcje.PobierzDate(xml.Naglowek.DataWytworzeniaFa).Value; // data wystawienia dokumentu
			// The gross total after discount is set only when P_15 has text; otherwise the
			// property keeps its default.
			if(!String.IsNullOrWhiteSpace(xml?.Fa.P_15))
			{
				res.WartoscPoRabacieBrutto = PobierzDecimal(xml.Fa.P_15);
			}
			// A due date later than the creation date marks the document as trade credit. For
			// example, a due date 14 days after creation sets "Kredyt kupiecki", while equal dates
			// leave RodzajPlatnosci unset.
			if (res.DataUtworzenia < res.TerminPlatnosci) { res.RodzajPlatnosci = "Kredyt kupiecki"; }
			// dane klienta
			res.Klient = new PreKlient()
			{
				Nazwa = xml.Podmiot1.DaneIdentyfikacyjne?.PelnaNazwa,
				NIP = xml.Podmiot1.DaneIdentyfikacyjne?.NIP,
				Symbol = xml.Podmiot1.DaneIdentyfikacyjne?.NIP,
				AdresGlowny = new PreAdres()
				{
					Nazwa = xml.Podmiot1.DaneIdentyfikacyjne?.PelnaNazwa,
					Kod = xml.Podmiot1?.Adres?.AdresPol?.KodPocztowy,
					Miasto = xml.Podmiot1?.Adres?.AdresPol?.Miejscowosc,
					Ulica = (xml.Podmiot1?.Adres?.AdresPol?.Ulica + " " + xml.Podmiot1?.Adres?.AdresPol?.NrDomu)?.Trim(),
				},
			};

			// towar / cena
			foreach (Diamond.FaWiersz pozycja in xml.Fa.FaWiersze.FaWiersz)
			{
				// Each FaWiersz line produces one PreTowar, wrapped in one PrePozycja, in file
				// order.
				PreTowar towar = new PreTowar();
				// Symbol is filled only from non-blank DodatkoweInfo, so a line without it leaves
				// the product symbol at its default.
				if (!String.IsNullOrWhiteSpace(pozycja.DodatkoweInfo)) { towar.Symbol = pozycja.DodatkoweInfo; }
				towar.Nazwa = pozycja.P_7;
				towar.Opis = pozycja.P_7;
				towar.JM = pozycja.P_8A?.Trim();
				// The product receives the raw P_9A string as its net price, while the position
				// below stores the parsed decimal.
				towar.DodajCeneTowaru(pozycja.P_9A, ERodzajCenyTowaru.Netto);
				// The product keeps the VAT rate as the original P_12 text; the position gets the
				// parsed number further down.
				towar.Vat = pozycja.P_12;
				PrePozycja pozycjaPrzetworzona = new PrePozycja();
				pozycjaPrzetworzona.Towar = towar;
				if (!String.IsNullOrWhiteSpace(pozycja.P_9A))
				{
					// The pre-discount and post-discount net prices both come from P_9A, so a
					// converted line never shows a discount.
					pozycjaPrzetworzona.CenaNettoPrzedRabatem = PobierzDecimal(pozycja.P_9A); // Cena netto przed rabatem
				}
				if (!String.IsNullOrWhiteSpace(pozycja.P_9A)) pozycjaPrzetworzona.CenaNettoPoRabacie = PobierzDecimal(pozycja.P_9A); // Cena netto (po uwzględnieniu rabatu)
				if (!String.IsNullOrWhiteSpace(pozycja.P_8B)) { pozycjaPrzetworzona.Ilosc = PobierzDecimal(pozycja.P_8B); } // Ilość
				if (!String.IsNullOrWhiteSpace(pozycja.P_12)) { pozycjaPrzetworzona.Vat = PobierzDecimal(pozycja.P_12); } // vat
				// P_11 is the whole line's net value. It is stored as given rather than computed
				// from quantity times price.
				if (!String.IsNullOrWhiteSpace(pozycja.P_11)) { pozycjaPrzetworzona.WartoscCalejPozycjiNettoZRabatem = PobierzDecimal(pozycja.P_11); } // Wartość całej pozycji (netto)
				res.Produkty.Add(pozycjaPrzetworzona);
			}
			return res;
		}


		/// <summary>
		/// Only OrderLines is checked. OrderHeader, OrderParties.Buyer and OrderParties.Seller are
		/// dereferenced without null checks.
		/// </summary>
		public static erpLinker_EDI_XML.ErpLinkerDocuments Convert(XMLs.DocumentOrder2.DocumentOrder xml)
		{
			if (xml == null || xml?.OrderLines == null)
			{
				throw new Exception("Błędny plik XML");
			}
			erpLinker_EDI_XML.ErpLinkerDocuments res = new erpLinker_EDI_XML.ErpLinkerDocuments();
			res.Documents = new List<erpLinker_EDI_XML.EDocument>();
			erpLinker_EDI_XML.EDocument doc = new erpLinker_EDI_XML.EDocument();
			doc.NumberExternal = xml.OrderHeader.OrderNumber;
			doc.CreationDate = xml.OrderHeader.OrderDate;
			doc.DeliveryDate = xml.OrderHeader.ExpectedDeliveryDate;
			doc.Buyer = new erpLinker_EDI_XML.AddressData()
			{
				City = xml.OrderParties.Buyer.CityName,
				CompanyName = xml.OrderParties.Buyer.Name,
				Country = xml.OrderParties.Buyer.Country,
				PostCode = xml.OrderParties.Buyer.PostalCode,
				Street = xml.OrderParties.Buyer.StreetAndNumber,
				TaxID = xml.OrderParties.Buyer.TaxID?.Replace("-","")?.Replace(" ", ""),
			};
			doc.Seller = new erpLinker_EDI_XML.AddressData()
			{
				CompanyName = xml.OrderParties.Seller.Name,
				TaxID = xml.OrderParties.Seller.ILN?.Replace("-", "")?.Replace(" ", ""),
			};
			doc.Items = new List<erpLinker_EDI_XML.DocumentItem>();
			foreach (XMLs.DocumentOrder2.Line Pozycja in xml.OrderLines.Line)
			{
				erpLinker_EDI_XML.DocumentItem item = new erpLinker_EDI_XML.DocumentItem()
				{
					Description = Pozycja.LineItem.ItemDescription,
					Name = Pozycja.LineItem.ItemDescription,
					Quantity = Funkcje.PobierzDecimal(Pozycja.LineItem.OrderedQuantity).Value,
					SKU = Pozycja.LineItem.SupplierItemCode,
					EAN = Pozycja.LineItem.EAN,
					UnitOfMeasure = Pozycja.LineItem.UnitOfMeasure?.Replace("PCE","szt.")?.Replace("pce", "szt."),
				};
				doc.Items.Add(item);
			}
			res.Documents.Add(doc);
			return res;
		}

		/// <summary>
		/// Only OrderHeader is checked. The buyer chain uses null-conditional access, so missing
		/// party data gives null fields, but OrderItem is iterated directly. This overload sets
		/// neither a seller nor a delivery date.
		/// </summary>
		public static erpLinker_EDI_XML.ErpLinkerDocuments Convert(XMLs.DocumentOrder3.Order xml)
		{
			if (xml == null || xml?.OrderHeader == null)
			{
				throw new Exception("Błędny plik XML");
			}
			erpLinker_EDI_XML.ErpLinkerDocuments res = new erpLinker_EDI_XML.ErpLinkerDocuments();
			res.Documents = new List<erpLinker_EDI_XML.EDocument>();
			erpLinker_EDI_XML.EDocument doc = new erpLinker_EDI_XML.EDocument();
			doc.NumberExternal = xml.OrderHeader.OrderID;
			doc.CreationDate = xml.OrderHeader.OrderDate;
			doc.Buyer = new erpLinker_EDI_XML.AddressData()
			{
				City = xml.OrderHeader?.TradingPartners?.OrderingParty?.Address?.City,
				CompanyName = xml.OrderHeader?.TradingPartners?.OrderingParty?.Address?.CompanyName1,
				Country = xml.OrderHeader?.TradingPartners?.OrderingParty?.Address?.Country,
				PostCode = xml.OrderHeader?.TradingPartners?.OrderingParty?.Address?.PostalCode,
				Street = xml.OrderHeader?.TradingPartners?.OrderingParty?.Address?.Street,
			};
			doc.Items = new List<erpLinker_EDI_XML.DocumentItem>();
			foreach (XMLs.DocumentOrder3.OrderItem Pozycja in xml.OrderItem)
			{
				erpLinker_EDI_XML.DocumentItem item = new erpLinker_EDI_XML.DocumentItem()
				{
					SKU = Pozycja.Product?.Identifier?.ProductID,
					Description = Pozycja.Product?.Description,
					Name = Pozycja.Product?.Description,
					Quantity = Funkcje.PobierzDecimal(Pozycja.Quantity.Value).Value,
					UnitOfMeasure = Pozycja?.Quantity?.UoM,
					UnitPrice = Funkcje.PobierzDecimal(Pozycja?.Price?.Value).Value,
				};
				doc.Items.Add(item);
			}
			res.Documents.Add(doc);
			return res;
		}

		/// <summary>
		/// Maps a ZalraVia delivery note (WZ) using the invoice number and date it references.
		/// </summary>
		public static erpLinker_EDI_XML.ErpLinkerDocuments Convert(XMLs.ZalraVia.DOKUMENT_WZ xml)
		{
			// Only NAGLOWEK is checked. NAGLOWEK.DOKUMENT is read directly on the date line, and
			// USER, KONTRAHENT and TRESC are dereferenced without checks.
			if (xml == null || xml?.NAGLOWEK == null)
			{
				throw new Exception("Błędny plik XML");
			}
			erpLinker_EDI_XML.ErpLinkerDocuments res = new erpLinker_EDI_XML.ErpLinkerDocuments();
			res.Documents = new List<erpLinker_EDI_XML.EDocument>();
			erpLinker_EDI_XML.EDocument doc = new erpLinker_EDI_XML.EDocument();
			doc.NumberExternal = xml.NAGLOWEK.DOKUMENT?.NR_FAKT;
			// Each date goes through PobierzDateStamp and is stored as text. The comparison below
			// reads the *Field counterparts of these properties.
			doc.CreationDate = PobierzDateStamp(xml.NAGLOWEK.DOKUMENT.DATA_FAKT).ToString();
			doc.DeliveryDate = PobierzDateStamp(xml.NAGLOWEK.DOKUMENT?.WZKA?.ELEMENT_WYLICZENIOWY1?.DATA_WZ).ToString();
			doc.PaymentDueDate = PobierzDateStamp(xml.NAGLOWEK?.PLATNOSC?.ELEMENT_WYLICZENIOWY2?.TERMIN).ToString();
			// Unlike the Diamond mapping, this format compares the due date with the delivery
			// date, not the creation date.
			if (doc.DeliveryDateField < doc.PaymentDueDateField) { doc.PaymentTypeName = "Kredyt kupiecki"; }
			doc.Seller = new erpLinker_EDI_XML.AddressData()
			{
				CompanyName = xml.USER.NAZWA,
				TaxID = xml.USER.NIP?.Replace("-", "")?.Replace(" ", ""),
			};
			// The buyer comes from KONTRAHENT.ELEMENT_WYLICZENIOWY3, whose tax ID is normalised
			// the same way as the seller's.
			doc.Buyer = new erpLinker_EDI_XML.AddressData()
			{
				CompanyName = xml.KONTRAHENT.ELEMENT_WYLICZENIOWY3.Nazwa,
				TaxID = xml.KONTRAHENT.ELEMENT_WYLICZENIOWY3.Nip?.Replace("-", "")?.Replace(" ", ""),
			};
			doc.Items = new List<erpLinker_EDI_XML.DocumentItem>();
			foreach (XMLs.ZalraVia.ELEMENT_WYLICZENIOWY4 Pozycja in xml.TRESC.ELEMENT_WYLICZENIOWY4)
			{
				erpLinker_EDI_XML.DocumentItem item = new erpLinker_EDI_XML.DocumentItem()
				{
					SKU = Pozycja.SYMBOL,
					Name = Pozycja.NAZWA,
					EAN = Pozycja.KRESKI,
					Quantity = PobierzDecimal(Pozycja.ILOSC),
					TaxCode = Pozycja.ST_VAT,
					UnitOfMeasure = Pozycja.JM.Trim()?.Replace("PCE", "szt"),
					UnitPrice = PobierzDecimal(Pozycja.CENA_NET),
					UnitPriceAfterDiscount = PobierzDecimal(Pozycja.CENA_NET),
					PKWiU = Pozycja.PKWIU,
				};
				doc.Items.Add(item);
			}
			res.Documents.Add(doc);
			return res;
		}

		/// <summary>
		/// Produces one PreDokument per INVOICE element, in file order. Only the INVOICE list is
		/// checked; each invoice's HEADER and DETAILS must be present.
		/// </summary>
		public static List<PreDokument> Convert(XMLs.OracleReportInvoices.INVOICES xml)
		{
			if (xml == null || xml?.INVOICE == null)
			{
				throw new Exception("Błędny plik XML");
			}
			List<PreDokument> res = new List<PreDokument>();
			for (int i_invoice = 0; i_invoice < xml.INVOICE.Count; i_invoice++)
			{
				var invoice = xml.INVOICE[i_invoice];
				PreDokument preinvoice = new PreDokument();
				preinvoice.NumerZewnetrzny = invoice.HEADER.TRX_NUMBER;
				// The typed *Field properties of the header are used directly, so no string
				// parsing happens here.
				preinvoice.TerminPlatnosci = invoice.HEADER.TERM_DUE_DATEField;
				preinvoice.DataUtworzenia = invoice.HEADER.TRX_DATEField;
				preinvoice.DataUtworzenia = invoice.HEADER.TRX_DATEField;
				preinvoice.WartoscPoRabacieBrutto = invoice.HEADER.TOTAL_INVOICE_AMOUNTField;
				if (preinvoice.DataUtworzenia < preinvoice.TerminPlatnosci) { preinvoice.RodzajPlatnosci = "Kredyt kupiecki"; }
				var curr = invoice.HEADER.INVOICE_CURRENCY_CODE;
				// The currency is set only for a non-blank code other than PLN, compared
				// case-insensitively via ToUpper. For example, "eur" is stored as "eur", while
				// "pln" leaves Waluta at its default.
				if (!String.IsNullOrWhiteSpace(curr) && curr.ToUpper() != "PLN") { preinvoice.Waluta = curr; } // waluta

				preinvoice.Klient = new PreKlient()
				{
					Nazwa = invoice.HEADER?.ADDRESS.BILL_TO?.BILL_TO_CUSTOMER_NAME,
					NIP = invoice.HEADER?.ADDRESS.BILL_TO?.TAX_REFERENCE?.Replace("PL", ""),
					Symbol = invoice.HEADER?.ADDRESS.BILL_TO?.TAX_REFERENCE?.Replace("PL", ""),
					AdresGlowny = new PreAdres()
					{
						Nazwa = invoice.HEADER?.ADDRESS.BILL_TO?.BILL_TO_CUSTOMER_NAME,
						Kod = invoice.HEADER?.ADDRESS.BILL_TO?.BILL_TO_POSTAL_CODE,
						Miasto = invoice.HEADER?.ADDRESS.BILL_TO?.BILL_TO_CITY,
						Ulica = invoice.HEADER?.ADDRESS.BILL_TO?.BILL_TO_ADDRESS1,
						Panstwo = invoice.HEADER?.ADDRESS.BILL_TO?.BILL_TO_COUNTRY_NAME
					},
				};
				// The delivery address is filled only when SHIP_TO exists; otherwise AdresDostawy
				// keeps its default.
				if (invoice.HEADER?.ADDRESS?.SHIP_TO != null)
				{
					preinvoice.AdresDostawy = new PreAdres()
					{
						Nazwa = invoice.HEADER?.ADDRESS.SHIP_TO?.SHIP_TO_CUSTOMER_NAME,
						Kod = invoice.HEADER?.ADDRESS.SHIP_TO?.SHIP_TO_POSTAL_CODE,
						Miasto = invoice.HEADER?.ADDRESS.SHIP_TO?.SHIP_TO_CITY,
						Ulica = invoice.HEADER?.ADDRESS.SHIP_TO?.SHIP_TO_ADDRESS1,
						Panstwo = invoice.HEADER?.ADDRESS.SHIP_TO?.SHIP_TO_COUNTRY_NAME
					};
				}
				foreach(var product in invoice.DETAILS.INVOICE_LINES.INVOICE_LINE)
				{
					PreTowar preTowar = new PreTowar();
					preTowar.Symbol = product.ORDER_LINE?.ORDERED_ITEM; // symbol\kod towaru
					preTowar.Nazwa = product.DESCRIPTION; // nazwa towaru
					preTowar.Opis = product.ORDER_LINE?.ITEM_LONG_DESCRIPTION; //opis towaru
					preTowar.JM = product.UNIT_OF_MEASURE?.Trim(); // jednostka miary
					// The product gets the price as text, while the position takes the typed
					// UNIT_SELLING_PRICEField for both the pre- and post-discount prices.
					preTowar.DodajCeneTowaru(product.UNIT_SELLING_PRICE, ERodzajCenyTowaru.Netto);
					var pozycjaPrzetworzona = new PrePozycja();
					// VAT is copied only when the rate text is non-blank. The product keeps the
					// text and the position keeps the typed TAX_RATEField.
					if (!String.IsNullOrWhiteSpace(product.TAX_LINE?.TAX_RATE))
					{
						preTowar.Vat = product.TAX_LINE?.TAX_RATE; // vat
						pozycjaPrzetworzona.Vat = product.TAX_LINE?.TAX_RATEField;
					}
					pozycjaPrzetworzona.Towar = preTowar;
					pozycjaPrzetworzona.CenaNettoPrzedRabatem = product.UNIT_SELLING_PRICEField; // Cena netto przed rabatem
					pozycjaPrzetworzona.CenaNettoPoRabacie = product.UNIT_SELLING_PRICEField; // Cena netto (po uwzględnieniu rabatu)
					pozycjaPrzetworzona.Ilosc = product.QUANTITY_INVOICEDField; // Ilość
					pozycjaPrzetworzona.WartoscCalejPozycjiNettoZRabatem = product.EXTENDED_AMOUNTField; // Wartość całej pozycji (netto)
					preinvoice.Produkty.Add(pozycjaPrzetworzona);
				}
				// The net and gross totals come from the header's totals, not from summing the
				// converted lines.
				preinvoice.WartoscPoRabacieNetto = invoice.HEADER.TOTAL_ITEM_AMOUNTField;
				preinvoice.WartoscPoRabacieBrutto = invoice.HEADER.TOTAL_INVOICE_AMOUNTField;
				res.Add(preinvoice);
			}
			return res;
		}


		/// <summary>
		/// Each DokumentHandlowy becomes one EDocument. Its Typ code selects the document type, and
		/// its issuer and recipient become seller and buyer.
		/// </summary>
		public static erpLinker_EDI_XML.ErpLinkerDocuments Convert(XMLs.SymfoniaEFaktura.FormatXML xml)
		{
			if (xml == null || xml?.DokumentHandlowy == null)
			{
				throw new Exception("Błędny plik XML");
			}
			erpLinker_EDI_XML.ErpLinkerDocuments res = new erpLinker_EDI_XML.ErpLinkerDocuments();
			res.Documents = new List<erpLinker_EDI_XML.EDocument>();
			for (int i_invoice = 0; i_invoice < xml.DokumentHandlowy.Count; i_invoice++) {
				var dokument = xml.DokumentHandlowy[i_invoice];
				erpLinker_EDI_XML.EDocument resDoc = new erpLinker_EDI_XML.EDocument();
				// A null Typ throws at ToUpper. A code outside PAR, FVS, FVZ and DEX leaves Type
				// at the EDocument default. DEX maps to the same INVOICE type as FVS.
				if (dokument.Typ.ToUpper() == "PAR") { resDoc.Type = erpLinker_EDI_XML.EDocumentType.CORRECTION; } // korekta
				else if (dokument.Typ.ToUpper() == "FVS") { resDoc.Type = erpLinker_EDI_XML.EDocumentType.INVOICE; } // Faktura sprzedaży
				else if (dokument.Typ.ToUpper() == "FVZ") { resDoc.Type = erpLinker_EDI_XML.EDocumentType.INVOICE_INGOING; } // Faktura zakupu
				else if (dokument.Typ.ToUpper() == "DEX") { resDoc.Type = erpLinker_EDI_XML.EDocumentType.INVOICE; } // Dokument eksportowy
				resDoc.NumberExternal = dokument.NumerDokumentu;
				resDoc.CreationDate = dokument.DataWystawienia;
				resDoc.DeliveryDate = dokument.DataSprzedazy;
				resDoc.PaymentDueDate = dokument.DataPlatnosci;
				// Currency is set only for a non-blank Waluta.Kod; otherwise it keeps its default.
				if (!String.IsNullOrWhiteSpace(dokument.Waluta?.Kod)) { resDoc.Currency = dokument.Waluta.Kod; } // waluta
				if (resDoc.DeliveryDateField < resDoc.PaymentDueDateField) { resDoc.PaymentTypeName = "Kredyt kupiecki"; }
				resDoc.Seller = new erpLinker_EDI_XML.AddressData()
				{
					City = dokument.Wystawca?.Miejscowosc,
					CompanyName = dokument.Wystawca?.Nazwa,
					Country = dokument.Wystawca?.Kraj,
					Email = dokument.Wystawca?.Email,
					Phone = dokument.Wystawca?.Telefon1,
					PostCode = dokument.Wystawca?.KodPocztowy,
					Street = dokument.Wystawca?.Ulica,
					StreetNumber = (dokument.Wystawca?.NumerDomu + " " + dokument.Wystawca?.NumerLokalu)?.Trim(),
					TaxID = dokument.Wystawca?.NIP?.Replace("-", "")?.Replace(" ", ""),
				};
				resDoc.Buyer = new erpLinker_EDI_XML.AddressData()
				{
					City = dokument.Odbiorca?.Miejscowosc,
					CompanyName = dokument.Odbiorca?.Nazwa,
					Country = dokument.Odbiorca?.Kraj,
					Email = dokument.Odbiorca?.Email,
					Phone = dokument.Odbiorca?.Telefon1,
					PostCode = dokument.Odbiorca?.KodPocztowy,
					Street = dokument.Odbiorca?.Ulica,
					StreetNumber = (dokument.Odbiorca?.NumerDomu + " " + dokument.Odbiorca?.NumerLokalu)?.Trim(),
					TaxID = dokument.Odbiorca?.NIP?.Replace("-", "")?.Replace(" ", ""),
				};
				resDoc.Items = new List<erpLinker_EDI_XML.DocumentItem>();
				foreach (XMLs.SymfoniaEFaktura.PozycjaDokumentu Pozycja in dokument.PozycjaDokumentu)
				{
					// WartoscField, WartoscVATField, IloscField and CenaField are read with
					// .Value, so a line missing any of them throws.
					erpLinker_EDI_XML.DocumentItem item = new erpLinker_EDI_XML.DocumentItem()
					{
						Amount = Pozycja.WartoscField.Value,
						AmountWithTax = Pozycja.WartoscField.Value + Pozycja.WartoscVATField.Value,
						Description = Pozycja.Towar?.Nazwa?.Opis,
						EAN = Pozycja.Towar?.KodPaskowy,
						Name = Pozycja.Towar?.Nazwa?.Opis,
						Quantity = Pozycja.IloscField.Value,
						SKU = Pozycja.Towar?.Kod,
						TaxCode = Pozycja.Towar?.StawkaVAT,
						PKWiU = Pozycja.Towar?.PKWiU,
						CodeCN = Pozycja.Towar?.CN,
						UnitOfMeasure = Pozycja.Towar?.JednostkaMiary?.Ewidencyjna,
						UnitPrice = Pozycja.CenaField.Value,
						UnitPriceAfterDiscount = Pozycja.CenaField.Value,
					};
					resDoc.Items.Add(item);
				}
				res.Documents.Add(resDoc);
			}
			return res;
		}

		/// <summary>
		/// Delegates to the Dokumenty overload; a null stylesheet throws a NullReferenceException
		/// before that overload's check runs.
		/// </summary>
		public static erpLinker_EDI_XML.ErpLinkerDocuments Convert(XMLs.KamsoftOsozEdi2012.Stylesheet xml)
		{
			return Convert(xml.Dokumenty);
		}
		/// <summary>
		/// Invoices refer to contractors and products by ID, and those records sit in the shared
		/// Kontrahenci and Towary lists. Each invoice and line is resolved against those lists.
		/// </summary>
		public static erpLinker_EDI_XML.ErpLinkerDocuments Convert(XMLs.KamsoftOsozEdi2012.Dokumenty xml)
		{
			if (xml == null || xml?.Faktury == null)
			{
				throw new Exception("Błędny plik XML");
			}
			erpLinker_EDI_XML.ErpLinkerDocuments res = new erpLinker_EDI_XML.ErpLinkerDocuments();
			res.Documents = new List<erpLinker_EDI_XML.EDocument>();
			for(int i = 0; i < xml.Faktury.Faktura.Count; i++)
			{
				var xmlDok = xml.Faktury.Faktura[i];
				erpLinker_EDI_XML.EDocument resDoc = new erpLinker_EDI_XML.EDocument();
				resDoc.NumberExternal = xmlDok.Naglowek.Nrfaktury;
				resDoc.CreationDate = xmlDok.Naglowek.Datawystawienia;
				resDoc.DeliveryDate = xmlDok.Naglowek.Datasprzedazy;
				resDoc.PaymentDueDate = xmlDok.Naglowek.Terminplatnosci;
				// The header totals are copied into Summary only when present.
				if (xmlDok.Naglowek.WartoscnettoField.HasValue) resDoc.Summary.Subtotal = xmlDok.Naglowek.WartoscnettoField.Value;
				if (xmlDok.Naglowek.WartoscbruttoField.HasValue) resDoc.Summary.TotalWithTax = xmlDok.Naglowek.WartoscbruttoField.Value;
				if (resDoc.DeliveryDateField < resDoc.PaymentDueDateField) { resDoc.PaymentTypeName = "Kredyt kupiecki"; }
				#region Kontrahenci
				XMLs.KamsoftOsozEdi2012.Kontrahent Seller;
				// The seller is the first contractor whose ID matches the header's seller ID. The
				// header must carry that ID because of .Value. If no contractor matches, Seller is
				// left unset rather than failing.
				Seller = xml.Kontrahenci.Kontrahent
					.Where(x => x.IdkntField == xmlDok.Naglowek.IdkntsprzedawcyField.Value).FirstOrDefault();
				if (Seller != null)
				{
					resDoc.Seller = new erpLinker_EDI_XML.AddressData()
					{
						City = Seller.Miejscowosc,
						CompanyName = Seller.Nazwa,
						Country = Seller.Kraj,
						Email = Seller.Email,
						Phone = Seller.Telefon,
						PostCode = Seller.Kodpocztowy,
						Street = Seller.Ulica,
						StreetNumber = (Seller.Nrdomu + " " + Seller.Nrlokalu)?.Trim(),
						TaxID = Seller.Nip?.Replace("-", "")?.Replace(" ", ""),
					};
				}
				XMLs.KamsoftOsozEdi2012.Kontrahent Buyer;
				// The buyer is resolved the same way, through the header's buyer ID.
				Buyer = xml.Kontrahenci.Kontrahent
					.Where(x => x.IdkntField == xmlDok.Naglowek.IdkntnabywcyField.Value).FirstOrDefault();
				if (Buyer != null)
				{
					resDoc.Buyer = new erpLinker_EDI_XML.AddressData()
					{
						City = Buyer.Miejscowosc,
						CompanyName = Buyer.Nazwa,
						Country = Buyer.Kraj,
						Email = Buyer.Email,
						Phone = Buyer.Telefon,
						PostCode = Buyer.Kodpocztowy,
						Street = Buyer.Ulica,
						StreetNumber = (Buyer.Nrdomu + " " + Buyer.Nrlokalu)?.Trim(),
						TaxID = Buyer.Nip?.Replace("-", "")?.Replace(" ", ""),
					};
				}
				#endregion Kontrahenci
				resDoc.Items = new List<erpLinker_EDI_XML.DocumentItem>();
				foreach (XMLs.KamsoftOsozEdi2012.Pozycja Pozycja in xmlDok.Pozycje.Pozycja)
				{
					// Unlike contractors, a product ID with no matching Towar entry aborts the
					// whole conversion, and the message includes the raw Idtowaru text.
					XMLs.KamsoftOsozEdi2012.Towar Item = xml.Towary.Towar
						.Where(x => x.IdtowaruField == Pozycja.IdtowaruField.Value).FirstOrDefault();
					if (Item == null)
					{
						throw new Exception("Nie znaleziono w pliku informacji o towarze z ID=" + Pozycja.Idtowaru);
					}
					erpLinker_EDI_XML.DocumentItem item = new erpLinker_EDI_XML.DocumentItem()
					{
						Amount = Pozycja.WartoscnettoField.Value,
						AmountWithTax = Pozycja.WartoscbruttoField.Value,
						Description = Item.Nazwa,
						EAN = Pozycja.Kodkreskowy,
						Name = Item.Nazwa,
						Quantity = Pozycja.IloscField.Value,
						SKU = Pozycja.Kodkreskowy,
						TaxRate = Pozycja.StawkavatField.Value,
						PKWiU  = Item.Pkwiu,
						CodeCN = Item.Kodcn,
						UnitPrice = Pozycja.CenanettoField.Value,
						UnitPriceAfterDiscount = Pozycja.CenanettoField.Value,
						SerialNumber = Pozycja.Seria,
						Producer = Item.Podmiotodpowiedzialnynazwa,
					};
					// When the line has no barcode, SKU is replaced by the product ID, which is
					// otherwise only used for the lookup.
					if (String.IsNullOrWhiteSpace(Pozycja.Kodkreskowy))
					{
						item.SKU = Item.Idtowaru;  // na potrzeby dopasowania towaru
					}
					// When CenanettobuField is present it replaces UnitPrice, while
					// UnitPriceAfterDiscount keeps Cenanetto. For example, values of 10 and 9 give
					// UnitPrice 10 and UnitPriceAfterDiscount 9.
					if (Pozycja.CenanettobuField.HasValue)
					{
						item.UnitPrice = Pozycja.CenanettobuField.Value;
					}
					// The unit of measure prefers the line's Jednostkamiary, then falls back to
					// the product's Opakowanie. With neither, it keeps its default.
					if (!String.IsNullOrWhiteSpace(Pozycja.Jednostkamiary))
					{
						item.UnitOfMeasure = Pozycja.Jednostkamiary;
					}
					else if (!String.IsNullOrWhiteSpace(Item.Opakowanie))
					{
						item.UnitOfMeasure = Item.Opakowanie;
					}
					resDoc.Items.Add(item);
				}
				res.Documents.Add(resDoc);
			}
			return res;
		}

		/// <summary>
		/// Copies an ElnoRel document into the internal EDocument by serializing it to JSON and
		/// deserializing it as the target type. Only properties whose JSON names match are carried
		/// over; unmatched ones are dropped by Json.NET's default settings.
		/// </summary>
		public static erpLinker_EDI_XML.ErpLinkerDocuments Convert(XMLs.ElnoRel.EDocument xml)
		{
			erpLinker_EDI_XML.ErpLinkerDocuments res = new erpLinker_EDI_XML.ErpLinkerDocuments();
			// A null argument serializes to "null" and deserializes to null, which leads to the
			// "Błędny format" exception below.
			var t = (erpLinker_EDI_XML.EDocument)(Newtonsoft.Json.JsonConvert.DeserializeObject(Newtonsoft.Json.JsonConvert.SerializeObject(xml),
						typeof(erpLinker_EDI_XML.EDocument)));
			if (t != null)
			{
				res.Documents.Add(t);
				return res;
			}
			else
			{
				throw new Exception("Błędny format");
			}
		}

	}
}
