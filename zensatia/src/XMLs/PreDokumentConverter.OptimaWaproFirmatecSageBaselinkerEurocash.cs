/*
 * Turns supplier invoices, read from several XML schemas or from a fixed-layout DataTable, into
 * the common PreDokument model; one overload builds ErpLinkerDocuments instead. Each overload is
 * independent: it checks the root node, copies the header (external number, issue, delivery and
 * due dates, totals), marks the payment "Kredyt kupiecki" when the due date falls after the issue
 * date, sets Waluta only for a non-PLN code, and maps the issuing party into PreKlient. It then
 * walks the line items, building a PreTowar (the product card) and a PrePozycja (quantity, prices,
 * VAT) for each and appending it to Produkty. The overloads share no state; several use
 * PobierzDecimal to parse numbers.
 */
using zenrilor.PreEncjeERP;
using zensatia.XMLs.ComarchOptimaBezNameSpace;
using zensatia.XMLs.Firmatec;
using zensatia.XMLs.Invoice2;
using zensatia.XMLs.Mistral;
using zensatia.XMLs.Wapro;
using erpLinker_EDI_XML;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

namespace zensatia.XMLs
{
    public static partial class PreDokumentConverter
    {
        public static PreDokument Convert(ComarchOptimaBezNameSpace.ComarchOptimaBezNameSpace xml)
        {
            // Only the root, DOKUMENT and NAGLOWEK are checked here. KWOTY, SPRZEDAWCA, ADRES and
            // POZYCJE are dereferenced directly below, so if one of them is missing the method
            // throws a NullReferenceException rather than this message.
            if (xml == null || xml?.DOKUMENT == null || xml?.DOKUMENT?.NAGLOWEK == null)
            {
                // Callers get a plain Exception, so they can only tell a rejected file apart from
                // other failures by its message text.
                throw new Exception("Błędny plik XML");
            }

            PreDokument _preDoc = new PreDokument()
            {
                NumerZewnetrzny = xml.DOKUMENT.NAGLOWEK.NUMER_PELNY,
                TerminPlatnosci = xml.DOKUMENT.PLATNOSCI?.PLATNOSC?.TERMIN
            };

            // The due date is read from PLATNOSCI first. The header's PLATNOSC is used only when
            // that gives null.
            _preDoc.TerminPlatnosci = _preDoc.TerminPlatnosci ?? xml.DOKUMENT.NAGLOWEK?.PLATNOSC?.TERMIN;
            _preDoc.DataUtworzenia = xml.DOKUMENT.NAGLOWEK.DATA_WYSTAWIENIA;
            _preDoc.DataDostawy = xml.DOKUMENT.NAGLOWEK.DATA_OPERACJI;
            _preDoc.WartoscPoRabacieBrutto = xml.DOKUMENT.NAGLOWEK.KWOTY.RAZEM_BRUTTO;

            // If TerminPlatnosci is still null, the lifted comparison is false and the else branch
            // runs. For example, issued on day 1 and due on day 14 gives trade credit; due on day
            // 1 or earlier does not.
            if (_preDoc.DataUtworzenia < _preDoc.TerminPlatnosci)
            {
                _preDoc.RodzajPlatnosci = "Kredyt kupiecki";
            }
            else
            {
                // Only this overload overwrites a due date that is not later than issue, or is
                // missing, with the issue date. The others keep the source value.
                _preDoc.TerminPlatnosci = _preDoc.DataUtworzenia;
            }

            string symbol = xml?.DOKUMENT?.NAGLOWEK?.WALUTA?.SYMBOL;

            // A blank code, or PLN in any letter case, leaves Waluta unset, so the document is
            // treated as being in the default currency.
            if (!string.IsNullOrWhiteSpace(symbol))
            {
                if (symbol.ToUpper() != "PLN")
                {
                    _preDoc.Waluta = xml.DOKUMENT.NAGLOWEK.WALUTA.SYMBOL;
                }
            }

            // The seller of the incoming invoice becomes the Klient. Its NIP doubles as the
            // Symbol, so the client is looked up by tax ID.
            _preDoc.Klient = new PreKlient()
            {
                Nazwa = xml.DOKUMENT.NAGLOWEK.SPRZEDAWCA.NAZWA,
                NIP = xml.DOKUMENT.NAGLOWEK.SPRZEDAWCA.NIP,
                Symbol = xml.DOKUMENT.NAGLOWEK.SPRZEDAWCA.NIP,
                AdresGlowny = new PreAdres()
                {
                    Nazwa = xml.DOKUMENT.NAGLOWEK.SPRZEDAWCA.NAZWA,
                    Kod = xml.DOKUMENT.NAGLOWEK.SPRZEDAWCA.ADRES.KOD_POCZTOWY,
                    Miasto = xml.DOKUMENT.NAGLOWEK.SPRZEDAWCA.ADRES.MIASTO,
                    Ulica = xml.DOKUMENT.NAGLOWEK.SPRZEDAWCA.ADRES.ULICA,
                    Panstwo = xml.DOKUMENT.NAGLOWEK.SPRZEDAWCA.ADRES.KRAJ
                }
            };


            foreach (POZYCJA a in xml.DOKUMENT.POZYCJE.POZYCJA)
            {
                PreTowar t = new PreTowar()
                {
                    Symbol = a.TOWAR.KOD,
                    Nazwa = a.TOWAR.NAZWA,
                    Opis = a.TOWAR.OPIS,
                    JM = a.JM.Trim()
                };

                if (a.CENY != null)
                {
                    // The product's card price is the after-discount net price in PLN. The
                    // position below takes its prices in the document currency instead.
                    t.DodajCeneTowaru(a.CENY.PO_RABACIE_PLN.ToString(), ERodzajCenyTowaru.Netto);
                }

                t.Vat = a.STAWKA_VAT.STAWKA.ToString();
                t.KodKreskowy = a.TOWAR.EAN;

                PrePozycja p = new PrePozycja();
                p.Towar = t;
                p.Vat = a.STAWKA_VAT.STAWKA;

                // When CENY is absent there are no unit prices. The position then carries
                // whole-line values, and the net and gross amounts fill both the with-discount and
                // without-discount fields, since no discount can be told apart.
                if (a.CENY != null)
                {
                    p.CenaNettoPrzedRabatem = a.CENY.POCZATKOWA_WAL_DOKUMENTU;
                    p.CenaNettoPoRabacie = a.CENY.PO_RABACIE_WAL_DOKUMENTU;
                }
                else
                {
                    p.WartoscCalejPozycjiNetto = a.WARTOSC_NETTO;
                    p.WartoscCalejPozycjiNettoZRabatem = a.WARTOSC_NETTO;
                    p.WartoscCalejPozycjiBrutto = a.WARTOSC_BRUTTO;
                    p.WartoscCalejPozycjiBruttoZRabatem = a.WARTOSC_BRUTTO;
                }

                // The wrapper keeps only the original message. The inner exception and its stack
                // trace are not attached.
                try
                {
                    p.Ilosc = PobierzDecimal(a.ILOSC);
                }
                catch (Exception e)
                {
                    throw new Exception("Błąd podczas pobierania ilości: " + e.Message);
                }

                _preDoc.Produkty.Add(p);
            }


            return _preDoc;
        }

