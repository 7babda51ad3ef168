/*
 * Maps invoices read from several supplier XML layouts onto the program's own document model. Each
 * Convert overload takes one deserialized layout and throws a plain Exception with "Błędny plik
 * XML" when the input or its main part is null. It then builds the header, fills Klient from the
 * seller or client data where the layout has them, and loops over the lines, making one product
 * and one position for each. Five of the seven overloads set the payment type to "Kredyt kupiecki"
 * when the due date is later than the creation date. The Proman overload instead returns an
 * ErpLinkerDocuments that holds a single EDocument. The overloads share no state, so each can be
 * called on its own.
 */
using zenrilor.PreEncjeERP;
using erpLinker_EDI_XML;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Policy;
using static zenrilor.PreEncjeERP.PreTowar;
using static erpLinker_EDI_XML.ErpLinkerDocuments;
using static System.Net.Mime.MediaTypeNames;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// Header values are copied as typed; only the currency is trimmed, and DataDostawy takes
        /// CreatedDate too. This overload sets no Klient.
        /// </summary>
        public static PreDokument Convert(XmlOne xml)
        {
            // A null input or a missing Invoice throws before any field is read. Items is not
            // checked here, so a null Items list fails later, at the foreach.
            if ((xml == null) || (xml?.Invoice == null))
                throw new Exception("Błędny plik XML");

            PreDokument p_dokument = new PreDokument()
            {
                NumerZewnetrzny = xml.Invoice.InvoiceNumber,
                RodzajPlatnosci = xml.Invoice.PaymentType,
                TerminPlatnosci = xml.Invoice.DueDate,
                DataUtworzenia = xml.Invoice.CreatedDate,
                DataDostawy = xml.Invoice.CreatedDate,
                WartoscPoRabacieBrutto = xml.Invoice.Total,
                Waluta = xml.Invoice.Currency?.Trim(),
            };

            // For example, an invoice due 14 days after creation gets "Kredyt kupiecki". A due
            // date equal to or earlier than the creation date leaves the PaymentType copied from
            // the file.
            if (p_dokument.DataUtworzenia < p_dokument.TerminPlatnosci)
                p_dokument.RodzajPlatnosci = "Kredyt kupiecki";

            foreach (var item in xml.Invoice.Items)
            {
                // Every line becomes a new PreTowar and nothing merges them, so two lines with the
                // same Code give two separate products and positions.
                PreTowar p_towar = new PreTowar()
                {
                    Symbol = item.Code,
                    Nazwa = item.Name,
                    JM = item.QuantityUnit,
                };
                // The price is passed as text from decimal.ToString(), which formats with the
                // current culture.
                p_towar.DodajCeneTowaru(item.PriceAfterDiscount.ToString(), ERodzajCenyTowaru.Kartotekowa);
                p_towar.Vat = item.Vat.ToString();
                // This is a case-insensitive substring test. A name such as "Koszty transportu"
                // marks the product as Uslugowy, and other names keep the kind PreTowar starts
                // with. A null Name throws here.
                if (p_towar.Nazwa.ToLower().Contains("transportu"))
                    p_towar.Rodzaj = ERodzajTowaru.Uslugowy;

                // Both the before-discount and after-discount net prices take PriceAfterDiscount,
                // so the position shows no discount.
                PrePozycja p_pozycja = new PrePozycja()
                {
                    Towar = p_towar,
                    CenaNettoPrzedRabatem = item.PriceAfterDiscount,
                    CenaNettoPoRabacie = item.PriceAfterDiscount,
                    Vat = item.Vat,
                    Ilosc = item.Amount,
                    JM = item.QuantityUnit
                };

                p_dokument.Produkty.Add(p_pozycja);
            }

            return p_dokument;
        }

        /// <summary>
        /// Header fields arrive as text and go through the Funkcje helpers. DataUtworzenia and
        /// WartoscPoRabacieBrutto take .Value, so a null result for either throws
        /// InvalidOperationException. TerminPlatnosci and DataDostawy may stay null.
        /// </summary>
        public static PreDokument Convert(InterCars xml)
        {
            if ((xml == null) || (xml?.Nag == null))
                throw new Exception("Błędny plik XML");

            PreDokument p_dokument = new PreDokument()
            {
                NumerZewnetrzny = xml.Nag.Numer,
                TerminPlatnosci = Funkcje.PobierzDate(xml.Nag.Dat_pl),
                DataUtworzenia = Funkcje.PobierzDate(xml.Nag.Dat_w).Value,
                DataDostawy = Funkcje.PobierzDate(xml.Nag.Dat_w),
                WartoscPoRabacieBrutto = Funkcje.PobierzDecimal(xml.Nag.War_b).Value,
                Waluta = xml.Nag.Wal_kod,
            };

            // If the due date has no value, the lifted comparison is false and RodzajPlatnosci is
            // not set.
            if (p_dokument.DataUtworzenia < p_dokument.TerminPlatnosci)
                p_dokument.RodzajPlatnosci = "Kredyt kupiecki";

            // The seller's NIP fills both NIP and Symbol, so one seller always maps to the same
            // client symbol.
            p_dokument.Klient = new PreKlient()
            {
                Nazwa = xml.Nag.Sprzedawca_naz,
                NIP = xml.Nag.Sprzedawca_nip,
                Symbol = xml.Nag.Sprzedawca_nip
            };

            foreach (var item in xml.Poz)
            {
                // The unit is fixed to "szt." for every line, whatever the source says.
                PreTowar p_towar = new PreTowar()
                {
                    Symbol = item.Indeks,
                    SymbolDostawcy = item.Tow_kod,
                    Nazwa = item.Nazwa,
                    Opis = item.Opis,
                    JM = "szt.",
                };

                // When both price fields are present, both are added as Kartotekowa prices: first
                // Cendet, then Cenadet.
                if (!string.IsNullOrWhiteSpace(item.Cendet))
                    p_towar.DodajCeneTowaru(item.Cendet, ERodzajCenyTowaru.Kartotekowa);

                if (!string.IsNullOrWhiteSpace(item.Cenadet))
                    p_towar.DodajCeneTowaru(item.Cenadet, ERodzajCenyTowaru.Kartotekowa);

                p_towar.Vat = item.Vat.ToString();
                if (p_towar.Nazwa.ToLower().Contains("transportu"))
                    p_towar.Rodzaj = ERodzajTowaru.Uslugowy;

                // The CN and GTU codes are copied as received, without validation.
                p_towar.KodCN = item.Cn;
                p_towar.KodGTU = item.Gtu;

                // Kod_kre may list several codes separated by commas, and only the first non-blank
                // one, trimmed, becomes KodKreskowy. For example, " , A1 ,B2" gives "A1". Any
                // exception here is caught and dropped, and the line is still added.
                try
                {
                    if (!string.IsNullOrWhiteSpace(item.Kod_kre))
                    {
                        string[] s_kody_kreskowe = item.Kod_kre.Split(',');

                        foreach (string s_kod in s_kody_kreskowe)
                        {
                            if (!string.IsNullOrWhiteSpace(s_kod))
                            {
                                p_towar.KodKreskowy = s_kod.Trim();
                                break;
                            }
                        }
                    }
                }
                catch (Exception ex) { }

                PrePozycja p_pozycja = new PrePozycja()
                {
                    Towar = p_towar,
                    
                };

                // Cenadet is assigned after Cendet, so it wins when both are present: Cendet 10
                // and Cenadet 9.5 give 9.5. With neither present, the before-discount price keeps
                // its default.
                if (!string.IsNullOrWhiteSpace(item.Cendet))
                    p_pozycja.CenaNettoPrzedRabatem = Funkcje.PobierzDecimal(item.Cendet).Value;

                if (!string.IsNullOrWhiteSpace(item.Cenadet))
                    p_pozycja.CenaNettoPrzedRabatem = Funkcje.PobierzDecimal(item.Cenadet).Value;

                // Cena, Vat and Ilosc are required. Taking .Value throws if any of them parses to
                // null, which stops the whole conversion.
                p_pozycja.CenaNettoPoRabacie = Funkcje.PobierzDecimal(item.Cena).Value;
                p_pozycja.Vat = Funkcje.PobierzDecimal(item.Vat).Value;
                p_pozycja.Ilosc = Funkcje.PobierzDecimal(item.Ilosc).Value;

                p_dokument.Produkty.Add(p_pozycja);
            }

            return p_dokument;
        }

        /// <summary>
        /// Values here are already typed, and validity is judged only by Id being non-null. No
        /// currency is set.
        /// </summary>
        public static PreDokument Convert(GreenMail24 xml)
        {
            if ((xml == null) || (xml?.Id == null))
                throw new Exception("Błędny plik XML");

            PreDokument p_dokument = new PreDokument()
            {
                NumerZewnetrzny = xml.NumerDokumentu,
                TerminPlatnosci = xml.DataPłatności,
                DataUtworzenia = xml.DataWystawienia,
                DataDostawy = xml.DataSprzedaży,
                WartoscPoRabacieBrutto = xml.KwotaRazem.Brutto,
            };

            if (p_dokument.DataUtworzenia < p_dokument.TerminPlatnosci)
                p_dokument.RodzajPlatnosci = "Kredyt kupiecki";

            // The seller fills the client and its main address. Sprzedawca itself is dereferenced
            // without a null check.
            p_dokument.Klient = new PreKlient()
            {
                Nazwa = xml.Sprzedawca.Nazwa,
                NIP = xml.Sprzedawca.Nip,
                Symbol = xml.Sprzedawca.Nip,
                AdresGlowny = new PreAdres()
                {
                    Nazwa = xml.Sprzedawca.Nazwa,
                    Kod = xml.Sprzedawca.KodPocztowy,
                    Miasto = xml.Sprzedawca.Miejscowość,
                    Ulica = xml.Sprzedawca.Adres
                }
            };

            foreach (var item in xml.Pozycje.PozycjeDokumentu)
            {
                // NazwaMateriału fills both Nazwa and Opis. JednostkaSprzedaży is trimmed without
                // a null guard, so a missing unit throws.
                PreTowar p_towar = new PreTowar()
                {
                    Symbol = item.Materiał,
                    Nazwa = item.NazwaMateriału,
                    Opis = item.NazwaMateriału,
                    JM = item.JednostkaSprzedaży.Trim(),
                };

                p_towar.DodajCeneTowaru(item.CenaNetto.ToString(), ERodzajCenyTowaru.Kartotekowa);

                // The rate is not read from the line but obtained from WyliczStawkeVat, using the
                // line's net value (as text) and its gross value. The same decimal fills both the
                // product's text Vat and the position's Vat, so the two always agree.
                decimal d_vat = WyliczStawkeVat(item.WartośćNetto.ToString(), item.WartośćBrutto);
                p_towar.Vat = d_vat.ToString();
                p_towar.KodKreskowy = item.EAN;

                // Both net prices take CenaNetto, so the position carries no discount.
                PrePozycja p_pozycja = new PrePozycja()
                {
                    Towar = p_towar,
                    CenaNettoPrzedRabatem = item.CenaNetto,
                    CenaNettoPoRabacie = item.CenaNetto,
                    Ilosc = item.Ilość,
                    Vat = d_vat
                };

                p_dokument.Produkty.Add(p_pozycja);
            }

            return p_dokument;
        }

        /// <summary>
        /// InvoiceDate and SalesDate are both required, because .Value throws when either does not
        /// parse. The due date may stay null.
        /// </summary>
        public static PreDokument Convert(ComarchXL xml)
        {
            if ((xml == null) || (xml?.InvoiceHeader == null))
                throw new Exception("Błędny plik XML");

            PreDokument p_dokument = new PreDokument()
            {
                NumerZewnetrzny = xml.InvoiceHeader.InvoiceNumber,
                TerminPlatnosci = Funkcje.PobierzDate(xml.InvoiceHeader.InvoicePaymentDueDate),
                DataUtworzenia = Funkcje.PobierzDate(xml.InvoiceHeader.InvoiceDate).Value,
                DataDostawy = Funkcje.PobierzDate(xml.InvoiceHeader.SalesDate).Value
            };

            // Without InvoiceSummary, WartoscPoRabacieBrutto keeps the default from PreDokument.
            if (xml.InvoiceSummary != null)
            {
                p_dokument.WartoscPoRabacieBrutto = xml.InvoiceSummary.TotalGrossAmountField;
            }

            if (p_dokument.DataUtworzenia < p_dokument.TerminPlatnosci)
                p_dokument.RodzajPlatnosci = "Kredyt kupiecki";

            // The currency is stored only when it is non-blank and not PLN, compared
            // case-insensitively. "EUR" is stored as "EUR", while "pln" or an empty value leaves
            // Waluta as PreDokument sets it.
            string waluta = xml.InvoiceHeader.InvoiceCurrency;
            if (!string.IsNullOrWhiteSpace(waluta) && (waluta.ToUpper() != "PLN"))
                p_dokument.Waluta = waluta;

            // A missing Seller still produces Klient and AdresGlowny objects, with all fields
            // null. InvoiceParties itself is not null-checked.
            p_dokument.Klient = new PreKlient()
            {
                Nazwa = xml.InvoiceParties.Seller?.Name,
                NIP = xml.InvoiceParties.Seller?.TaxID,
                Symbol = xml.InvoiceParties.Seller?.TaxID,
                AdresGlowny = new PreAdres()
                {
                    Nazwa = xml.InvoiceParties.Seller?.Name,
                    Kod = xml.InvoiceParties.Seller?.PostalCode,
                    Miasto = xml.InvoiceParties.Seller?.CityName,
                    Ulica = xml.InvoiceParties.Seller?.StreetAndNumber,
                    Panstwo = xml.InvoiceParties.Seller?.Country
                }
            };

            foreach (var item in xml.InvoiceLines.Line)
            {
                // The EAN serves as both Symbol and barcode. A null LineItem throws at
                // ItemDescription even though the neighbouring lines use ?. on it.
                PreTowar p_towar = new PreTowar()
                {
                    Symbol = item.LineItem?.EAN,
                    SymbolDostawcy = item.LineItem?.SupplierItemCode,
                    Nazwa = item.LineItem.ItemDescription,
                    Opis = item.LineItem.ItemDescription,
                    JM = item.LineItem?.UnitOfMeasure?.Trim(),
                };

                p_towar.DodajCeneTowaru(item.LineItem.InvoiceUnitNetPrice.ToString(), ERodzajCenyTowaru.Kartotekowa);
                p_towar.KodKreskowy = item.LineItem?.EAN;

                PrePozycja p_pozycja = new PrePozycja()
                {
                    Towar = p_towar,
                };

                // TaxRate wins over VatRate, and VatRate is used only when TaxRate is blank. When
                // both are blank, neither Vat is set. The product gets the text and the position
                // gets the parsed *Field value.
                if (!string.IsNullOrWhiteSpace(item.LineItem?.TaxRate))
                {
                    p_towar.Vat = item.LineItem.TaxRate.ToString();
                    p_pozycja.Vat = item.LineItem.TaxRateField;
                }
                else if (!string.IsNullOrWhiteSpace(item.LineItem?.VatRate))
                {
                    p_towar.Vat = item.LineItem.VatRate.ToString();
                    p_pozycja.Vat = item.LineItem.VatRateField;
                }

                // The same unit net price fills both before and after discount, and the quantity
                // comes from InvoiceQuantityField.
                p_pozycja.CenaNettoPrzedRabatem = item.LineItem.InvoiceUnitNetPriceField;
                p_pozycja.CenaNettoPoRabacie = item.LineItem.InvoiceUnitNetPriceField;
                p_pozycja.Ilosc = item.LineItem.InvoiceQuantityField;

                p_dokument.Produkty.Add(p_pozycja);
            }

            return p_dokument;
        }

        /// <summary>
        /// This overload returns an ErpLinkerDocuments with exactly one EDocument instead of a
        /// PreDokument. Dates are copied into the EDocument without parsing here.
        /// </summary>
        public static ErpLinkerDocuments Convert(zensatia.XMLs.Proman.DocumentInvoice xml)
        {
            if ((xml == null) || (xml?.InvoiceHeader == null))
                throw new Exception("Błędny plik XML");

            ErpLinkerDocuments p_doc = new ErpLinkerDocuments();

            p_doc.Documents = new List<EDocument>();
            EDocument p_doc_item = new EDocument();

            p_doc_item.NumberExternal = xml.InvoiceHeader.InvoiceNumber;
            p_doc_item.CreationDate = xml.InvoiceHeader.InvoiceDate;
            p_doc_item.DeliveryDate = xml.InvoiceHeader.SalesDate;
            p_doc_item.PaymentDueDate = xml.InvoiceHeader.InvoicePaymentDueDate;
            // Each total is parsed only when its text is non-blank, so a missing InvoiceSummary
            // skips both totals.
            if (!string.IsNullOrWhiteSpace(xml.InvoiceSummary?.TotalGrossAmount))
                p_doc_item.Summary.TotalWithTax = PobierzDecimal(xml.InvoiceSummary.TotalGrossAmount);

            if (!string.IsNullOrWhiteSpace(xml.InvoiceSummary?.TotalNetAmount))
                p_doc_item.Summary.Subtotal = PobierzDecimal(xml.InvoiceSummary.TotalNetAmount);

            // Unlike the PreDokument overloads, this one compares the delivery date, not the
            // creation date, with the due date, and it uses the *Field members.
            if (p_doc_item.DeliveryDateField < p_doc_item.PaymentDueDateField)
                p_doc_item.PaymentTypeName = "Kredyt kupiecki";

            // The tax ID is stripped of dashes and spaces so it compares as digits only. A Seller
            // or Buyer without TaxID gets a null TaxID.
            p_doc_item.Seller = new AddressData()
            {
                CompanyName = xml.InvoiceParties.Seller?.Name,
                TaxID = xml.InvoiceParties.Seller?.TaxID?.Replace("-", "")?.Replace(" ", "")
            };

            p_doc_item.Buyer = new AddressData()
            {
                CompanyName = xml.InvoiceParties.Buyer?.Name,
                TaxID = xml.InvoiceParties.Buyer?.TaxID?.Replace("-", "")?.Replace(" ", "")
            };

            p_doc_item.Items = new List<DocumentItem>();


            foreach (var item in xml.InvoiceLines.Line)
            {
                // UnitPrice and UnitPriceAfterDiscount both come from InvoiceUnitNetPrice. The
                // unit is trimmed and "PCE" is replaced, so " PCE " becomes "szt". TaxCode keeps
                // the raw TaxRate text, and PKWiU comes from TaxReference.
                DocumentItem pozycja = new DocumentItem()
                {
                    SKU = item.LineItem?.SupplierItemCode,
                    Name = item.LineItem.ItemDescription,
                    EAN = item.LineItem?.EAN,
                    Quantity = PobierzDecimal(item.LineItem.InvoiceQuantity),
                    Amount = PobierzDecimal(item.LineItem.NetAmount),
                    TaxCode = item.LineItem?.TaxRate,
                    UnitOfMeasure = item.LineItem?.UnitOfMeasure?.Trim()?.Replace("PCE", "szt"),
                    UnitPrice = PobierzDecimal(item.LineItem.InvoiceUnitNetPrice),
                    UnitPriceAfterDiscount = PobierzDecimal(item.LineItem.InvoiceUnitNetPrice),
                    PKWiU = item.LineItem?.TaxReference?.ReferenceNumber,
                };

                p_doc_item.Items.Add(pozycja);
            }


            // The single document is added only after all its lines are in place.
            p_doc.Documents.Add(p_doc_item);

            return p_doc;
        }

        /// <summary>
        /// Rebuilds a PreDokument from a mirror whose values are text, one field at a time. Dates
        /// go through PobierzDate, and only DataUtworzenia is required. Totals use
        /// PobierzDecimal_NotNull, while transport prices use PobierzDecimal.
        /// </summary>
        public static PreDokument Convert(zensatia.XMLs.PreDokumentStr.PreDokument xml)
        {
            // Produkty must be present, but Klient is optional.
            if ((xml == null) || (xml?.Produkty == null))
                throw new Exception("Błędny plik XML");

            PreDokument doc = new PreDokument()
            {
                DataDostawy = Funkcje.PobierzDate(xml.DataDostawy),
                DataOtrzymania = Funkcje.PobierzDate(xml.DataOtrzymania),
                DataUtworzenia = Funkcje.PobierzDate(xml.DataUtworzenia).Value,
                InformacjeDodatkowe = xml.InformacjeDodatkowe,
                Kategoria = xml.Kategoria,
                LiczonyOdNetto = xml.LiczonyOdNetto == null ? true : (bool)xml.LiczonyOdNetto,
                Magazyn = xml.Magazyn,
                MagazynDo = xml.MagazynDo,
                MetodaKasowa = xml.MetodaKasowa,
                Numer = Funkcje.PobierzInt(xml.Numer),
                NumerPelny = xml.NumerPelny,
                NumerZewnetrzny = xml.NumerZewnetrzny,
                NumerZewnetrzny2 = xml.NumerZewnetrzny2,
                PanstwoKonsumenta = xml.PanstwoKonsumenta,
                PanstwoRozpoczeciaWysylki = xml.PanstwoRozpoczeciaWysylki,
                Podtytul = xml.Podtytul,
                PodzielonaPlatnosc = xml.PodzielonaPlatnosc,
                RodzajPlatnosci = xml.RodzajPlatnosci,
                StatusDokumentuWERP = xml.StatusDokumentuWERP,
                TerminPlatnosci = Funkcje.PobierzDate(xml.TerminPlatnosci),
                TerminRealizacji = Funkcje.PobierzDate(xml.TerminRealizacji),
                UslugaTransportu = xml.UslugaTransportu,
                UslugaTransportuStawkaVat = xml.UslugaTransportuStawkaVat,
                UslugaTransportuUwagi = xml.UslugaTransportuUwagi,
                UslugaTransportuCenaNetto = Funkcje.PobierzDecimal(xml.UslugaTransportuCenaNetto),
                UslugaTransportuCenaBrutto = Funkcje.PobierzDecimal(xml.UslugaTransportuCenaBrutto),
                Uwagi = xml.Uwagi,
                Waluta = xml.Waluta,
                WartoscBrutto = Funkcje.PobierzDecimal_NotNull(xml.WartoscBrutto),
                WartoscNetto = Funkcje.PobierzDecimal_NotNull(xml.WartoscNetto),
                WartoscPoRabacieBrutto = Funkcje.PobierzDecimal_NotNull(xml.WartoscPoRabacieBrutto),
                WartoscPoRabacieNetto = Funkcje.PobierzDecimal_NotNull(xml.WartoscPoRabacieNetto),
                WartoscWplacona = Funkcje.PobierzDecimal_NotNull(xml.WartoscWplacona),
            };

            // Enum.TryParse is case-sensitive and also accepts numeric text. On failure the
            // property keeps the value PreDokument gives it. For example, "Nieokreslony" parses
            // but "nieokreslony" does not.
            ETypDokumentu_HandloMag e_typDokumentu = ETypDokumentu_HandloMag.Nieokreslony;
            if (Enum.TryParse(xml.TypDokumentu, out e_typDokumentu))
                doc.TypDokumentu = e_typDokumentu;

            // The VAT transaction kind follows the same rule. The local's starting value is never
            // stored, because it is assigned only on success.
            ERodzajTransakcjiVAT e_rodzajTransakcji = ERodzajTransakcjiVAT.Krajowa;
            if (Enum.TryParse(xml.RodzajTransakcjiVAT, out e_rodzajTransakcji))
                doc.RodzajTransakcjiVAT = e_rodzajTransakcji;


            // The client's main address is copied only when the source has one; otherwise
            // AdresGlowny keeps whatever PreKlient sets.
            if (xml.Klient != null)
            {
                doc.Klient = new PreKlient()
                {
                    Nazwa = xml.Klient.Nazwa,
                    NIP = xml.Klient.NIP,
                    Symbol = xml.Klient.Symbol,
                    Email = xml.Klient.Email,
                    NazwaPelna = xml.Klient.NazwaPelna,
                    NIPUE = xml.Klient.NIPUE,
                    NrRachunku = xml.Klient.NrRachunku,
                    OsobaImie = xml.Klient.OsobaImie,
                    OsobaNazwisko = xml.Klient.OsobaNazwisko,
                    Telefon = xml.Klient.Telefon,
                    REGON = xml.Klient.REGON,
                };

                if (xml.Klient.AdresGlowny != null)
                {
                    doc.Klient.AdresGlowny = new PreAdres
                    {
                        Kod = xml.Klient.AdresGlowny.Kod,
                        Miasto = xml.Klient.AdresGlowny.Miasto,
                        Nazwa = xml.Klient.AdresGlowny.Nazwa,
                        Panstwo = xml.Klient.AdresGlowny.Panstwo,
                        Ulica = xml.Klient.AdresGlowny.Ulica,
                        Powiat = xml.Klient.AdresGlowny.Powiat,
                        Telefon = xml.Klient.AdresGlowny.Telefon,
                        Wojewodztwo = xml.Klient.AdresGlowny.Wojewodztwo,
                    };
                }
            }


            // Each source position must carry a Towar, because its fields are read without a null
            // check.
            foreach (var pozDokumentu in xml.Produkty.PrePozycja)
            {
                PreTowar towar = new PreTowar()
                {
                    AdresWWW = pozDokumentu.Towar.AdresWWW,
                    CenaBrutto = Funkcje.PobierzDecimal_NotNull(pozDokumentu.Towar.CenaBrutto),
                    CenaNetto = Funkcje.PobierzDecimal_NotNull(pozDokumentu.Towar.CenaNetto),
                    CenaKartotekowaNetto = Funkcje.PobierzDecimal_NotNull(pozDokumentu.Towar.CenaKartotekowaNetto),
                    Dlugosc = Funkcje.PobierzDecimal_NotNull(pozDokumentu.Towar.Dlugosc),
                    JM = pozDokumentu.Towar.JM,
                    KodCN = pozDokumentu.Towar.KodCN,
                    KodGTU = pozDokumentu.Towar.KodGTU,
                    KodKreskowy = pozDokumentu.Towar.KodKreskowy,
                    Nazwa = pozDokumentu.Towar.Nazwa,
                    NazwaDostawcy = pozDokumentu.Towar.NazwaDostawcy,
                    NazwaProducenta = pozDokumentu.Towar.NazwaProducenta,
                    Opis = pozDokumentu.Towar.Opis,
                    OpisPelny = pozDokumentu.Towar.OpisPelny,
                    PKWiU = pozDokumentu.Towar.PKWiU,
                    PoleIdentyfikacyjne = pozDokumentu.Towar.PoleIdentyfikacyjne,
                    PoleWlasne = pozDokumentu.Towar.PoleWlasne,
                    Symbol = pozDokumentu.Towar.Symbol,
                    SymbolDostawcy = pozDokumentu.Towar.SymbolDostawcy,
                    Uwagi = pozDokumentu.Towar.Uwagi,
                    SymbolProducenta = pozDokumentu.Towar.SymbolProducenta,
                    Vat = pozDokumentu.Towar.Vat,
                    Szerokosc = Funkcje.PobierzDecimal_NotNull(pozDokumentu.Towar.Szerokosc),
                    Waga = Funkcje.PobierzDecimal_NotNull(pozDokumentu.Towar.Waga),
                    Wysokosc = Funkcje.PobierzDecimal_NotNull(pozDokumentu.Towar.Wysokosc),
                    SymboleSkladnikow = pozDokumentu.Towar.SymboleSkladnikow
                };
                // The product kind follows the same TryParse rule: text that does not parse leaves
                // Rodzaj at the PreTowar default.
                ERodzajTowaru e_rodzajTowaru = ERodzajTowaru.Towar;
                if (Enum.TryParse(pozDokumentu.Towar.Rodzaj, out e_rodzajTowaru))
                    towar.Rodzaj = e_rodzajTowaru;

                // Prices and values parse through PobierzDecimal_NotNull. Vat alone uses
                // PobierzDecimal, so it can stay empty.
                PrePozycja prePozycja = new PrePozycja()
                {
                    CenaBruttoPoRabacie = Funkcje.PobierzDecimal_NotNull(pozDokumentu.CenaBruttoPoRabacie),
                    CenaBruttoPrzedRabatem = Funkcje.PobierzDecimal_NotNull(pozDokumentu.CenaBruttoPrzedRabatem),
                    CenaNettoPoRabacie = Funkcje.PobierzDecimal_NotNull(pozDokumentu.CenaNettoPoRabacie),
                    CenaNettoPrzedRabatem = Funkcje.PobierzDecimal_NotNull(pozDokumentu.CenaNettoPrzedRabatem),
                    Ilosc = Funkcje.PobierzDecimal_NotNull(pozDokumentu.Ilosc),
                    JM = pozDokumentu.JM,
                    KodDostawy = pozDokumentu.KodDostawy,
                    OpisPozycji = pozDokumentu.OpisPozycji,
                    Vat = Funkcje.PobierzDecimal(pozDokumentu.Vat),
                    VatSymbol = pozDokumentu.VatSymbol,
                    WartoscCalejPozycjiBrutto = Funkcje.PobierzDecimal_NotNull(pozDokumentu.WartoscCalejPozycjiBrutto),
                    WartoscCalejPozycjiBruttoZRabatem = Funkcje.PobierzDecimal_NotNull(pozDokumentu.WartoscCalejPozycjiBruttoZRabatem),
                    WartoscCalejPozycjiNetto = Funkcje.PobierzDecimal_NotNull(pozDokumentu.WartoscCalejPozycjiNetto),
                    WartoscCalejPozycjiNettoZRabatem = Funkcje.PobierzDecimal_NotNull(pozDokumentu.WartoscCalejPozycjiNettoZRabatem),
                    Towar = towar
                };
                doc.Produkty.Add(prePozycja);
            }

            return doc;
        }

        /// <summary>
        /// Mirrors the ComarchXL overload, with three differences: the amounts are nullable and
        /// read with .Value, only TaxRate is read, and the discounted price has its own field.
        /// </summary>
        public static PreDokument Convert(zensatia.XMLs.Platon.DocumentInvoice xml)
        {
            if ((xml == null) || (xml?.InvoiceHeader == null))
                throw new Exception("Błędny plik XML");

            PreDokument p_dokument = new PreDokument()
            {
                NumerZewnetrzny = xml.InvoiceHeader.InvoiceNumber,
                TerminPlatnosci = Funkcje.PobierzDate(xml.InvoiceHeader.InvoicePaymentDueDate),
                DataUtworzenia = Funkcje.PobierzDate(xml.InvoiceHeader.InvoiceDate).Value,
                DataDostawy = Funkcje.PobierzDate(xml.InvoiceHeader.SalesDate).Value
            };

            if (xml.InvoiceSummary != null)
            {
                // When the summary exists but has no gross total, .Value throws.
                p_dokument.WartoscPoRabacieBrutto = xml.InvoiceSummary.TotalGrossAmountField.Value;
            }

            if (p_dokument.DataUtworzenia < p_dokument.TerminPlatnosci)
                p_dokument.RodzajPlatnosci = "Kredyt kupiecki";

            // Currency handling matches the ComarchXL overload: blank or PLN values are not
            // stored.
            string waluta = xml.InvoiceHeader.InvoiceCurrency;
            if (!string.IsNullOrWhiteSpace(waluta) && (waluta.ToUpper() != "PLN"))
                p_dokument.Waluta = waluta;

            p_dokument.Klient = new PreKlient()
            {
                Nazwa = xml.InvoiceParties.Seller?.Name,
                NIP = xml.InvoiceParties.Seller?.TaxID,
                Symbol = xml.InvoiceParties.Seller?.TaxID,
                AdresGlowny = new PreAdres()
                {
                    Nazwa = xml.InvoiceParties.Seller?.Name,
                    Kod = xml.InvoiceParties.Seller?.PostalCode,
                    Miasto = xml.InvoiceParties.Seller?.CityName,
                    Ulica = xml.InvoiceParties.Seller?.StreetAndNumber,
                    Panstwo = xml.InvoiceParties.Seller?.Country
                }
            };

            foreach (var item in xml.InvoiceLines.Line)
            {
                // The EAN fills Symbol and KodKreskowy together in the initializer.
                PreTowar p_towar = new PreTowar()
                {
                    Symbol = item.LineItem?.EAN,
                    SymbolDostawcy = item.LineItem?.SupplierItemCode,
                    KodKreskowy = item.LineItem?.EAN,
                    Nazwa = item.LineItem.ItemDescription,
                    Opis = item.LineItem.ItemDescription,
                    JM = item.LineItem?.UnitOfMeasure?.Trim(),
                };

                p_towar.DodajCeneTowaru(item.LineItem.InvoiceUnitNetPrice.ToString(), ERodzajCenyTowaru.Kartotekowa);

                PrePozycja p_pozycja = new PrePozycja()
                {
                    Towar = p_towar,
                };

                // Only TaxRate is consulted, so a blank rate leaves both Vat values unset.
                if (!string.IsNullOrWhiteSpace(item.LineItem?.TaxRate))
                {
                    p_towar.Vat = item.LineItem.TaxRate.ToString();
                    p_pozycja.Vat = item.LineItem.TaxRateField;
                }

                // The two net prices come from separate fields, so a discount shows: 100 before
                // and 90 after discount gives 10 off per unit. Both prices and the quantity must
                // have values, or .Value throws.
                p_pozycja.CenaNettoPrzedRabatem = item.LineItem.InvoiceUnitNetPriceField.Value;
                p_pozycja.CenaNettoPoRabacie = item.LineItem.InvoiceUnitNetPriceADisField.Value;
                p_pozycja.Ilosc = item.LineItem.InvoiceQuantityField.Value;

                p_dokument.Produkty.Add(p_pozycja);
            }

            return p_dokument;
        }
    }
}
