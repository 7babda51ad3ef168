/*
 * Five Convert overloads turn differently shaped deserialized invoice XML models into the same
 * PreDokument. Each overload checks that the root and its invoice or header node exist, copies
 * number, dates and totals, builds one PreKlient with its PreAdres, and adds one PrePozycja with a
 * PreTowar for every line. The overloads share no state; each reads only its argument and fills a
 * new document, except that the two Kamsoft-style overloads also read the own tax number through
 * UstawieniaGlobalne.ERPHelper to tell the partner apart from this company. A missing required
 * part ends in an exception, which stops the conversion before the document is returned.
 */
using ZenriLor2.Desk.Modul.PreEncjeERP.Fabryki;
using zenrilor.PreEncjeERP;
using zenrilor.NormeTor;
using zensatia.XMLs.PromonotesCrm;
using System;
using System.Linq;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        /// <summary>
        /// dla promonotes
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public static PreDokument Convert(DocumentInvoice xml)
        {
            // Only the root and InvoiceHeader are checked here; Document, InvoiceParties and
            // InvoiceLines are dereferenced below without a check, so a null one ends in a
            // NullReferenceException instead of this message.
            if (xml == null || xml?.InvoiceHeader == null)
                throw new Exception("Błędny plik XML");

            PreDokument doc = new PreDokument();
            doc.NumerZewnetrzny = xml.InvoiceHeader.InvoiceNumber;
            // The pay time is stored as PobierzDate returns it and may stay empty, while the issue
            // date is unwrapped with .Value and so must be present.
            doc.TerminPlatnosci = Funkcje.PobierzDate(xml.Document.DocumentPayTime);
            doc.DataUtworzenia = Funkcje.PobierzDate(xml.InvoiceHeader.InvoiceDate).Value;
            doc.DataDostawy = doc.DataUtworzenia;
            // Totals are copied only when positive. A zero, negative or absent summary leaves the
            // PreDokument values untouched, e.g. a total of -120 is not copied.
            if (xml.InvoiceSummary != null && xml.InvoiceSummary.TotalNetAmountField > 0)
                doc.WartoscPoRabacieNetto = xml.InvoiceSummary.TotalNetAmountField;
            if (xml.InvoiceSummary != null && xml.InvoiceSummary.TotalGrossAmountField > 0)
                doc.WartoscPoRabacieBrutto = xml.InvoiceSummary.TotalGrossAmountField;

            // If TerminPlatnosci is null the lifted comparison is false and RodzajPlatnosci stays
            // unset; equal dates also give no credit.
            if (doc.DataUtworzenia < doc.TerminPlatnosci)
                doc.RodzajPlatnosci = "Kredyt kupiecki";

            var waluta = xml.InvoiceHeader.InvoiceCurrency;
            // The PLN check upper-cases the code, but the stored value keeps its original case, so
            // "eur" is saved as "eur" while "pln" or a blank code leaves Waluta unset.
            if (!string.IsNullOrWhiteSpace(waluta) && waluta.ToUpper() != "PLN")
                doc.Waluta = waluta;

            //dodawanie klienta
            doc.Klient = new PreKlient
            {
                Nazwa = xml.InvoiceParties.Buyer?.Name,
                NIP = xml.InvoiceParties.Buyer?.TaxID,
                Symbol = xml.InvoiceParties.Buyer?.TaxID,
                AdresGlowny = new PreAdres
                {
                    Nazwa = xml.InvoiceParties.Buyer?.Name,
                    Kod = xml.InvoiceParties.Buyer?.PostalCode,
                    Miasto = xml.InvoiceParties.Buyer?.CityName,
                    Ulica = xml.InvoiceParties.Buyer?.StreetAndNumber,
                    Panstwo = xml.InvoiceParties.Buyer?.Country
                }
            };
            //dodawanie produktow
            foreach (var item in xml.InvoiceLines.VariantList.Variant.LineItem)
            {
                // The EAN doubles as the product symbol, and the supplier's own code goes to
                // SymbolDostawcy.
                PreTowar preTowar = new PreTowar();
                preTowar.Symbol = item.EAN;
                preTowar.SymbolDostawcy = item.SupplierItemCode;
                preTowar.Nazwa = item.ItemDescription;
                preTowar.JM = item.UnitOfMeasure?.Trim();

                // Only the first Calculations entry is read, and First() throws on an empty list.
                // The same Price fills both the pre- and post-discount net price, so no per-line
                // discount is recorded, and Netto is taken as given rather than recomputed from
                // price and quantity.
                var pozycja = new PrePozycja()
                {
                    Towar = preTowar,
                    CenaNettoPrzedRabatem = item.Calculations.First().LineCalculations.Costs.CostsLine.Price.Value,
                    CenaNettoPoRabacie = item.Calculations.First().LineCalculations.Costs.CostsLine.Price.Value,
                    Ilosc = item.Calculations.First().LineCalculations.Costs.CostsLine.Quantity.Value,
                    WartoscCalejPozycjiNettoZRabatem = item.Calculations.First().LineCalculations.Costs.CostsLine.Netto.Value,
                };
                doc.Produkty.Add(pozycja);
            }
            return doc;
        }

        /// <summary>
        /// dla kamsoft
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public static PreDokument Convert(Kamsoft.Kamsoft xml)
        {
            // In this format Faktura is a single invoice node, not a list.
            if (xml == null || xml?.Faktury?.Faktura == null)
                throw new Exception("Błędny plik XML");

            PreDokument doc = new PreDokument();
            doc.NumerZewnetrzny = xml.Faktury.Faktura.Naglowek.Nrfaktury;
            doc.TerminPlatnosci = xml.Faktury.Faktura.Naglowek.Terminplatnosci;
            doc.DataUtworzenia = xml.Faktury.Faktura.Naglowek.Datawystawienia;
            doc.DataDostawy = xml.Faktury.Faktura.Naglowek.Datasprzedazy;
            doc.WartoscPoRabacieBrutto = xml.Faktury.Faktura.Naglowek.Wartoscbrutto;
            if (doc.DataUtworzenia < doc.TerminPlatnosci)
                doc.RodzajPlatnosci = "Kredyt kupiecki";

            // Any failure in this block goes to the catch: an empty own NIP or no partner other
            // than ourselves. Each of these falls back to the first partner in the file.
            try
            {
                //mój NIP
                string mojNIP = UstawieniaGlobalne.ERPHelper.MojNip();
                // The own NIP is compared as returned, without removing dashes or spaces, while
                // partner NIPs are normalized before the comparison.
                if (string.IsNullOrWhiteSpace(mojNIP))
                    throw new Exception("błąd");
                // Picks the first partner whose NIP, with dashes and spaces removed, differs from
                // the own NIP, so the other side of the invoice is taken, not this company. A
                // partner with a null Nip differs from the own NIP.
                Kamsoft.Kontrahent klient = xml.Kontrahenci.Kontrahent.FirstOrDefault(x => x.Nip?.Replace("-", "").Replace(" ", "") != mojNIP);

                if (klient != null)
                {
                    doc.Klient = new PreKlient
                    {
                        Nazwa = klient.Nazwa,
                        NIP = klient.Nip?.Replace("-", "").Replace(" ", ""),
                        Symbol = klient.Nip?.Replace("-", "").Replace(" ", ""),
                        AdresGlowny = new PreAdres
                        {
                            Nazwa = klient.Nazwa,
                            Kod = klient.Kodpocztowy,
                            Miasto = klient.Miejscowosc,
                            Ulica = klient.Ulica,
                        }
                    };
                }
                else
                    throw new Exception("blad");
            }
            catch (Exception)
            {
                // Each field calls FirstOrDefault again on the same list, so an empty Kontrahent
                // list still yields a PreKlient whose fields are all null rather than an
                // exception. When the own NIP is blank, the first partner taken here can be this
                // company itself.
                doc.Klient = new PreKlient
                {
                    Nazwa = xml.Kontrahenci.Kontrahent.FirstOrDefault()?.Nazwa,
                    NIP = xml.Kontrahenci.Kontrahent.FirstOrDefault()?.Nip?.Replace("-", "").Replace(" ", ""),
                    Symbol = xml.Kontrahenci.Kontrahent.FirstOrDefault()?.Nip?.Replace("-", "").Replace(" ", ""),
                    AdresGlowny = new PreAdres
                    {
                        Nazwa = xml.Kontrahenci.Kontrahent.FirstOrDefault()?.Nazwa,
                        Kod = xml.Kontrahenci.Kontrahent.FirstOrDefault()?.Kodpocztowy,
                        Miasto = xml.Kontrahenci.Kontrahent.FirstOrDefault()?.Miejscowosc,
                        Ulica = xml.Kontrahenci.Kontrahent.FirstOrDefault()?.Ulica,
                    }
                };
            }
            // Every Pozycja is joined to its Towar by Idtowaru, and the first match wins. A line
            // without a matching Towar throws and aborts the whole document.
            foreach (var item in xml.Faktury.Faktura.Pozycje.Pozycja)
            {
                PreTowar preTowar = new PreTowar();
                Kamsoft.Towar tow = xml.Towary.Towar.FirstOrDefault(x => x.Idtowaru == item.Idtowaru);
                if (tow != null)
                {
                    // The barcode comes from the line, not from the Towar record, and is used as
                    // both KodKreskowy and Symbol.
                    preTowar.KodKreskowy = item.Kodkreskowy;
                    preTowar.Symbol = item.Kodkreskowy;
                    preTowar.Nazwa = tow.Nazwa;
                    preTowar.Opis = tow.Nazwa;
                    // The Towar's VAT rate is copied as the text given, while the position below
                    // parses the line's own rate.
                    preTowar.Vat = tow.Stawkavat;
                    // The unit is lower-cased; a null Jednostkamiary throws NullReferenceException
                    // here.
                    preTowar.JM = item.Jednostkamiary.ToLower();
                    // The catalogue price is derived as line net value divided by quantity, e.g.
                    // Wartoscnetto 30 and Ilosc 4 give 7.5. The same figure is used for both
                    // position prices below.
                    preTowar.CenaKartotekowaNetto = item.Wartoscnetto / item.Ilosc;
                }
                else
                    throw new Exception("Brak informacji o towarach");
                // The file gives only the line net value, so the before- and after-discount prices
                // are equal.
                var pozycja = new PrePozycja()
                {
                    Towar = preTowar,
                    CenaNettoPrzedRabatem = item.Wartoscnetto / item.Ilosc,
                    CenaNettoPoRabacie = item.Wartoscnetto / item.Ilosc,
                    Ilosc = item.Ilosc,
                    VatSymbol = item.Stawkavat?.Replace("%", "").Replace(" ", ""),
                };
                // The percent sign and spaces are stripped before parsing, e.g. "23 %" gives
                // VatSymbol "23" and Vat 23. A non-numeric rate such as "zw" keeps VatSymbol "zw"
                // and leaves Vat unset, and a null rate leaves both empty.
                if (int.TryParse(item.Stawkavat?.Replace("%", "").Replace(" ", ""), out int vat))
                    pozycja.Vat = vat;
                doc.Produkty.Add(pozycja);
            }
            return doc;
        }

        /// <summary>
        /// dla kamsoft.xsl
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public static PreDokument Convert(KamsoftXsl.KamsoftXsl xml)
        {
            // Faktura is a collection in this format. The check rejects a missing collection, but
            // an empty one passes and makes First() below throw InvalidOperationException.
            if (xml == null || xml?.Dokumenty?.Faktury?.Faktura == null)
                throw new Exception("Błędny plik XML");

            PreDokument doc = new PreDokument();
            // Only the first invoice in the file is converted; any further invoices are ignored.
            // First() is evaluated again for each header field.
            doc.NumerZewnetrzny = xml.Dokumenty.Faktury.Faktura.First().Naglowek.Nrfaktury;
            doc.TerminPlatnosci = xml.Dokumenty.Faktury.Faktura.First().Naglowek.Terminplatnosci;
            doc.DataUtworzenia = xml.Dokumenty.Faktury.Faktura.First().Naglowek.Datawystawienia;
            doc.DataDostawy = xml.Dokumenty.Faktury.Faktura.First().Naglowek.Datasprzedazy;
            doc.WartoscPoRabacieBrutto = xml.Dokumenty.Faktury.Faktura.First().Naglowek.Wartoscbrutto;
            if (doc.DataUtworzenia < doc.TerminPlatnosci)
                doc.RodzajPlatnosci = "Kredyt kupiecki";

            // The partner is selected and falls back exactly as in the Kamsoft overload, only the
            // lists sit under Dokumenty.
            try
            {
                //mój NIP
                string mojNIP = UstawieniaGlobalne.ERPHelper.MojNip();
                if (string.IsNullOrWhiteSpace(mojNIP))
                    throw new Exception("błąd");
                // Same rule as the Kamsoft format: the first partner whose normalized NIP differs
                // from the own NIP; a null Nip differs from it.
                KamsoftXsl.Kontrahent klient = xml.Dokumenty.Kontrahenci.Kontrahent.FirstOrDefault(x => x.Nip?.Replace("-", "").Replace(" ", "") != mojNIP);

                if (klient != null)
                {
                    doc.Klient = new PreKlient
                    {
                        Nazwa = klient.Nazwa,
                        NIP = klient.Nip?.Replace("-", "").Replace(" ", ""),
                        Symbol = klient.Nip?.Replace("-", "").Replace(" ", ""),
                        AdresGlowny = new PreAdres
                        {
                            Nazwa = klient.Nazwa,
                            Kod = klient.Kodpocztowy,
                            Miasto = klient.Miejscowosc,
                            Ulica = klient.Ulica,
                        }
                    };
                }
                else
                    throw new Exception("blad");
            }
            catch (Exception)
            {
                // Fallback to the first partner of the file-wide list, with every field null when
                // that list is empty.
                doc.Klient = new PreKlient
                {
                    Nazwa = xml.Dokumenty.Kontrahenci.Kontrahent.FirstOrDefault()?.Nazwa,
                    NIP = xml.Dokumenty.Kontrahenci.Kontrahent.FirstOrDefault()?.Nip?.Replace("-", "").Replace(" ", ""),
                    Symbol = xml.Dokumenty.Kontrahenci.Kontrahent.FirstOrDefault()?.Nip?.Replace("-", "").Replace(" ", ""),
                    AdresGlowny = new PreAdres
                    {
                        Nazwa = xml.Dokumenty.Kontrahenci.Kontrahent.FirstOrDefault()?.Nazwa,
                        Kod = xml.Dokumenty.Kontrahenci.Kontrahent.FirstOrDefault()?.Kodpocztowy,
                        Miasto = xml.Dokumenty.Kontrahenci.Kontrahent.FirstOrDefault()?.Miejscowosc,
                        Ulica = xml.Dokumenty.Kontrahenci.Kontrahent.FirstOrDefault()?.Ulica,
                    }
                };
            }
            // Positions come from the first invoice only, while products and partners are looked
            // up in the file-wide Towary and Kontrahenci lists.
            foreach (var item in xml.Dokumenty.Faktury.Faktura.First().Pozycje.Pozycja)
            {
                PreTowar preTowar = new PreTowar();
                // A missing Towar for any position aborts the conversion, just as in the Kamsoft
                // overload.
                KamsoftXsl.Towar tow = xml.Dokumenty.Towary.Towar.FirstOrDefault(x => x.Idtowaru == item.Idtowaru);
                if (tow != null)
                {
                    preTowar.KodKreskowy = item.Kodkreskowy;
                    preTowar.Symbol = item.Kodkreskowy;
                    preTowar.Nazwa = tow.Nazwa;
                    preTowar.Opis = tow.Nazwa;
                    preTowar.Vat = tow.Stawkavat;
                    preTowar.JM = item.Jednostkamiary.ToLower();
                    preTowar.CenaKartotekowaNetto = item.Wartoscnetto / item.Ilosc;
                }
                else
                    throw new Exception("Brak informacji o towarach");
                var pozycja = new PrePozycja()
                {
                    Towar = preTowar,
                    CenaNettoPrzedRabatem = item.Wartoscnetto / item.Ilosc,
                    CenaNettoPoRabacie = item.Wartoscnetto / item.Ilosc,
                    Ilosc = item.Ilosc,
                    VatSymbol = item.Stawkavat?.Replace("%", "").Replace(" ", ""),
                };
                // The VAT parsing matches the Kamsoft overload: "8%" gives 8, and a non-numeric
                // rate leaves Vat unset.
                if (int.TryParse(item.Stawkavat?.Replace("%", "").Replace(" ", ""), out int vat))
                    pozycja.Vat = vat;
                doc.Produkty.Add(pozycja);
            }
            return doc;
        }
        /// <summary>
        /// dla softwork
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public static PreDokument Convert(Softwork.Softwork xml)
        {
            if (xml == null || xml?.Invoice?.Header == null)
                throw new Exception("Błędny plik XML");

            PreDokument doc = new PreDokument();
            doc.NumerZewnetrzny = xml.Invoice.Header.Docnumber;
            doc.DataUtworzenia = xml.Invoice.Header.Date;
            doc.DataDostawy = xml.Invoice.Header.Date;
            // The payment date is the issue date plus Paymentdays. For example, 14 gives a date
            // two weeks later and so Kredyt kupiecki, while 0 gives the same day and no credit.
            doc.TerminPlatnosci = xml.Invoice.Header.Date.AddDays(xml.Invoice.Header.Paymentdays);
            doc.WartoscPoRabacieBrutto = xml.Invoice.Header.Valuetotal;
            if (doc.DataUtworzenia < doc.TerminPlatnosci)
                doc.RodzajPlatnosci = "Kredyt kupiecki";

            //dodawanie klienta
            doc.Klient = new PreKlient
            {
                Nazwa = xml.Invoice.Header.Seller.Name,
                NIP = xml.Invoice.Header.Seller.Taxid?.Replace("-", ""),
                Symbol = xml.Invoice.Header.Seller.Taxid?.Replace("-", ""),
            };
            // The Seller is the client in this format, with only dashes removed from its tax id.
            // The address arrives as one text of the form "<code> <city>, <street>" and is parsed
            // into these three parts.
            string kod = "";
            string miasto = "";
            string ulica = "";
            // Split needs a non-null Address. Parts after the second comma are ignored.
            string[] podzAdres = xml.Invoice.Header.Seller.Address.Split(',');
            if (podzAdres.Count() > 1)
            {
                ulica = podzAdres[1].Trim();
                // Only the first two space-separated tokens are used. A multi-word city keeps its
                // first word only, and a leading space in the address gives an empty code.
                string[] kodMiasto = podzAdres[0].Split(' ');
                if (kodMiasto.Count() > 1)
                {
                    kod = kodMiasto[0].Trim();
                    miasto = kodMiasto[1].Trim();
                }
            }
            // The address is attached only when all three parts are non-blank. Otherwise
            // AdresGlowny stays as PreKlient creates it; for example, a text without a comma gives
            // no address.
            if (!string.IsNullOrWhiteSpace(kod) && !string.IsNullOrWhiteSpace(miasto) && !string.IsNullOrWhiteSpace(ulica))
            {
                PreAdres adres = new PreAdres
                {
                    Nazwa = xml.Invoice.Header.Seller.Name,
                    Kod = kod,
                    Miasto = miasto,
                    Ulica = ulica
                };
                doc.Klient.AdresGlowny = adres;
            }

            //dodawanie produktów
            foreach (var item in xml.Invoice.Items.Item)
            {
                // Productid becomes the symbol and Ean the barcode. Pricenet fills the catalogue
                // price and both position prices, so no discount is recorded.
                PreTowar preTowar = new PreTowar();
                preTowar.Symbol = item.Productid;
                preTowar.Nazwa = item.Productname;
                preTowar.Opis = item.Productname;
                // The unit is lower-cased and must not be null.
                preTowar.JM = item.Unit.ToLower();
                preTowar.KodKreskowy = item.Ean;
                // Taxrate is nullable; a null rate gives null in Towar.Vat, VatSymbol and Vat
                // alike.
                preTowar.Vat = item.Taxrate?.ToString();
                preTowar.CenaKartotekowaNetto = item.Pricenet;
                var pozycja = new PrePozycja()
                {
                    Towar = preTowar,
                    CenaNettoPrzedRabatem = item.Pricenet,
                    CenaNettoPoRabacie = item.Pricenet,
                    Ilosc = item.Quantity,
                    VatSymbol = item.Taxrate?.ToString(),
                    Vat = item.Taxrate
                };
                doc.Produkty.Add(pozycja);
            }

            return doc;
        }
        /// <summary>
        /// dla Comarch Optima
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public static PreDokument Convert(ComarchOptima xml)
        {
            if (xml == null || xml?.DOKUMENT == null || xml?.DOKUMENT?.NAGLOWEK == null)
                throw new Exception("Błędny plik XML");

            PreDokument doc = new PreDokument();
            doc.NumerZewnetrzny = xml.DOKUMENT.NAGLOWEK.NUMER_PELNY;
            // The due date is taken from the last PLATNOSC entry; a missing PLATNOSCI list or an
            // empty one gives null.
            doc.TerminPlatnosci = xml.DOKUMENT.PLATNOSCI?.PLATNOSC?.LastOrDefault()?.TERMIN;
            doc.DataUtworzenia = xml.DOKUMENT.NAGLOWEK.DATA_WYSTAWIENIA;
            doc.DataDostawy = xml.DOKUMENT.NAGLOWEK.DATA_OPERACJI;
            // KWOTY is not null-checked, so its absence throws NullReferenceException.
            doc.WartoscPoRabacieBrutto = xml.DOKUMENT.NAGLOWEK.KWOTY.RAZEM_BRUTTO;
            // Unlike the other overloads, a due date that is missing, equal to or earlier than the
            // issue date is replaced by the issue date rather than left as read.
            if (doc.DataUtworzenia < doc.TerminPlatnosci)
                doc.RodzajPlatnosci = "Kredyt kupiecki";
            else
                doc.TerminPlatnosci = doc.DataUtworzenia;

            var waluta = xml?.DOKUMENT?.NAGLOWEK?.WALUTA?.SYMBOL;
            if (!string.IsNullOrWhiteSpace(waluta) && waluta.ToUpper() != "PLN")
                doc.Waluta = xml.DOKUMENT.NAGLOWEK.WALUTA.SYMBOL;

            //dodawanie klienta
            if (xml.DOKUMENT?.NAGLOWEK?.SPRZEDAWCA != null)
            {
                // The client is chosen by priority: the seller if present, then the recipient,
                // then the payer. Only one becomes the client, and having none throws. NIP is
                // copied without removing dashes or spaces.
                doc.Klient = new PreKlient
                {
                    Nazwa = xml.DOKUMENT.NAGLOWEK.SPRZEDAWCA.NAZWA,
                    NIP = xml.DOKUMENT.NAGLOWEK.SPRZEDAWCA.NIP,
                    Symbol = xml.DOKUMENT.NAGLOWEK.SPRZEDAWCA.NIP,
                    AdresGlowny = new PreAdres
                    {
                        Nazwa = xml.DOKUMENT.NAGLOWEK.SPRZEDAWCA?.NAZWA,
                        Kod = xml.DOKUMENT.NAGLOWEK.SPRZEDAWCA.ADRES?.KOD_POCZTOWY,
                        Miasto = xml.DOKUMENT.NAGLOWEK.SPRZEDAWCA.ADRES?.MIASTO,
                        Ulica = xml.DOKUMENT.NAGLOWEK.SPRZEDAWCA.ADRES?.ULICA,
                        Panstwo = xml.DOKUMENT.NAGLOWEK.SPRZEDAWCA.ADRES?.KRAJ,
                    }
                };
            }
            else if (xml.DOKUMENT?.NAGLOWEK?.ODBIORCA != null)
            {
                // Reached only when SPRZEDAWCA is absent.
                doc.Klient = new PreKlient
                {
                    Nazwa = xml.DOKUMENT.NAGLOWEK.ODBIORCA.NAZWA,
                    NIP = xml.DOKUMENT.NAGLOWEK.ODBIORCA.NIP,
                    Symbol = xml.DOKUMENT.NAGLOWEK.ODBIORCA.NIP,
                    AdresGlowny = new PreAdres
                    {
                        Nazwa = xml.DOKUMENT.NAGLOWEK.ODBIORCA?.NAZWA,
                        Kod = xml.DOKUMENT.NAGLOWEK.ODBIORCA.ADRES?.KOD_POCZTOWY,
                        Miasto = xml.DOKUMENT.NAGLOWEK.ODBIORCA.ADRES?.MIASTO,
                        Ulica = xml.DOKUMENT.NAGLOWEK.ODBIORCA.ADRES?.ULICA,
                        Panstwo = xml.DOKUMENT.NAGLOWEK.ODBIORCA.ADRES?.KRAJ,
                    }
                };
            }
            else if(xml.DOKUMENT?.NAGLOWEK?.PLATNIK != null)
            {
                // Reached only when both SPRZEDAWCA and ODBIORCA are absent.
                doc.Klient = new PreKlient
                {
                    Nazwa = xml.DOKUMENT.NAGLOWEK.PLATNIK.NAZWA,
                    NIP = xml.DOKUMENT.NAGLOWEK.PLATNIK.NIP,
                    Symbol = xml.DOKUMENT.NAGLOWEK.PLATNIK.NIP,
                    AdresGlowny = new PreAdres
                    {
                        Nazwa = xml.DOKUMENT.NAGLOWEK.PLATNIK?.NAZWA,
                        Kod = xml.DOKUMENT.NAGLOWEK.PLATNIK.ADRES?.KOD_POCZTOWY,
                        Miasto = xml.DOKUMENT.NAGLOWEK.PLATNIK.ADRES?.MIASTO,
                        Ulica = xml.DOKUMENT.NAGLOWEK.PLATNIK.ADRES?.ULICA,
                        Panstwo = xml.DOKUMENT.NAGLOWEK.PLATNIK.ADRES?.KRAJ,
                    }
                };
            }
            else
                throw new Exception("Plik nie posiada danych o kontrahencie");

            //dodawanie produktów
            foreach (var item in xml.DOKUMENT.POZYCJE.POZYCJA)
            {
                //setowanie towaru
                PreTowar preTowar = new PreTowar();
                // Code, name, description and EAN come from TOWAR. TOWAR, CENY and STAWKA_VAT are
                // not null-checked, and a null JM throws at Trim.
                preTowar.Symbol = item.TOWAR.KOD;
                preTowar.Nazwa = item.TOWAR.NAZWA;
                preTowar.Opis = item.TOWAR.OPIS;
                preTowar.JM = item.JM.Trim();
                // The catalogue price is PO_RABACIE_PLN passed as text with kind kartotekowa. The
                // position prices below use the POCZATKOWA_WAL_DOKUMENTU and
                // PO_RABACIE_WAL_DOKUMENTU fields instead, so the two can differ on a non-PLN
                // document.
                preTowar.DodajCeneTowaru(item.CENY.PO_RABACIE_PLN.ToString(), ERodzajCenyTowaru.kartotekowa);
                // The rate is kept as text on the product and as the number itself on the
                // position.
                preTowar.Vat = item.STAWKA_VAT.STAWKA.ToString();
                preTowar.KodKreskowy = item.TOWAR.EAN;

                //setowanie pozycji
                var pozycja = new PrePozycja()
                {
                    Towar = preTowar,
                    CenaNettoPrzedRabatem = item.CENY.POCZATKOWA_WAL_DOKUMENTU,
                    CenaNettoPoRabacie = item.CENY.PO_RABACIE_WAL_DOKUMENTU,
                    Vat = item.STAWKA_VAT.STAWKA
                };

                //dodawanie ilości do pozycji
                try
                {
                    // Any failure from PobierzDecimal is rethrown as a plain Exception whose
                    // message prefixes the original one. The original exception is not attached as
                    // inner, and the whole conversion stops.
                    pozycja.Ilosc = PobierzDecimal(item.ILOSC);
                }
                catch (Exception ex)
                {
                    throw new Exception("Błąd podczas pobierania ilości: " + ex.Message);
                }

                doc.Produkty.Add(pozycja);
            }
            return doc;
        }
    }
}