        public static PreDokument Convert(Wapro.Wapro xml)
        {
            // InvoiceSummary, InvoiceParties and InvoiceLines are not checked and are dereferenced
            // directly below.
            if (xml == null || xml?.InvoiceHeader == null)
            {
                throw new Exception("Błędny plik XML");
            }

            PreDokument _preDoc = new PreDokument()
            {
                NumerZewnetrzny = xml.InvoiceHeader.Number,
                TerminPlatnosci = xml.InvoiceHeader.PaymentDueDate,
                DataUtworzenia = xml.InvoiceHeader.InvoiceDate,
                DataDostawy = xml.InvoiceHeader.SalesDate,
                WartoscPoRabacieBrutto = xml.InvoiceSummary.TotalGrossAmount,
            };

            // There is no else branch here. A due date on or before the issue date is kept as it
            // is, and RodzajPlatnosci stays unset.
            if (_preDoc.DataUtworzenia < _preDoc.TerminPlatnosci)
            {
                _preDoc.RodzajPlatnosci = "Kredyt kupiecki";
            }

            string symbol = xml.InvoiceHeader.Currency;

            if (!string.IsNullOrWhiteSpace(symbol))
            {
                if (symbol.ToUpper() != "PLN")
                {
                    _preDoc.Waluta = symbol;
                }
            }

            _preDoc.Klient = new PreKlient()
            {
                Nazwa = xml.InvoiceParties.Seller?.Company?.Name,
                NIP = xml.InvoiceParties.Seller?.Company?.TaxID,
                Symbol = xml.InvoiceParties.Seller?.Company?.TaxID,
                AdresGlowny = new PreAdres()
                {
                    Nazwa = xml.InvoiceParties.Seller?.Company?.Name,
                    Kod = xml.InvoiceParties.Seller?.Company?.PostalCode,
                    Miasto = xml.InvoiceParties.Seller?.Company?.CityName,
                    Ulica = xml.InvoiceParties.Seller?.Company?.Address1,
                    Panstwo = xml.InvoiceParties.Seller?.Company?.Country
                }
            };


            foreach (Wapro.Line a in xml.InvoiceLines.Line)
            {
                // The EAN serves as the product symbol, and the supplier's own code goes to
                // SymbolDostawcy. Nazwa dereferences Detail directly, so a line without Detail
                // throws here, and a null UnitOfMeasure throws on Trim.
                PreTowar t = new PreTowar()
                {
                    Symbol = a.Detail?.EAN,
                    SymbolDostawcy = a.Detail?.SupplierItemCode,
                    Nazwa = a.Detail.Description,
                    Opis = a.Detail.Description,
                    JM = a.Detail?.UnitOfMeasure.Trim(),
                };

                // The discounted unit price becomes the product's net card price. The undiscounted
                // price is kept only on the position.
                t.DodajCeneTowaru(a.Detail.UnitPriceAfterDiscount.ToString(), ERodzajCenyTowaru.Netto);


                t.Vat = a.Detail?.TaxRate.ToString();
                t.KodKreskowy = a.Detail?.EAN;

                PrePozycja p = new PrePozycja();
                p.Towar = t;
                p.CenaNettoPrzedRabatem = a.Detail.UnitPrice;
                p.CenaNettoPoRabacie = a.Detail.UnitPriceAfterDiscount;
                p.Ilosc = a.Detail.Quantity;
                p.Vat = a.Detail.TaxRate;


                _preDoc.Produkty.Add(p);
            }

            return _preDoc;
        }

