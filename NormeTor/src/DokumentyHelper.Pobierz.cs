/*
 * Loads one document by ID from the Subiekt store through DokManager and copies its header,
 * counterparty, warehouses, payment, currency, totals and items into a new PreDokument, which it
 * returns. The document type is mapped to an ETypDokumentu_HandloMag value first, because later
 * steps check that value. Many optional reads sit in try/catch blocks that swallow errors and
 * leave the property at its default. Some failures do abort with an exception: an unknown ID, a
 * failed counterparty load, or a missing sending or receiving warehouse. Items are built in one of
 * two loops, chosen by whether the document is a correction invoice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using zenrilor.PreEncjeERP;
using erpLinker.SOS;
using InsERT;
namespace NormeTor
{
    public partial class DokumentyHelper
    {

        /// <summary>
        /// Builds the PreDokument for the given Subiekt document ID. Only an ID that
        /// DokManager.Istnieje accepts is loaded.
        /// </summary>
        public PreDokument Pobierz(int idDokSGT)
        {
            if (DokManager.Istnieje(idDokSGT))
            {
                
                // The loaded object is cast to SuDokument, so every later field read uses that
                // type's members.
                var dok = (SuDokument)DokManager.Wczytaj(idDokSGT);
                var preDok = new PreDokument();
                // Określam typ dokumentu

                var typ = TypyDokumentow_HandloMag.Wszystkie().Where(t => t.Typ_GT == dok.Typ).FirstOrDefault();
                // If no HandloMag type has a matching Typ_GT, TypDokumentu keeps its default,
                // unless the Typ/Podtyp check below sets it.
                if (typ != null)
                {
                    // A PA that has a counterparty ID is reported as FS. For example, PA with
                    // KontrahentId 57 gives FS, while PA with DBNull gives PA.
                    if(typ.Typ == ETypDokumentu_HandloMag.PA && !DBNull.Value.Equals(dok.KontrahentId))
                    {
                        preDok.TypDokumentu = ETypDokumentu_HandloMag.FS;
                    }
                    else
                    {
                        preDok.TypDokumentu = typ.Typ;
                    }
                   
                }

                // Runs after the mapping above, so a document with Typ 1 and Podtyp 1 is always
                // reported as RR, whatever type was matched.
                if(dok.Typ == 1 && dok.Podtyp == 1)
                {
                    preDok.TypDokumentu = TypyDokumentow_HandloMag.RR.Typ;
                }

                preDok.DataUtworzenia = dok.DataWystawienia;
                
                try
                {
                    // If reading the delivery end date fails, the error is ignored and DataDostawy
                    // stays unset.
                    preDok.DataDostawy = dok.DataZakonczeniaDostawy;
                }
                catch (Exception) { }

                try
                {
                    // KategorieDokumentow() is called and searched for the document's KategoriaId.
                    // An unknown ID, or an error, leaves Kategoria unset.
                    var kategoria = KategorieDokumentow().Where(k => k.ID == dok.KategoriaId).FirstOrDefault();
                    if (kategoria != null)
                    {
                        preDok.Kategoria = kategoria.Nazwa;
                    }
                }
                catch (Exception) { }

                // Kontrahent

                if(!TypyDokumentow_HandloMag.Wewnetrzne().Any(t => t.Typ == preDok.TypDokumentu))
                {
                    // Counterparty data is read only for non-internal types other than PA. A PA
                    // that has a counterparty was already changed to FS above, so it still gets
                    // its client here.
                    if(preDok.TypDokumentu != ETypDokumentu_HandloMag.PA)
                    {
                        if (!DBNull.Value.Equals(dok.KontrahentId))
                        {
                            try
                            {
                                preDok.Klient = Klienci.Pobierz(dok.KontrahentId);
                            }
                            catch (Exception e)
                            {
                                // Unlike the optional lookups, a failed counterparty load aborts
                                // the whole method. The new exception carries a Polish prefix plus
                                // the original message.
                                throw new Exception("Błąd podczas pobierania danych kontrahenta: " + e.Message);
                            }

                            // Adres dostawy
                            try
                            {
                                // The delivery address is fetched only for a non-null, positive
                                // ID. Errors are ignored.
                                if (!DBNull.Value.Equals(dok.AdresDostawyId) && dok.AdresDostawyId > 0)
                                {
                                    preDok.AdresDostawy = Klienci.PobierzAdres(dok.AdresDostawyId);
                                }
                            }
                            catch (Exception) { }
                        }
                    }
                    
                }


                // Magazyn
                var magazyn = Magazyny().Where(m => m.Id == dok.MagazynNadawczyId).FirstOrDefault();
                // The sending warehouse is required. If no entry in Magazyny() has that ID, the
                // method throws.
                if (magazyn != null)
                {
                    preDok.Magazyn = magazyn.Symbol;
                }
                else
                {
                    throw new Exception("Magazyn o ID magazynu nadawczego dokumentu nie istnieje w Subiekcie");
                }

                // Magazyn docelowy
                if(dok.Typ == TypyDokumentow_HandloMag.MM.Typ_GT)
                {
                    // Only MM documents resolve a receiving warehouse, and a missing one also
                    // throws.
                    var magazynDocelowy = Magazyny().Where(m => m.Id == dok.MagazynOdbiorczyId).FirstOrDefault();
                    if (magazynDocelowy != null)
                    {
                        preDok.MagazynDo = magazynDocelowy.Symbol;
                    }
                    else
                    {
                        throw new Exception("Magazyn o ID magazynu odbiorczego dokumentu MM nie istnieje w Subiekcie");
                    }
                }
                
                preDok.Numer = dok.Numer;
                preDok.NumerPelny = dok.NumerPelny;
                // NumerZewnetrzny comes from the document's NumerOryginalny.
                preDok.NumerZewnetrzny = dok.NumerOryginalny;

                // Podzielona płatność

                try
                {
                    // If the split-payment flag cannot be read, the error is ignored and
                    // PodzielonaPlatnosc stays unset.
                    preDok.PodzielonaPlatnosc = dok.PodzielonaPlatnosc;
                }
                catch (Exception) { }

                preDok.MetodaKasowa = dok.MetodaKasowa;

                // Rodzaj transakcji VAT
                try
                {
                    // The VAT transaction kind comes from PobierzRodzajTransakcjiVAT, given the
                    // loaded document. A failure leaves it unset.
                    preDok.RodzajTransakcjiVAT = PobierzRodzajTransakcjiVAT(dok);
                }
                catch (Exception) { }

                // Rodzaj transakcji
                try
                {
                    // The transaction code is cast to int?. Any failure is ignored.
                    preDok.KodRodzajuTransakcji = (int?)dok.TransakcjaKod;
                }
                catch (Exception) { }

                // Rodzaj płatności

                try
                {
                    // -1 means no payment-form ID was picked. Only a positive ID leads to the
                    // FormyPlatnosci lookup below.
                    int idPlatnosci = -1;

                    // Checks cash, then transfer, then card, then credit, then instalments. The
                    // first amount above zero decides. Cash and transfer get fixed names; card,
                    // credit and instalments give their form ID.
                    if (!DBNull.Value.Equals(dok.PlatnoscGotowkaKwota) && dok.PlatnoscGotowkaKwota > 0)
                    {
                        preDok.RodzajPlatnosci = "Gotówka";
                    }
                    else
                    {
                        if (!DBNull.Value.Equals(dok.PlatnoscPrzelewKwota) && dok.PlatnoscPrzelewKwota > 0)
                        {
                            preDok.RodzajPlatnosci = "Przelew";
                        }
                        else
                        {
                            // A card amount counts here only when the card form ID is not DBNull.
                            if (!DBNull.Value.Equals(dok.PlatnoscKartaId) && dok.PlatnoscKartaKwota > 0)
                            {
                                idPlatnosci = dok.PlatnoscKartaId;
                            }
                            else
                            {
                                if (!DBNull.Value.Equals(dok.PlatnoscKredytId) && dok.PlatnoscKredytKwota > 0)
                                {
                                    idPlatnosci = dok.PlatnoscKredytId;
                                }
                                else
                                {
                                    if (!DBNull.Value.Equals(dok.PlatnoscRatyId) && dok.PlatnoscRatyKwota > 0)
                                    {
                                        idPlatnosci = dok.PlatnoscRatyId;
                                    }
                                }
                            }
                        }
                    }

                    // For example, card ID 4 with amount 30 gives idPlatnosci 4. The payment name
                    // then comes from form 4, and the due date comes from PlatnoscKredytTermin,
                    // whichever form was picked.
                    if (idPlatnosci > 0)
                    {
                        var platnosci = FormyPlatnosci();
                        // First() throws when no form matches. The outer catch absorbs that,
                        // leaving RodzajPlatnosci and TerminPlatnosci unset.
                        var platnosc = platnosci.Where(f => f.ID == idPlatnosci).First();
                        preDok.RodzajPlatnosci = platnosc.Nazwa;
                        preDok.TerminPlatnosci = dok.PlatnoscKredytTermin;
                    }
                    else
                    {
                        // Reached when no form ID was picked. For example, card amount 30 with a
                        // DBNull card ID gives "Karta" here, because the ID-based branch skipped
                        // it.
                        try
                        {
                            preDok.TerminPlatnosci = dok.PlatnoscKredytTermin;
                            if (!DBNull.Value.Equals(dok.PlatnoscKartaKwota) && dok.PlatnoscKartaKwota > 0)
                            {
                                preDok.RodzajPlatnosci = "Karta";
                            }
                            else
                            {
                                if(!DBNull.Value.Equals(dok.PlatnoscKredytKwota) && dok.PlatnoscKredytKwota > 0)
                                {
                                    preDok.RodzajPlatnosci = "Kredyt kupiecki";
                                }
                                else
                                {
                                    if(!DBNull.Value.Equals(dok.PlatnoscRatyKwota) && dok.PlatnoscRatyKwota > 0)
                                    {
                                        preDok.RodzajPlatnosci = "Raty";
                                    }
                                }
                            }
                        }
                        catch(Exception)
                        {

                        }
                    }
                }
                catch (Exception) { }

                // Uwagi
                preDok.Uwagi = dok.Uwagi;

                // Waluta

                preDok.Waluta = dok.WalutaSymbol;
                // The currency symbol and rate are copied as stored on the document.
                preDok.WalutaKurs = dok.WalutaKurs;

                // Wartości

                preDok.WartoscPoRabacieBrutto = dok.WartoscBrutto;
                preDok.WartoscPoRabacieNetto = dok.WartoscNetto;
                // The paid amount is the gross value minus the amount still due. For example,
                // 123.00 gross with 23.00 due gives 100.00.
                preDok.WartoscWplacona = dok.WartoscBrutto - dok.KwotaDoZaplaty;

                // Towary
                preDok.Produkty = new List<PrePozycja>();
                
                // Faktury korygujące

                if(dok.Typ == TypyDokumentow_HandloMag.FSk.Typ_GT || dok.Typ == TypyDokumentow_HandloMag.FZk.Typ_GT)
                {
                    // Correction invoices (FSk, FZk) hold SuPozycjaKorekty items and need this
                    // separate loop. As in the normal item branch, a line without a product link
                    // does not look the product up; it gets an empty PreTowar.
                    foreach (SuPozycjaKorekty poz in dok.Pozycje)
                    {
                        var pozPre = new PrePozycja();

                        if (DBNull.Value.Equals(poz.TowarId) == false)
                        {
                            pozPre.Towar = Towary.PobierzPodstawowe(poz.TowarId);
                        }
                        else
                        {
                            pozPre.Towar = new PreTowar();
                        }

                        // The quantity is taken from IloscJm, and the VAT percent is copied as is.
                        pozPre.Ilosc = poz.IloscJm;
                        pozPre.Vat = poz.VatProcent;

                        try
                        {
                            // StawkiVAT() is called for each item. An unknown VatId, or an error,
                            // leaves VatSymbol unset.
                            var stawka = StawkiVAT().Where(x => x.ID == poz.VatId).FirstOrDefault();
                            if (stawka != null)
                            {
                                pozPre.VatSymbol = stawka.Symbol;
                            }
                        }
                        catch (Exception) { }

                        pozPre.CenaNettoPrzedRabatem = poz.CenaNettoPrzedRabatem;
                        pozPre.CenaBruttoPrzedRabatem = poz.CenaBruttoPrzedRabatem;
                        pozPre.CenaNettoPoRabacie = poz.CenaNettoPoRabacie;
                        pozPre.CenaBruttoPoRabacie = poz.CenaBruttoPoRabacie;

                        // The before-discount totals fill the WartoscCalejPozycji fields, and the
                        // after-discount totals fill the ZRabatem variants.
                        pozPre.WartoscCalejPozycjiNetto = poz.WartoscNettoPrzedRabatem;
                        pozPre.WartoscCalejPozycjiBrutto = poz.WartoscBruttoPrzedRabatem;
                        pozPre.WartoscCalejPozycjiNettoZRabatem = poz.WartoscNettoPoRabacie;
                        pozPre.WartoscCalejPozycjiBruttoZRabatem = poz.WartoscBruttoPoRabacie;

                        pozPre.RabatProcent = poz.RabatProcent;

                        try
                        {
                            // The bare catch ignores any failure reading the delivery code or
                            // description. A DBNull value leaves the field unset.
                            if (!DBNull.Value.Equals(poz.KodDostawy))
                            {
                                pozPre.KodDostawy = poz.KodDostawy;
                            }

                            if (!DBNull.Value.Equals(poz.Opis))
                            {
                                pozPre.OpisPozycji = poz.Opis;
                            }
                        }
                        catch { }
                        
                        preDok.Produkty.Add(pozPre);
                    }
                }
                else
                {
                    // All non-correction documents read their items as SuPozycja.
                    foreach (SuPozycja poz in dok.Pozycje)
                    {
                        var pozPre = new PrePozycja();

                        if (DBNull.Value.Equals(poz.TowarId) == false)
                        {
                            pozPre.Towar = Towary.PobierzPodstawowe(poz.TowarId);
                        }
                        else
                        {
                            // Without a product link, the symbol and name are copied from the item
                            // itself, which the correction loop does not do.
                            pozPre.Towar = new PreTowar();
                            pozPre.Towar.Symbol = poz.TowarSymbol;
                            pozPre.Towar.Nazwa = poz.TowarNazwa;
                        }

                        pozPre.Ilosc = poz.IloscJm;
                        pozPre.Vat = poz.VatProcent;

                        try
                        {
                            // Looks up the VAT symbol the same way as in the correction loop.
                            var stawka = StawkiVAT().Where(x => x.ID == poz.VatId).FirstOrDefault();
                            if (stawka != null)
                            {
                                pozPre.VatSymbol = stawka.Symbol;
                            }
                        }
                        catch (Exception) { }

                        pozPre.CenaNettoPrzedRabatem = poz.CenaNettoPrzedRabatem;
                        pozPre.CenaBruttoPrzedRabatem = poz.CenaBruttoPrzedRabatem;
                        pozPre.CenaNettoPoRabacie = poz.CenaNettoPoRabacie;
                        pozPre.CenaBruttoPoRabacie = poz.CenaBruttoPoRabacie;

                        pozPre.WartoscCalejPozycjiNetto = poz.WartoscNettoPrzedRabatem;
                        pozPre.WartoscCalejPozycjiBrutto = poz.WartoscBruttoPrzedRabatem;
                        pozPre.WartoscCalejPozycjiNettoZRabatem = poz.WartoscNettoPoRabacie;
                        pozPre.WartoscCalejPozycjiBruttoZRabatem = poz.WartoscBruttoPoRabacie;

                        pozPre.RabatProcent = poz.RabatProcent;

                        try
                        {
                            // Ignores read errors and DBNull values the same way as in the
                            // correction loop.
                            if (!DBNull.Value.Equals(poz.KodDostawy))
                            {
                                pozPre.KodDostawy = poz.KodDostawy;
                            }

                            if (!DBNull.Value.Equals(poz.Opis))
                            {
                                pozPre.OpisPozycji = poz.Opis;
                            }
                        }
                        catch { }

                        preDok.Produkty.Add(pozPre);
                    }
                }

                // Zamknij is reached only when nothing above has thrown out of the method.
                dok.Zamknij();

                return preDok;
            }
            else
            {
                // An ID that DokManager does not know is reported with a Polish message and never
                // loaded.
                throw new Exception("Dokument o takim ID nie istnieje w bazie Subiekta");
            }
        }
    }
}
