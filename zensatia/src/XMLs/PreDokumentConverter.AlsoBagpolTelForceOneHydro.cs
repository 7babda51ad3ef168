/*
 * Converts seven supplier XML shapes (Also, Inv, Faktura, Bagpol, TelForceOne, DocumentOrder and
 * InvoiceHydro) into one common PreDokument, one Convert overload per shape. Each overload follows
 * the same path. It rejects input with no header, copies the document number, dates and totals,
 * and decides RodzajPlatnosci from the due date or a payment code. It then builds a PreKlient from
 * the issuing or buying party and adds one PrePozycja with its own PreTowar for each line item.
 * The overloads share no state. Text fields are parsed through PobierzDecimal, PobierzDateStamp or
 * Funkcje.PobierzDate.
 */
using zenrilor.PreEncjeERP;
using zensatia.XMLs.Also;
using zensatia.XMLs.Inv;
using System;
using System.Linq;
using PreDokument = zenrilor.PreEncjeERP.PreDokument;

namespace zensatia.XMLs {
    public static partial class PreDokumentConverter {
        /// <summary>
        /// Reads an Also invoice, where most values sit in typed lists and are picked by their Type
        /// attribute with FirstOrDefault.
        /// </summary>
        public static PreDokument Convert(zensatia.XMLs.Also.Invoice xml) {
            if(xml == null || xml?.Header == null) {
                throw new Exception("Błędny plik XML");
            }

            var wynik = new PreDokument();
            // Every DocumentReference must have both DocumentNumber and DateStamp, because this
            // predicate and the next one dereference them before testing Type.
            wynik.NumerZewnetrzny = xml.Header.DocumentReference.FirstOrDefault(x => x.DocumentNumber.Type == "Invoice")?.DocumentNumber?.Text;

            var data = PobierzDateStamp(xml.Header.DocumentReference.FirstOrDefault(x => x.DateStamp.Type == "Invoice")?.DateStamp?.Text);

            // When no "Invoice" date stamp parses, DataUtworzenia and DataDostawy keep their
            // defaults from PreDokument.
            if(data.HasValue) {
                wynik.DataUtworzenia = data.Value;
                wynik.DataDostawy = data.Value;
            }

            wynik.TerminPlatnosci = PobierzDateStamp(xml.Header.DateStamp.FirstOrDefault(x=> x.Type== "Due")?.Text);
            wynik.WartoscPoRabacieBrutto = PobierzDecimal(xml.CalculationSum.MonetaryAmount.FirstOrDefault(x => x.Type == "SumGros")?.Text);

            // This is a lifted comparison on the nullable due date. For example, an invoice issued
            // on day 1 and due on day 15 becomes "Kredyt kupiecki". A missing due date makes the
            // comparison false, so the else branch sets the due date to the issue date.
            if (wynik.DataUtworzenia < wynik.TerminPlatnosci) {
                wynik.RodzajPlatnosci = "Kredyt kupiecki";
            }
            else {
                wynik.TerminPlatnosci = wynik.DataUtworzenia;
            }

            // The party with Type "InvoicingParty" becomes the Klient, and its VAT number fills
            // both NIP and Symbol. Without that party, conversion stops.
            var klient = xml.Header.PartnerDescription.FirstOrDefault(x => x.Type == "InvoicingParty");

            if(klient == null) {
                throw new Exception("Plik nie zawiera danych o kontrahencie");
            }

            wynik.Klient = new PreKlient {
                Nazwa = klient.PartnerName1,
                NIP = klient.VATRegNumber,
                Symbol = klient.VATRegNumber,
                AdresGlowny = new PreAdres
                {
                    Nazwa = klient.PartnerName1,
                    Kod = klient.PartnerPostalCode,
                    Miasto = klient.PartnerCity,
                    Ulica = klient.PartnerAddress,
                }
            };

            // Each LineItem gives exactly one position. Products are not merged, so duplicates
            // stay as separate positions.
            foreach (var produkt in xml.LineItem) {
                var preTowar = new PreTowar();
                // Symbol comes from the manufacturer's product number. Nazwa and Opis both take
                // the distributor description.
                preTowar.Symbol = produkt.ProductNumber.FirstOrDefault(x => x.Type == "Manufacturer")?.Text;
                preTowar.Nazwa = produkt.ProductDescription.FirstOrDefault(x => x.Type == "Distributor")?.Text;
                preTowar.Opis = produkt.ProductDescription.FirstOrDefault(x => x.Type == "Distributor")?.Text;

                var kod_kreskowy = produkt.ProductNumber.FirstOrDefault(x => x.Type == "EAN")?.Text;
                // KodKreskowy is set only for a non-blank EAN. Otherwise it keeps the PreTowar
                // default.
                if (!string.IsNullOrWhiteSpace(kod_kreskowy))
                    preTowar.KodKreskowy = kod_kreskowy;

                var jm = produkt.Unit;

                if (!string.IsNullOrWhiteSpace(jm)) {
                    // The unit "pce" is matched in any letter case and becomes "szt.". Any other
                    // unit is stored as given, without trimming.
                    if (jm.ToLower() == "pce")
                        jm = "szt.";
                    preTowar.JM = jm;
                }

                // CountryOfOrigin is copied into KodCN as it stands, and only when it is not
                // blank.
                if(!string.IsNullOrWhiteSpace(produkt.CountryOfOrigin)) {
                    preTowar.KodCN = produkt.CountryOfOrigin;
                }

                // The product keeps the VAT text unchanged. The position receives a parsed numeric
                // rate further down.
                preTowar.Vat = produkt.VAT;
                var netto_customer = produkt.MonetaryAmount.FirstOrDefault(x => x.Type == "NetCustomer")?.Text;
                var wartosc_calej_pozycji_netto = produkt.MonetaryAmount.FirstOrDefault(x => x.Type == "SumNetPosition")?.Text;

                var pozycja = new PrePozycja();

                // One NetCustomer price fills the catalogue price and both position prices, so no
                // discount is recorded. A parse failure is rethrown with a prefixed message only,
                // and the inner exception is not kept.
                try {
                    var cenaNetto = PobierzDecimal(netto_customer);
                    preTowar.CenaKartotekowaNetto = cenaNetto;
                    pozycja.CenaNettoPrzedRabatem = cenaNetto;
                    pozycja.CenaNettoPoRabacie = cenaNetto;
                    pozycja.WartoscCalejPozycjiNetto = PobierzDecimal(wartosc_calej_pozycji_netto);
                }catch(Exception ex) {
                    throw new Exception("Błąd podczas pobierania ceny pozycji: " + ex.Message);
                }

                pozycja.Towar = preTowar;

                // A VAT value that does not parse leaves pozycja.Vat at its default and conversion
                // continues.
                try {
                    pozycja.Vat = PobierzDecimal(produkt.VAT);
                }catch(Exception) {
                    //Vat nie jest liczba
                }

                // Quantity comes from the "Invoiced" entry. A parse failure aborts the whole
                // document with a prefixed message.
                try {
                    pozycja.Ilosc = PobierzDecimal(produkt.Quantity.FirstOrDefault(x => x.Type == "Invoiced")?.Text);
                }catch(Exception ex) {
                    throw new Exception("Błąd podczas pobierania ilości: "+ex.Message);
                }

                wynik.Produkty.Add(pozycja);
            }

            return wynik;
        }
        /// <summary>
        /// Reads an Inv invoice whose values are already typed as nullable fields, so most steps
        /// are null checks and casts, not parsing.
        /// </summary>
        public static PreDokument Convert(zensatia.XMLs.Inv.Inv xml) {
            if (xml == null || xml?.InvHead == null) {
                throw new Exception("Błędny plik XML");
            }

            var wynik = new PreDokument();

            wynik.NumerZewnetrzny = xml.InvHead.InvNr;
            // The nullable due and sell dates are copied directly, so null stays null.
            // DataUtworzenia is assigned only when InvDateField has a value.
            wynik.TerminPlatnosci = xml.InvHead.InvPayDateField;
            if (xml.InvHead.InvDateField != null)
                wynik.DataUtworzenia = (DateTime)xml.InvHead.InvDateField;
            wynik.DataDostawy = xml.InvHead.InvSellDateField;

            // Net and gross totals are copied only when InvSummation and the field exist.
            // Otherwise the PreDokument defaults stay.
            if (xml.InvSummation?.NetField != null)
                wynik.WartoscPoRabacieNetto = (decimal)xml.InvSummation.NetField;

            if (xml.InvSummation?.GrossField != null)
                wynik.WartoscPoRabacieBrutto = (decimal)xml.InvSummation.GrossField;

            // There is no else branch here, so a due date that is missing or not later than the
            // issue date is left as read.
            if (wynik.DataUtworzenia < wynik.TerminPlatnosci)
                wynik.RodzajPlatnosci = "Kredyt kupiecki";

            // The seller becomes the Klient. Every address field goes through null-conditional
            // access, so a missing SellerPiece gives null fields instead of an exception.
            wynik.Klient = new PreKlient {
                Nazwa = xml.InvPiece?.SellerPiece?.Name,
                NazwaPelna = xml.InvPiece?.SellerPiece?.Name,
                NIP = xml.InvPiece?.SellerPiece?.TaxNr,
                Symbol = xml.InvPiece?.SellerPiece?.TaxNr,
                AdresGlowny = new PreAdres {
                    Nazwa = xml.InvPiece?.SellerPiece?.Name,
                    Kod = xml.InvPiece?.SellerPiece?.ZIP,
                    Miasto = xml.InvPiece?.SellerPiece?.Town,
                    Ulica = xml.InvPiece?.SellerPiece?.Address,
                    Panstwo = xml.InvPiece?.SellerPiece?.Country,
                }
            };

            foreach (var elementy in xml.InvElements.Element) {
                var preTowar = new PreTowar();
                // EAN serves both as Symbol and as KodKreskowy.
                preTowar.Symbol = elementy.EAN;
                preTowar.Nazwa = elementy.UName;
                preTowar.Opis = elementy.UName;
                // The unit is trimmed before the case-insensitive "pce" to "szt." mapping, so "
                // PCE " also becomes "szt.".
                preTowar.JM = elementy.Measure?.Trim();

                if (preTowar.JM?.ToLower() == "pce")
                    preTowar.JM = "szt.";
                // The text NetPrice is registered as the retail price of the product. The position
                // prices come from the typed NetPriceField below.
                preTowar.DodajCeneTowaru(elementy.NetPrice, ERodzajCenyTowaru.Detaliczna);

                var pozycja = new PrePozycja();

                // A non-blank VAT is stored as text on the product and as VatSymbol on the
                // position. The numeric pozycja.Vat is not set by this overload.
                if (!string.IsNullOrWhiteSpace(elementy.VAT)) {
                    preTowar.Vat = elementy.VAT;
                    pozycja.VatSymbol = elementy.VAT;
                }

                preTowar.KodKreskowy = elementy.EAN;

                pozycja.Towar = preTowar;
                // These casts from nullable fields throw InvalidOperationException when a value is
                // absent. Equal before and after discount values mean no discount is recorded.
                pozycja.CenaNettoPrzedRabatem = (decimal)elementy.NetPriceField;
                pozycja.CenaNettoPoRabacie = (decimal)elementy.NetPriceField;
                pozycja.Ilosc = (decimal)elementy.NumberUnitsField;
                pozycja.WartoscCalejPozycjiNetto = (decimal)elementy.NetValueField;
                pozycja.WartoscCalejPozycjiNettoZRabatem = (decimal)elementy.NetValueField;

                wynik.Produkty.Add(pozycja);
            }

            return wynik;
        }