        public static PreDokument Convert(Document xml)
        {
            // Only the root and DocumentType are checked. Products is dereferenced later without a
            // check.
            if (xml == null || xml?.DocumentType == null)
            {
                throw new Exception("Błędny plik XML");
            }

            // The source has no separate delivery date, so the issue date is used for both.
            // PaymentMethod is the starting payment type and is replaced below when the due date
            // is later than the issue date.
            PreDokument _preDoc = new PreDokument()
            {
                NumerZewnetrzny = xml.DocumentType.DocumentNumber,
                RodzajPlatnosci = xml.DocumentType.PaymentMethod,
                TerminPlatnosci = xml.DocumentType.DateTermPayment,
                DataUtworzenia = xml.DocumentType.DateOfIssue,
                DataDostawy = xml.DocumentType.DateOfIssue,
            };

            if (_preDoc.DataUtworzenia < _preDoc.TerminPlatnosci)
            {
                _preDoc.RodzajPlatnosci = "Kredyt kupiecki";
            }

            _preDoc.Klient = new PreKlient()
            {
                Nazwa = xml.DocumentType.DataOfTradesman?.TradesmanName,
                NIP = xml.DocumentType.DataOfTradesman?.TradesmanNIP,
                Symbol = xml.DocumentType.DataOfTradesman?.TradesmanNIP
            };



            // The address arrives as one string shaped like "CODE CITY, STREET". The part before
            // the first comma is split on spaces: the first word becomes Kod and only the second
            // word becomes Miasto. The text after the first comma becomes Ulica untrimmed, so it
            // keeps its leading space.
            PreAdres ad = new PreAdres();
            ad.Nazwa = xml.DocumentType.DataOfTradesman?.TradesmanName;

            if (xml.DocumentType.DataOfTradesman?.TradesmanAdress != null)
            {
                var arr = xml.DocumentType.DataOfTradesman?.TradesmanAdress.Split(',');

                if (arr.Length > 0)
                {
                    var arr2 = arr[0].Split(' ');

                    if (arr2.Length > 0)
                    {
                        ad.Kod = arr2[0];
                    }
                    if (arr2.Length > 1)
                    {
                        ad.Miasto = arr2[1];
                    }
                }
                if (arr.Length > 1)
                {
                    ad.Ulica = arr[1];
                }

                // The address is attached only when the source has one. Otherwise Klient keeps
                // whatever AdresGlowny PreKlient starts with.
                _preDoc.Klient.AdresGlowny = ad;
            }


            foreach (Product a in xml.Products.Product)
            {
                PreTowar t = new PreTowar()
                {
                    Symbol = a.ProductSymbol,
                    Nazwa = a.ProductName,
                    Opis = a.ProductName,
                    JM = a.ProductUnit.Trim(),
                };




                // The source gives gross prices with a textual rate, so net is computed as gross
                // divided by (1 + rate/100). A rate of "23" gives 0.23, and a gross price of 123
                // gives a net of 100. No rounding is applied, so 10 / 1.23 stays 8.1300813… at
                // full decimal precision.
                decimal vat = PobierzDecimal(a.ProductVatRate);
                decimal stawka = vat / 100;
                decimal cena = a.ProductGrossPrice / (stawka + 1);

                t.DodajCeneTowaru(cena.ToString(), ERodzajCenyTowaru.Netto);
                // The product keeps the raw rate text, while the position below gets the parsed
                // number.
                t.Vat = a.ProductVatRate.ToString();

                PrePozycja p = new PrePozycja();
                p.Towar = t;
                p.CenaNettoPrzedRabatem = cena;
                // No discount information exists in this format, so the same net price fills both
                // the before-discount and after-discount fields.
                p.CenaNettoPoRabacie = cena;
                p.Ilosc = a.ProductQuantity;
                p.Vat = vat;


                _preDoc.Produkty.Add(p);
            }


            return _preDoc;
        }

        /// <summary>
        /// Maps the InvoiceHeader / InvoiceParties / InvoiceLines layout field for field, the same
        /// way as the second overload, including the same unchecked nodes and trade-credit rule.
        /// </summary>
        public static PreDokument Convert(Firmatec.Firmatec xml)
        {
            if (xml == null || xml?.InvoiceHeader == null)
            {
                throw new Exception("Błędny plik XML");
            }

            PreDokument _preDoc = new PreDokument()
            {
                NumerZewnetrzny = xml.InvoiceHeader.Number,
                TerminPlatnosci = xml.InvoiceHeader.PaymentDueDate,
                DataUtworzenia = xml.InvoiceHeader.InvoiceDate,
                DataDostawy = xml.InvoiceHeader.SalesDate,
                WartoscPoRabacieBrutto = xml.InvoiceSummary.TotalGrossAmount,
            };

            if (_preDoc.DataUtworzenia < _preDoc.TerminPlatnosci)
            {
                _preDoc.RodzajPlatnosci = "Kredyt kupiecki";
            }

            string symbol = xml.InvoiceHeader.Currency;

            if (!string.IsNullOrWhiteSpace(symbol))
            {
                if (symbol.ToUpper() != "PLN")
                {
                    _preDoc.Waluta = symbol;
                }
            }

            _preDoc.Klient = new PreKlient()
            {
                Nazwa = xml.InvoiceParties.Seller?.Company?.Name,
                NIP = xml.InvoiceParties.Seller?.Company?.TaxID,
                Symbol = xml.InvoiceParties.Seller?.Company?.TaxID,
                AdresGlowny = new PreAdres()
                {
                    Nazwa = xml.InvoiceParties.Seller?.Company?.Name,
                    Kod = xml.InvoiceParties.Seller?.Company?.PostalCode,
                    Miasto = xml.InvoiceParties.Seller?.Company?.CityName,
                    Ulica = xml.InvoiceParties.Seller?.Company?.Address1,
                    Panstwo = xml.InvoiceParties.Seller?.Company?.Country
                }
            };


            // Each line needs Detail and a non-null UnitOfMeasure, as in the matching overload
            // above.
            foreach (Firmatec.Line a in xml.InvoiceLines.Line)
            {
                PreTowar t = new PreTowar()
                {
                    Symbol = a.Detail?.EAN,
                    SymbolDostawcy = a.Detail?.SupplierItemCode,
                    Nazwa = a.Detail.Description,
                    Opis = a.Detail.Description,
                    JM = a.Detail?.UnitOfMeasure.Trim(),
                };

                t.DodajCeneTowaru(a.Detail.UnitPriceAfterDiscount.ToString(), ERodzajCenyTowaru.Netto);


                t.Vat = a.Detail?.TaxRate.ToString();
                t.KodKreskowy = a.Detail?.EAN;

                PrePozycja p = new PrePozycja();
                p.Towar = t;
                p.CenaNettoPrzedRabatem = a.Detail.UnitPrice;
                p.CenaNettoPoRabacie = a.Detail.UnitPriceAfterDiscount;
                p.Ilosc = a.Detail.Quantity;
                p.Vat = a.Detail.TaxRate;


                _preDoc.Produkty.Add(p);
            }

            return _preDoc;
        }