        /// <summary>
        /// Reads a Faktura document and takes the seller from Naglowek.Sprzedawca.
        /// </summary>
        public static PreDokument Convert(zensatia.XMLs.Faktura.Faktura xml) {
            if (xml == null || xml?.Naglowek == null) {
                throw new Exception("Błędny plik XML");
            }

            var wynik = new PreDokument();
            wynik.NumerZewnetrzny = xml.Naglowek.Numer;

            // When Platnosci exists, it must contain Platnosc, because Platnosc is dereferenced
            // without a null check.
            wynik.TerminPlatnosci = xml.Platnosci?.Platnosc.TerminField;
            if (xml.Naglowek.Data_wField != null)
                wynik.DataUtworzenia = (DateTime)xml.Naglowek.Data_wField;
            if (xml.Naglowek.Data_sField != null)
                wynik.DataDostawy = (DateTime)xml.Naglowek.Data_sField;

            // Only the gross total is taken, from the header, and only when it is present.
            if (xml.Naglowek?.BruttoField != null)
                wynik.WartoscPoRabacieBrutto = (decimal)xml.Naglowek.BruttoField;

            if (wynik.DataUtworzenia < wynik.TerminPlatnosci)
                wynik.RodzajPlatnosci = "Kredyt kupiecki";

            // Miejscowość holds the postal code and the town in one string and is split by
            // position. For "12-345 Town", Kod is "12-345" and Miasto is "Town".
            wynik.Klient = new PreKlient {
                Nazwa = xml.Naglowek.Sprzedawca?.Firma,
                NazwaPelna = xml.Naglowek.Sprzedawca?.Firma,
                NIP = xml.Naglowek.Sprzedawca?.NIP,
                Symbol = xml.Naglowek.Sprzedawca?.NIP,
                AdresGlowny = new PreAdres {
                    Nazwa = xml.Naglowek.Sprzedawca?.Firma,
                    Kod = xml.Naglowek.Sprzedawca?.Miejscowość.Length > 6 ?xml.Naglowek.Sprzedawca?.Miejscowość.Substring(0,6): "",
                    Miasto = xml.Naglowek.Sprzedawca?.Miejscowość.Length > 7 ? xml.Naglowek.Sprzedawca?.Miejscowość.Substring(7) : "",
                    Ulica = xml.Naglowek.Sprzedawca?.Adres,
                }
            };

            foreach (var pozycja in xml.Pozycje.Pozycja) {
                var preTowar = new PreTowar();
                preTowar.Symbol = pozycja.Kod;
                preTowar.KodKreskowy = pozycja.EAN;
                preTowar.Nazwa = pozycja.Nazwa;
                preTowar.Opis = pozycja.Nazwa;
                preTowar.JM = pozycja.Jm;
                // Of all the overloads, only this one fills PKWiU.
                preTowar.PKWiU = pozycja.PKWiU;
                // Cena_jedn as text becomes the retail price, and the typed Cena_jednField fills
                // both position prices.
                preTowar.DodajCeneTowaru(pozycja.Cena_jedn, ERodzajCenyTowaru.Detaliczna);

                var prePozycja = new PrePozycja();

                // As in the Inv overload, VAT is kept only as text and symbol when it is not
                // blank.
                if (!string.IsNullOrWhiteSpace(pozycja.St_VAT)) {
                    preTowar.Vat = pozycja.St_VAT;
                    prePozycja.VatSymbol = pozycja.St_VAT;
                }

                preTowar.KodKreskowy = pozycja.EAN;

                prePozycja.Towar = preTowar;
                prePozycja.CenaNettoPrzedRabatem = (decimal)pozycja.Cena_jednField;
                prePozycja.CenaNettoPoRabacie = (decimal)pozycja.Cena_jednField;
                // Casting the nullable quantity and value fields throws when the position lacks
                // them.
                prePozycja.Ilosc = (decimal)pozycja.IloscField;
                prePozycja.WartoscCalejPozycjiNetto = (decimal)pozycja.WartoscField;
                prePozycja.WartoscCalejPozycjiNettoZRabatem = (decimal)pozycja.WartoscField;

                wynik.Produkty.Add(prePozycja);
            }

            return wynik;
        }
        /// <summary>
        /// Reads a Bagpol Root and needs both DOKUMENT and NAGLOWEK to be present.
        /// </summary>
        public static PreDokument Convert(zensatia.XMLs.Bagpol.Root xml) {
            if (xml == null || xml?.DOKUMENT == null || xml?.DOKUMENT?.NAGLOWEK == null) {
                throw new Exception("Błędny plik XML");
            }

            var wynik = new PreDokument();
            wynik.NumerZewnetrzny = xml.DOKUMENT.NAGLOWEK.NUMER_PELNY;

            wynik.TerminPlatnosci = xml.DOKUMENT.PLATNOSCI?.PLATNOSC?.TERMINField;
            // The issue date is cast without a check, so a document without DATA_WYSTAWIENIA fails
            // here with InvalidOperationException.
            wynik.DataUtworzenia = (DateTime)xml.DOKUMENT.NAGLOWEK.DATA_WYSTAWIENIAField;
            wynik.DataDostawy = xml.DOKUMENT.NAGLOWEK.DATA_OPERACJIField;
            wynik.WartoscPoRabacieBrutto = xml.DOKUMENT.NAGLOWEK.KWOTY.RAZEM_BRUTTOField;
                
            // As in the Also overload, a due date that is not later than the issue date is
            // replaced by the issue date. A missing due date is handled the same way.
            if (wynik.DataUtworzenia < wynik.TerminPlatnosci)
                wynik.RodzajPlatnosci = "Kredyt kupiecki";
            else
                wynik.TerminPlatnosci = wynik.DataUtworzenia;

            // SPRZEDAWCA and its ADRES are dereferenced without null checks, so both must exist.
            wynik.Klient = new PreKlient {
                Nazwa = xml.DOKUMENT.NAGLOWEK.SPRZEDAWCA.NAZWA,
                NIP = xml.DOKUMENT.NAGLOWEK.SPRZEDAWCA.NIP,
                Symbol = xml.DOKUMENT.NAGLOWEK.SPRZEDAWCA.NIP,
                AdresGlowny = new PreAdres {
                    Nazwa = xml.DOKUMENT.NAGLOWEK.SPRZEDAWCA.NAZWA,
                    Kod = xml.DOKUMENT.NAGLOWEK.SPRZEDAWCA.ADRES.KOD_POCZTOWY,
                    Miasto = xml.DOKUMENT.NAGLOWEK.SPRZEDAWCA.ADRES.MIASTO,
                    Ulica = xml.DOKUMENT.NAGLOWEK.SPRZEDAWCA.ADRES.ULICA,
                    Panstwo = xml.DOKUMENT.NAGLOWEK.SPRZEDAWCA.ADRES.KRAJ,
                }
            };

            foreach (var pozycja in xml.DOKUMENT.POZYCJE.POZYCJA) {
                var preTowar = new PreTowar();
                preTowar.Symbol = pozycja.TOWAR.KOD;
                preTowar.Nazwa = pozycja.TOWAR.NAZWA;
                preTowar.Opis = pozycja.TOWAR.OPIS;
                // The unit is read from the STAWKA_VAT element and only trimmed. No "pce" mapping
                // is done here.
                preTowar.JM = pozycja.TOWAR.STAWKA_VAT?.JM?.Trim();
                // The retail price uses the discounted PLN amount, while the position prices below
                // use document-currency values.
                preTowar.DodajCeneTowaru(pozycja.TOWAR.STAWKA_VAT?.CENY?.PO_RABACIE_PLN.ToString(), ERodzajCenyTowaru.Detaliczna);
                preTowar.Vat = pozycja.TOWAR.STAWKA_VAT?.STAWKA;
                preTowar.KodKreskowy = pozycja.TOWAR.EAN;

                var prePozycja = new PrePozycja();

                prePozycja.Towar = preTowar;
                // The before-discount and after-discount prices come from separate fields, so a
                // discount from the file is kept on the position.
                prePozycja.CenaNettoPrzedRabatem = pozycja.TOWAR.STAWKA_VAT.CENY.POCZATKOWA_WAL_DOKUMENTUield;
                prePozycja.CenaNettoPoRabacie = pozycja.TOWAR.STAWKA_VAT.CENY.PO_RABACIE_WAL_DOKUMENTUField;
                prePozycja.Vat = pozycja.TOWAR.STAWKA_VAT.STAWKAField;
                try {
                    // ILOSC is parsed from text. A failure is rethrown with a prefixed message,
                    // and the document is abandoned.
                    prePozycja.Ilosc = PobierzDecimal(pozycja.TOWAR.STAWKA_VAT.ILOSC);
                }catch(Exception ex) {
                    throw new Exception("Błąd podczas pobierania ilości: "+ex.Message);
                }

                wynik.Produkty.Add(prePozycja);
            }

            return wynik;
        }