        public static PreDokument Convert(zensatia.XMLs.Sage.SageSymfonia xml)
        {
            if (xml == null || xml?.DokumentHandlowy == null)
            {
                throw new Exception("Błędny plik XML");
            }

            PreDokument _preDoc = new PreDokument()
            {
                NumerZewnetrzny = xml.DokumentHandlowy.NumerDokumentu,
                TerminPlatnosci = xml.DokumentHandlowy.DataPlatnosci,
                DataUtworzenia = xml.DokumentHandlowy.DataWystawienia,
                DataDostawy = xml.DokumentHandlowy.DataSprzedazy,
                WartoscPoRabacieBrutto = xml.DokumentHandlowy.Stopka.KwotaVAT.Netto + xml.DokumentHandlowy.Stopka.KwotaVAT.VAT
            };

            if (_preDoc.DataUtworzenia < _preDoc.TerminPlatnosci)
            {
                _preDoc.RodzajPlatnosci = "Kredyt kupiecki";
            }

            _preDoc.Klient = new PreKlient()
            {
                Nazwa = xml.DokumentHandlowy.Wystawca?.Nazwa,
                NIP = xml.DokumentHandlowy.Wystawca?.NIP,
                Symbol = xml.DokumentHandlowy.Wystawca?.NIP,
                AdresGlowny = new PreAdres()
                {
                    Nazwa = xml.DokumentHandlowy.Wystawca?.Nazwa,
                    Kod = xml.DokumentHandlowy.Wystawca?.KodPocztowy,
                    Miasto = xml.DokumentHandlowy.Wystawca?.Miejscowosc,
                    Ulica = xml.DokumentHandlowy.Wystawca?.Ulica + " " + xml.DokumentHandlowy.Wystawca?.NumerDomu + " " + xml.DokumentHandlowy.Wystawca?.NumerLokalu,
                    Panstwo = xml.DokumentHandlowy.Wystawca?.Kraj
                }
            };

            // Trim removes only outer spaces. A missing house number with a flat number present
            // leaves a double space inside, and a null Wystawca leaves an empty string.
            _preDoc.Klient.AdresGlowny.Ulica = _preDoc.Klient.AdresGlowny.Ulica.Trim();

            foreach (zensatia.XMLs.Sage.PozycjaDokumentu a in xml.DokumentHandlowy.PozycjaDokumentu)
            {
                PreTowar t = new PreTowar()
                {
                    Symbol = a.Towar?.Kod,
                    Nazwa = a.Towar?.Nazwa?.Opis,
                    Opis = a.Towar?.Nazwa?.Opis,
                    JM = a.Towar.JednostkaMiary?.Ewidencyjna,
                };

                // The same Cena fills the card price and both position prices, because no discount
                // is mapped from this format.
                t.DodajCeneTowaru(a.Cena.ToString(), ERodzajCenyTowaru.Netto);
                t.Vat = a.StawkaVAT;
                t.KodKreskowy = a.Towar?.KodPaskowy;

                PrePozycja p = new PrePozycja();
                p.Towar = t;
                p.CenaNettoPrzedRabatem = a.Cena;
                p.CenaNettoPoRabacie = a.Cena;
                p.Ilosc = a.Ilosc;


                // StawkaVAT is text. The product keeps it as is, and the position gets it parsed
                // through PobierzDecimal.
                p.Vat = PobierzDecimal(a.StawkaVAT);
                _preDoc.Produkty.Add(p);
            }

            return _preDoc;
        }