        /// <summary>
        /// Reads a TelForceOne WYMIANA_DANYCH file. One header DATA fills both the issue date and
        /// the delivery date.
        /// </summary>
        public static PreDokument Convert(zensatia.XMLs.TelForceOne.WYMIANA_DANYCH xml) {
            if (xml == null || xml?.NAGLOWEK == null) {
                throw new Exception("Błędny plik XML");
            }

            var wynik = new PreDokument();
            wynik.NumerZewnetrzny = xml.NAGLOWEK.NUMER_DOKUMENTU;

            wynik.TerminPlatnosci = xml.NAGLOWEK.PLATNOSC_TERMINField;
            wynik.DataUtworzenia = (DateTime)xml.NAGLOWEK.DATAField;
            wynik.DataDostawy = (DateTime)xml.NAGLOWEK.DATAField;
            // WARTOSC is treated as the gross total of the document.
            wynik.WartoscPoRabacieBrutto = xml.NAGLOWEK.WARTOSCField;

            // The due-date rule works as in the Bagpol overload, with the issue date used when the
            // due date is not later.
            if (wynik.DataUtworzenia < wynik.TerminPlatnosci)
                wynik.RodzajPlatnosci = "Kredyt kupiecki";
            else
                wynik.TerminPlatnosci = wynik.DataUtworzenia;

            // The sender becomes the Klient with a name and NIP only, and no address is built.
            wynik.Klient = new PreKlient {
                Nazwa = xml.NAGLOWEK.NADAWCA?.NAZWA,
                NIP = xml.NAGLOWEK.NADAWCA?.NIP,
                Symbol = xml.NAGLOWEK.NADAWCA?.NIP,
            };

            foreach (var pozycja in xml.POZYCJE.POZYCJA) {
                var preTowar = new PreTowar();
                preTowar.Symbol = pozycja.SYMBOL;
                preTowar.Nazwa = pozycja.NAZWA_TOWARU;
                preTowar.JM = pozycja.J_EW?.Trim();
                // The discounted price text is registered as the retail price, and the position
                // keeps CENA and CENA_PO_UPUSCIE apart.
                preTowar.DodajCeneTowaru(pozycja.CENA_PO_UPUSCIE, ERodzajCenyTowaru.Detaliczna);
                preTowar.Vat = pozycja.STAWKA_VAT;
                preTowar.KodKreskowy = pozycja.KOD_KRESKOWY;

                var prePozycja = new PrePozycja();

                prePozycja.Towar = preTowar;
                prePozycja.CenaNettoPrzedRabatem = pozycja.CENAField;
                prePozycja.CenaNettoPoRabacie = pozycja.CENA_PO_UPUSCIEField;
                prePozycja.Vat = pozycja.STAWKA_VATField;
                prePozycja.Ilosc = pozycja.ILOSCField;

                wynik.Produkty.Add(prePozycja);
            }

            return wynik;
        }
        /// <summary>
        /// Reads an order, not an invoice. The Klient is the buyer, and DataDostawy is the
        /// requested delivery date.
        /// </summary>
        public static PreDokument Convert(zensatia.XMLs.DocumentOrder.Document xml) {
            if (xml == null || xml?.Order == null || xml?.Order?.OrderHeader == null) {
                throw new Exception("Błędny plik XML");
            }

            var wynik = new PreDokument();
            wynik.NumerZewnetrzny = xml.Order.OrderHeader.OrderNumber;
            wynik.DataUtworzenia = (DateTime)xml.Order.OrderHeader.OrderIssueDateField;
            wynik.DataDostawy = xml.Order.OrderHeader.RequestedDeliveryByDateField;

            if (xml.Order.OrderSummary != null) {
                // Only the net total is available, and it is set only when OrderSummary exists.
                wynik.WartoscPoRabacieNetto = xml.Order.OrderSummary.TotalNetAmountField;
            }
                
            // The payment type is chosen by payment method code, with "T" matched in any case,
            // instead of by dates. No due date is set.
            if (xml.Order.OrderHeader?.PaymentMethod?.Code?.ToUpper() == "T")
                wynik.RodzajPlatnosci = "Kredyt kupiecki";

            wynik.Waluta = xml.Order.OrderHeader.OrderCurrencyCoded;

            // The name is the buyer Name when it is not blank, otherwise the contact Person,
            // otherwise an empty string. It also fills Symbol and the address name.
            string nazwa = "";

            if (string.IsNullOrWhiteSpace(xml.Order.OrderParty.BuyerParty?.Name)) {
                if (!string.IsNullOrWhiteSpace(xml.Order.OrderParty.BuyerParty?.Contact?.Person))
                    nazwa = xml.Order.OrderParty.BuyerParty?.Contact?.Person;
            } else {
                nazwa = xml.Order.OrderParty.BuyerParty?.Name;
            }


            wynik.Klient = new PreKlient {
                Nazwa = nazwa,
                Symbol = nazwa,
                AdresGlowny = new PreAdres {
                    Nazwa = nazwa,
                    Kod = xml.Order.OrderParty.BuyerParty?.PostalCode,
                    Miasto = xml.Order.OrderParty.BuyerParty?.City,
                    Ulica = xml.Order.OrderParty.BuyerParty?.Street,
                    Panstwo = xml.Order.OrderParty.BuyerParty?.Country,
                }
            };

            // Email and phone are set only when they are not blank, so blank values never
            // overwrite the PreKlient defaults.
            if (!string.IsNullOrWhiteSpace(xml.Order.OrderParty.BuyerParty?.Contact?.Mail)) {
                wynik.Klient.Email = xml.Order.OrderParty.BuyerParty?.Contact?.Mail;
            }

            if (!string.IsNullOrWhiteSpace(xml.Order.OrderParty.BuyerParty?.Contact?.Tel)) {
                wynik.Klient.Telefon = xml.Order.OrderParty.BuyerParty?.Contact?.Tel;
            }

            foreach (var pozycja in xml.Order.OrderDetail.Item) {
                var preTowar = new PreTowar();
                // SellerItemID is preferred as Symbol. A blank one falls back to EAN, which is
                // also stored as KodKreskowy.
                if (!string.IsNullOrWhiteSpace(pozycja.SellerItemID)) {
                    preTowar.Symbol = pozycja.SellerItemID;
                } else {
                    preTowar.Symbol = pozycja.EAN;
                }
                
                preTowar.Nazwa = pozycja.Name;
                preTowar.Opis = pozycja.Description;
                preTowar.JM = pozycja.UnitOfMeasure;
                // The discounted unit price text becomes the retail price. The list price and the
                // discounted price both go on the position.
                preTowar.DodajCeneTowaru(pozycja.UnitDiscountedPriceValue, ERodzajCenyTowaru.Detaliczna);
                preTowar.KodKreskowy = pozycja.EAN;

                var prePozycja = new PrePozycja();

                prePozycja.Towar = preTowar;
                prePozycja.CenaNettoPrzedRabatem = pozycja.UnitPriceValueField;
                prePozycja.CenaNettoPoRabacie = pozycja.UnitDiscountedPriceValueField;
                prePozycja.Ilosc = pozycja.QuantityValueField;

                wynik.Produkty.Add(prePozycja);
            }

            return wynik;
        }
        /// <summary>
        /// Reads an InvoiceHydro invoice in which dates and numbers arrive as text and are parsed
        /// one by one.
        /// </summary>
        public static PreDokument Convert(zensatia.XMLs.InvoiceHydro.Invoice xml) {
            if (xml == null || xml?.Header == null) {
                throw new Exception("Błędny plik XML");
            }

            var wynik = new PreDokument();
            wynik.NumerZewnetrzny = xml.Header.Document;
            // PaymentTable and Payment must exist. The parsed due date may be null, which later
            // leaves RodzajPlatnosci unset.
            wynik.TerminPlatnosci = Funkcje.PobierzDate(xml.PaymentTable.Payment.DueDate);
            // .Value on the parsed issue date throws InvalidOperationException when IssueDate does
            // not parse. The same date also fills DataDostawy.
            wynik.DataUtworzenia = Funkcje.PobierzDate(xml.Header.IssueDate).Value;
            wynik.DataDostawy = Funkcje.PobierzDate(xml.Header.IssueDate).Value;

            if(!string.IsNullOrWhiteSpace(xml.Header?.GrossValue))
                wynik.WartoscPoRabacieBrutto = PobierzDecimal(xml.Header.GrossValue);

            // There is no else branch, so the due date is not replaced when it is missing or not
            // later than the issue date.
            if (wynik.DataUtworzenia < wynik.TerminPlatnosci)
                wynik.RodzajPlatnosci = "Kredyt kupiecki";

            wynik.Klient = new PreKlient {
                Nazwa = xml.Seller?.Name,
                NIP = xml.Seller?.VatNumber,
                Symbol = xml.Seller?.VatNumber,
                AdresGlowny = new PreAdres {
                    Nazwa = xml.Seller?.Name,
                    Kod = xml.Seller?.PostCode,
                    Miasto = xml.Seller?.City,
                    Ulica = xml.Seller?.Street,
                }
            };

            foreach (var pozycja in xml.Items.Item) {
                var preTowar = new PreTowar();
                // Symbol is assigned only for a non-blank ItemCode. Otherwise it keeps the
                // PreTowar default.
                if (!string.IsNullOrWhiteSpace(pozycja.ItemCode)) {
                    preTowar.Symbol = pozycja.ItemCode;
                }
                preTowar.Nazwa = pozycja.ItemName;
                preTowar.Opis = pozycja.ItemName;
                preTowar.JM = pozycja.Unit?.Trim();
                preTowar.DodajCeneTowaru(pozycja.NetPrice, ERodzajCenyTowaru.Detaliczna);
                preTowar.Vat = pozycja.VatRate;

                var prePozycja = new PrePozycja();

                prePozycja.Towar = preTowar;

                // Each numeric field is parsed only when it is not blank. A blank value leaves the
                // PrePozycja default, while a non-numeric one fails in PobierzDecimal.
                if (!string.IsNullOrWhiteSpace(pozycja.NetPrice)) {
                    prePozycja.CenaNettoPrzedRabatem = PobierzDecimal(pozycja.NetPrice);
                }

                if (!string.IsNullOrWhiteSpace(pozycja.NetPrice)) {
                    prePozycja.CenaNettoPoRabacie = PobierzDecimal(pozycja.NetPrice);
                }

                if (!string.IsNullOrWhiteSpace(pozycja.Quantity)) {
                    prePozycja.Ilosc  = PobierzDecimal(pozycja.Quantity);
                }

                if (!string.IsNullOrWhiteSpace(pozycja.VatRate)) {
                    prePozycja.Vat = PobierzDecimal(pozycja.VatRate);
                }

                // NetValue fills only WartoscCalejPozycjiNettoZRabatem. WartoscCalejPozycjiNetto
                // is not set by this overload.
                if (!string.IsNullOrWhiteSpace(pozycja.NetValue)) {
                    prePozycja.WartoscCalejPozycjiNettoZRabatem = PobierzDecimal(pozycja.NetValue);
                }

                wynik.Produkty.Add(prePozycja);
            }

            return wynik;
        }
    }
}