        public static PreDokument Convert(Invoice xml)
        {
            if (xml == null || xml?.InvoiceHeader == null)
            {
                throw new Exception("Błędny plik XML");
            }

            PreDokument _preDoc = new PreDokument()
            {
                NumerZewnetrzny = xml.InvoiceHeader.InvoiceNumber,
                TerminPlatnosci = Funkcje.PobierzDate(xml.InvoiceHeader.InvoiceDueDate),
                DataUtworzenia = Funkcje.PobierzDate(xml.InvoiceHeader.Date).Value,
                DataDostawy = Funkcje.PobierzDate(xml.InvoiceHeader.Date).Value,
            };
            // The summary is optional here, unlike in the other overloads, which read their totals
            // without a check.
            if (xml.InvoiceSummary != null)
            {
                _preDoc.WartoscPoRabacieBrutto = xml.InvoiceSummary.GrossValue;
            }

            if (_preDoc.DataUtworzenia < _preDoc.TerminPlatnosci)
            {
                _preDoc.RodzajPlatnosci = "Kredyt kupiecki";
            }

            string symbol = xml.InvoiceHeader.InvoiceCurrencyCoded;

            if (!string.IsNullOrWhiteSpace(symbol))
            {
                if (symbol.ToUpper() != "PLN")
                {
                    _preDoc.Waluta = symbol;
                }
            }

            _preDoc.Klient = new PreKlient()
            {
                Nazwa = xml.InvoiceParty.SellerParty?.Name,
                NIP = xml.InvoiceParty.SellerParty?.TaxID,
                Symbol = xml.InvoiceParty.SellerParty?.TaxID,
                AdresGlowny = new PreAdres()
                {
                    Nazwa = xml.InvoiceParty.SellerParty?.Name,
                    Kod = xml.InvoiceParty.SellerParty?.PostalCode,
                    Miasto = xml.InvoiceParty.SellerParty?.City,
                    Ulica = xml.InvoiceParty.SellerParty?.Street,
                    Panstwo = xml.InvoiceParty.SellerParty?.Country
                }
            };


            foreach (Invoice2.Item a in xml.InvoiceDetail.Item)
            {
                PreTowar t = new PreTowar()
                {
                    Symbol = a?.EAN,
                    Nazwa = a?.Name,
                    Opis = a?.Name,
                    JM = a?.UnitOfMeasure.Trim(),
                };

                t.DodajCeneTowaru(a.UnitPriceValue.ToString(), ERodzajCenyTowaru.Netto);
                // This format gives no numeric rate on the position. TaxPercent goes to VatSymbol,
                // and p.Vat is left unset.
                t.Vat = a.TaxPercent;
                t.KodKreskowy = a?.EAN;

                PrePozycja p = new PrePozycja();
                p.Towar = t;
                // Only the before-discount unit price is set. The discounted amount arrives as the
                // line's net value in WartoscCalejPozycjiNettoZRabatem.
                p.CenaNettoPrzedRabatem = a.UnitPriceValue;
                p.Ilosc = a.QuantityValue;
                p.VatSymbol = a?.TaxPercent;
                p.WartoscCalejPozycjiNettoZRabatem = a.MonetaryNetValue;
                _preDoc.Produkty.Add(p);
            }

            // The net total is set only here. The gross total repeats the assignment made before
            // the loop.
            if (xml.InvoiceSummary != null)
            {
                _preDoc.WartoscPoRabacieNetto = xml.InvoiceSummary.NetValue;
                _preDoc.WartoscPoRabacieBrutto = xml.InvoiceSummary.GrossValue;
            }

            return _preDoc;
        }

        public static ErpLinkerDocuments Convert(zensatia.XMLs.Baselinker.Invoices xml)
        {
            if (xml == null || xml?.Invoice == null)
            {
                throw new Exception("Błędny plik XML");
            }

            // Each source invoice becomes one EDocument in the returned list, in source order. An
            // empty Invoice list gives an empty Documents list.
            ErpLinkerDocuments preDocs = new ErpLinkerDocuments();
            preDocs.Documents = new List<EDocument>();


            for (int i = 0; i < xml.Invoice.Count; i++)
            {
                zensatia.XMLs.Baselinker.Invoice b = xml.Invoice[i];

                EDocument _preDoc = new EDocument()
                {
                    Type = EDocumentType.Invoice,
                    NumberExternal = b.Invoice_number,
                    CreationDate = b.Date_invoice,
                    DeliveryDate = b.Date_sell,
                    PaymentDueDate = b.Date_sell
                };
                if (!string.IsNullOrWhiteSpace(b.Currency))
                {
                    _preDoc.Currency = b.Currency;
                }

                if (_preDoc.DeliveryDateField < _preDoc.PaymentDueDateField)
                {
                    _preDoc.PaymentTypeName = "Kredyt kupiecki";
                }

                // Here the party mapped is the buyer from the client data, not the issuer. Dashes
                // and spaces are stripped from the tax ID, so "123-456-78-90" becomes
                // "1234567890".
                _preDoc.Buyer = new AddressData()
                {
                    City = b.Client_information?.Invoice_city,
                    CompanyName = b.Client_information?.Invoice_fullname,
                    Country = b.Client_information?.Invoice_country,
                    PostCode = b.Client_information?.Invoice_postcode,
                    Street = b.Client_information?.Invoice_address,
                    TaxID = b.Client_information?.Invoice_nip?.Replace("-", "")?.Replace(" ", "")
                };

                _preDoc.Items = new List<DocumentItem>();

                foreach (var a in b.Items.Item)
                {
                    // Prices here are gross. AmountWithTax is unit gross times quantity, so 12.30
                    // × 3 gives 36.90, and UnitPriceAfterDiscount holds the gross unit price.
                    DocumentItem d = new DocumentItem()
                    {
                        AmountWithTax = a.Item_price_bruttoField * a.Item_quantityField,
                        Description = a.Item_name,
                        Name = a.Item_name,
                        Quantity = a.Item_quantityField,
                        SKU = a.Item_sku,
                        TaxCode = a.Item_tax_rate,
                        UnitPriceAfterDiscount = a.Item_price_bruttoField
                    };

                    _preDoc.Items.Add(d);
                }
                _preDoc.PaymentTypeName = b.Payment;
                // The totals come from the invoice's own gross and net fields and are not summed
                // from the items.
                _preDoc.Summary.TotalWithTax = b.Total_price_bruttoField;
                _preDoc.Summary.Subtotal = b.Total_price_nettoField;

                preDocs.Documents.Add(_preDoc);
            }


            return preDocs;
        }

        /// <summary>
        /// Reads a fixed grid. Row 0 holds the date (column 1), the number (3) and the payment type
        /// (4). Row 2 holds the client: tax ID (1), name (2), street (3), postcode (4) and city
        /// (5). Items start at row 3. A table with fewer than three rows throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static PreDokument ConvertFromEurocash(DataTable dTable)
        {
            PreDokument _preDokument = new PreDokument();

            // The date is parsed with the current culture. If parsing fails, DataUtworzenia keeps
            // its default. No due date is read, so TerminPlatnosci is never set here.
            if (DateTime.TryParse(dTable.Rows[0][1].ToString(), out var dataUtworzenia))
            {
                _preDokument.DataUtworzenia = dataUtworzenia;
            }

            _preDokument.NumerZewnetrzny = dTable.Rows[0][3].ToString();
            _preDokument.RodzajPlatnosci = dTable.Rows[0][4].ToString();

            _preDokument.Klient = new PreKlient()
            {
                NIP = dTable.Rows[2][1].ToString()?.Replace("-", "").Replace(" ", ""),
                Symbol = dTable.Rows[2][1].ToString()?.Replace("-", "").Replace(" ", ""),
                Nazwa = dTable.Rows[2][2].ToString(),
                AdresGlowny = new PreAdres()
                {
                    Nazwa = dTable.Rows[2][2].ToString(),
                    Ulica = dTable.Rows[2][3].ToString(),
                    Kod = dTable.Rows[2][4].ToString(),
                    Miasto = dTable.Rows[2][5].ToString()
                }
            };



            // Replaces whatever list PreDokument starts with, so Produkty holds only the rows read
            // below.
            _preDokument.Produkty = new List<PrePozycja>();

            for (int i = 3; i < dTable.Rows.Count; i++)
            {
                // Item rows must be marked "FP" in column 0. Reading stops at the first unmarked
                // row, so any "FP" rows after it are ignored.
                if (dTable.Rows[i][0].ToString() != "FP")
                {
                    break;
                }

                // The columns map to symbol (1), name (2), unit (3), VAT text (6), classification
                // code (7) and barcode (9). Column 8 is not read.
                PrePozycja p = new PrePozycja()
                {
                    Towar = new PreTowar()
                    {
                        Symbol = dTable.Rows[i][1].ToString(),
                        Nazwa = dTable.Rows[i][2].ToString(),
                        JM = dTable.Rows[i][3].ToString(),
                        PKWiU = dTable.Rows[i][7].ToString(),
                        KodKreskowy = dTable.Rows[i][9].ToString(),
                        Vat = dTable.Rows[i][6].ToString()
                    }
                };

                // A comma is read as the decimal separator like a dot, whatever the current
                // culture, so "12.5" and "12,5" read as 12.5. A value that fails to parse leaves
                // the quantity or price unset instead of throwing.
                if (decimal.TryParse(dTable.Rows[i][4].ToString()?.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out var ilosc))
                {
                    p.Ilosc = ilosc;
                }

                if (decimal.TryParse(dTable.Rows[i][5].ToString()?.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out var cena))
                {
                    // Only the after-discount net price is filled. CenaNettoPrzedRabatem stays
                    // unset.
                    p.CenaNettoPoRabacie = cena;
                }

                _preDokument.Produkty.Add(p);
            }


            return _preDokument;
        }

        public static PreDokument Convert(Faktura xml)
        {
            // Only the root and Naglowek are checked. Razem, Sprzedawca and Pozycje are
            // dereferenced directly.
            if (xml == null || xml?.Naglowek == null)
            {
                throw new Exception("Błędny plik XML");
            }

            PreDokument _preDoc = new PreDokument()
            {
                NumerZewnetrzny = xml.Naglowek.Numer,
                TerminPlatnosci = xml.Naglowek.Termin_platnosciField,
                DataUtworzenia = (DateTime)xml.Naglowek.DataField,
                DataDostawy = (DateTime)xml.Naglowek.DataField,
                WartoscPoRabacieNetto = xml.Razem.Wartosc_nettoField,
                WartoscPoRabacieBrutto = xml.Razem.Wartosc_bruttoField,
            };


            if (_preDoc.DataUtworzenia < _preDoc.TerminPlatnosci)
            {
                _preDoc.RodzajPlatnosci = "Kredyt kupiecki";
            }

            // No country or currency is read from this format, so Panstwo and Waluta stay unset.
            _preDoc.Klient = new PreKlient()
            {
                Nazwa = xml.Naglowek.Sprzedawca.Nazwa,
                NIP = xml.Naglowek.Sprzedawca.NIP,
                Symbol = xml.Naglowek.Sprzedawca.NIP,
                AdresGlowny = new PreAdres()
                {
                    Nazwa = xml.Naglowek.Sprzedawca.Nazwa,
                    Kod = xml.Naglowek.Sprzedawca.Kod,
                    Miasto = xml.Naglowek.Sprzedawca.Miejscowosc,
                    Ulica = xml.Naglowek.Sprzedawca.Adres
                }
            };

            foreach (Pozycja a in xml.Pozycje.Pozycja)
            {
                PreTowar t = new PreTowar()
                {
                    Symbol = a.Indeks,
                    Nazwa = a.Nazwa + a.NazwaCD,
                    Opis = a.Nazwa + a.NazwaCD,
                    JM = a.Jednostka,
                };

                // The card price is set directly rather than through DodajCeneTowaru, unlike the
                // other overloads.
                t.CenaKartotekowaNetto = a.Cena_nettoField;
                t.Vat = a.KodVat.Trim();

                t.KodKreskowy = a.EAN;



                PrePozycja p = new PrePozycja();
                p.Towar = t;
                p.CenaNettoPrzedRabatem = a.Cena_netto_przed_rabatemField;
                p.CenaNettoPoRabacie = a.Cena_nettoField;
                p.Ilosc = a.IloscField;
                // The trimmed VAT code goes to VatSymbol only. p.Vat is left unset, as in the
                // Invoice overload.
                p.VatSymbol = a.KodVat.Trim();



                _preDoc.Produkty.Add(p);
            }

            return _preDoc;
        }
    }
}
