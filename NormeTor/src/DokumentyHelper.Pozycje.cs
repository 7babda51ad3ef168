/*
 * Fills an InsERT Subiekt document with positions built from a staged PreDokument, in two passes
 * over its Produkty list. The first pass resolves each product to a goods identifier, closes each
 * record it finds, and fails fast if a product cannot be found. The second pass adds the positions
 * with automatic recalculation switched off, then sets quantity, VAT rate, unit, prices and values
 * on each one. Both passes report progress through Worker and stop when cancellation is requested.
 * At the end recalculation is switched back on, the document is recalculated, and any
 * document-level discount is applied.
 */
using zenrilor.PreEncjeERP;
using InsERT;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NormeTor
{
    public partial class DokumentyHelper
    {
        /// <summary>
        ///  wypełnia dokument pozycjami geberowanymi na podstawie poczekalni
        /// </summary>
        /// <param name="dok"></param>
        /// <param name="preDokument"></param>
        private void DodajPozycje(InsERT.SuDokument dok, PreDokument preDokument)
        {
            // min and max are used only to scale VAT below: a rate under 1 is treated as a
            // fraction and multiplied by 100, so 0.23 becomes 23.
            int min = 1;
            int max = 100;

            if (preDokument.TypDokumentu.HasValue)
            {
                // ZK and ZD documents are set to be computed from gross prices; other types keep
                // the document's existing setting.
                if (preDokument.TypDokumentu == ETypDokumentu_HandloMag.ZK || preDokument.TypDokumentu == ETypDokumentu_HandloMag.ZD)
                {
                    dok.LiczonyOdCenBrutto = true;
                }
            }
            // towary gets exactly one entry per Produkty index, so the second loop can read
            // towary[i] for the same product.
            List<int> towary = new List<int>();
            Towar towar = null;
            for (int i = 0; i < preDokument.Produkty.Count; i++)
            {
                if (preDokument.Produkty[i] != null)
                {
                    towar = NormeTor.Towary.Znajdz(preDokument.Produkty[i].Towar);
                    if (towar != null)
                    {
                        towary.Add(towar.Identyfikator);

                        // Only the identifier is needed later, so the goods record is closed
                        // straight away.
                        towar.Zamknij();
                    }
                    else
                    {
                        // jeśli nie znalazł jakiegoś towaru, rzuć wyjątkiem
                        throw new SystemException("Błąd wyszukiwania [" + preDokument.Produkty[i].Towar?.Symbol + " " + preDokument.Produkty[i].Towar?.Nazwa + "]: Subiekt nie wczytał wymaganej kartoteki mimo, że przed próbą importu została poprawnie dodana lub wyszukana.");
                    }
                }
                else
                {
                    // The -1 placeholder keeps the indexes aligned; the second loop skips null
                    // products, so -1 never reaches Dodaj.
                    towary.Add(-1);
                }

                if (Worker != null)
                {
                    // This pass reports i out of Count, so it reaches at most (n-1)/n; the second
                    // pass reports i+1 and reaches 100%.
                    Worker.ReportProgress(
                        Funkcje.LiczProcent(i, preDokument.Produkty.Count),
                        new WiadomoscLoga(i, preDokument.Produkty.Count, "Weryfikacja pozycji...")
                    );
                    if (Worker.CancellationPending)
                    {
                        // Cancelling here throws before any position has been added to the
                        // document.
                        throw new Exception("Zatrzymano przez użytkownika");
                    }
                }

            }
            // A missing product has already thrown, so this only catches an empty list or a list
            // whose entries are all null.
            if (towary.Count == 0 || towary.All(a => a < 0))
            {
                throw new Exception("Nie znaleziono pasujących pozycji");
            }

            // Recalculation stays off while the many price and value setters run, and is turned
            // back on only after every position is filled.
            dok.AutoPrzeliczanie = false;

            InsERT.SuPozycje poz = dok.Pozycje;
            InsERT.SuPozycja poz2 = null;
            InsERT.SuPozycja poz3 = null;


            for (int i = 0; i < preDokument.Produkty.Count; i++)
            {

                if (preDokument.Produkty[i] != null)
                {
                    try
                    {
                        // The position count before Dodaj is used later to detect whether adding
                        // this goods item created more than one position.
                        var poz_liczba = poz.Liczba;
                        poz2 = poz.Dodaj(towary[i]);
                        // A negative quantity is clamped to 0.
                        poz2.IloscJm = preDokument.Produkty[i].Ilosc < 0 ? 0 : preDokument.Produkty[i].Ilosc;
                        
                        //produkty mogą mieć null jako VAT
                        if (preDokument.Produkty[i].Vat != null || (preDokument.Produkty[i].VatSymbol != null && preDokument.Produkty[i].VatSymbol != ""))
                        {
                            StawkaVAT stawka = null;
                            StawkaVAT stawkaZastepcza = null;
                            int? idPanstwa = null;
                            try
                            {
                                // Any failure in the country lookup is swallowed and leaves
                                // idPanstwa null, which is the same result as a country ID of 1.
                                idPanstwa = NormeTor.Klienci.IdPanstwa(dok.KontrahentId);

                            }
                            catch { }
                            // A null idPanstwa matches rates whose IdPanstwo is null, so country
                            // ID 1 is searched like no country at all.
                            if (idPanstwa == 1)
                            {
                                idPanstwa = null;
                            }
                            // For these symbols, compared case-insensitively, the rate is always
                            // searched without a country.
                            if (preDokument.Produkty[i].VatSymbol?.ToLower() == "np" || preDokument.Produkty[i].VatSymbol?.ToLower() == "npo" || preDokument.Produkty[i].VatSymbol?.ToLower() == "ex" || preDokument.Produkty[i].VatSymbol?.ToLower() == "ue" || preDokument.Produkty[i].VatSymbol?.ToLower() == "oo")
                            {
                                idPanstwa = null;
                            }

                            // A null Vat compares false here and is left alone. A rate of 0 stays
                            // 0, and 0.5 becomes 50.
                            if (preDokument.Produkty[i].Vat < min)
                            {
                                preDokument.Produkty[i].Vat *= max;
                            }

                            // stawka must match the customer's country. stawkaZastepcza ignores the country
                            // and is only a fallback. A symbol is tried before the numeric rate,
                            // and the numeric rate is tried only when the symbol found nothing for
                            // that country.
                            if (!String.IsNullOrWhiteSpace(preDokument.Produkty[i].VatSymbol))
                            {
                                // The symbol is matched case-insensitively against either Nazwa or
                                // Symbol, and the first match wins. The fallback ignores the
                                // country.
                                stawka = NormeTor.StawkiVAT().Where(s => ((s.Nazwa.ToLower() == preDokument.Produkty[i].VatSymbol.ToLower()) || (s.Symbol.ToLower() == preDokument.Produkty[i].VatSymbol.ToLower())) && s.IdPanstwo == idPanstwa).FirstOrDefault();
                                stawkaZastepcza = NormeTor.StawkiVAT().Where(s => (s.Nazwa.ToLower() == preDokument.Produkty[i].VatSymbol.ToLower()) || (s.Symbol.ToLower() == preDokument.Produkty[i].VatSymbol.ToLower())).FirstOrDefault();
                            }

                            // The numeric search also matches a rate whose Symbol equals Vat's
                            // text, so a Vat of 23 matches the symbol "23". It overwrites
                            // stawkaZastepcza, even with null, so a fallback found by symbol is
                            // lost if the numeric search finds none.
                            if (stawka == null && preDokument.Produkty[i].Vat != null)
                            {
                                stawka = NormeTor.StawkiVAT().Where(s => (s.Stawka == preDokument.Produkty[i].Vat || s.Symbol == preDokument.Produkty[i].Vat.ToString()) && s.IdPanstwo == idPanstwa).FirstOrDefault();
                                stawkaZastepcza = NormeTor.StawkiVAT().Where(s => (s.Stawka == preDokument.Produkty[i].Vat || s.Symbol == preDokument.Produkty[i].Vat.ToString())).FirstOrDefault();
                            }

                            if (stawka != null)
                            {
                                poz2.VatId = stawka.ID;
                            }
                            else
                            {
                                // With no country-specific rate, a warning names the searched
                                // symbol (or the rate when no symbol was given) and the country,
                                // with "Polska" when there is no ID or no matching country.
                                // Without a fallback, VatId stays as Dodaj left it.
                                string pan = "Polska";
                                if (idPanstwa.HasValue)
                                {
                                    Panstwo panstwo = NormeTor.Panstwa().Where(x => x.ID == idPanstwa).FirstOrDefault();
                                    if (panstwo != null)
                                        pan = panstwo.Nazwa;
                                }
                                string szukanaStawka = string.IsNullOrWhiteSpace(preDokument.Produkty[i].VatSymbol) ? preDokument.Produkty[i].Vat.ToString() : preDokument.Produkty[i].VatSymbol;
                                Worker?.ReportProgress(-1, new WiadomoscLoga("Nie znaleziono w Subiekcie stawki VAT: " + szukanaStawka + ", dla państwa " + pan));
                                if (stawkaZastepcza != null)
                                {
                                    poz2.VatId = stawkaZastepcza.ID;
                                }
                            }
                        }


                        try
                        {

                            // Unit errors are caught below and only logged, so a bad unit leaves
                            // the position with its current unit and does not abort it.
                            if(!String.IsNullOrWhiteSpace(preDokument.Produkty[i].JM))
                            {
                                // The incoming unit "pce" is stored as "szt." before comparing.
                                if (preDokument.Produkty[i].JM.ToLower() == "pce")
                                {
                                    preDokument.Produkty[i].JM = "szt.";
                                }
                                if (poz2.Jm != preDokument.Produkty[i].JM)
                                {
                                    // A result below 1 means the goods item has no such unit. The
                                    // throw lands in the local catch, so Jm is never changed.
                                    if(NormeTor.Towary.CzyTowarMaJm(towary[i],preDokument.Produkty[i].JM) < 1)
                                        throw new Exception("Nie znaleziono jednostki miary o symbolu: " + preDokument.Produkty[i].JM + " dla towaru [" + poz2.TowarSymbol + "] " + poz2.TowarNazwa);
                                    poz2.Jm = preDokument.Produkty[i].JM;
                                }
                            }
                        }
                        catch (Exception jmex)
                        {
                            Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania jm " + preDokument.Produkty[i].JM + ": " + jmex.Message, ERodzajInfo.BladPozycji));
                        }


                        // -1 means "not given", so a price of 0 is still written. The discount
                        // percent is written only when it is positive.
                        if (preDokument.Produkty[i].CenaNettoPrzedRabatem > -1)
                        {
                            poz2.CenaNettoPrzedRabatem = preDokument.Produkty[i].CenaNettoPrzedRabatem;
                        }
                        if (preDokument.Produkty[i].CenaBruttoPrzedRabatem > -1)
                        {
                            poz2.CenaBruttoPrzedRabatem = preDokument.Produkty[i].CenaBruttoPrzedRabatem;
                        }
                        if (preDokument.Produkty[i].RabatProcent > 0)
                        {
                            poz2.RabatProcent = preDokument.Produkty[i].RabatProcent;
                        }

                        // When the net price before discount is 0, it is set to the after-discount
                        // price and the percent is cleared. For example, before 0 and after 50
                        // gives before 50, after 50 and 0%.
                        if (preDokument.Produkty[i].CenaNettoPoRabacie > -1)
                        {
                            //jak cena przed rabatem wynosi 0, to ją ustawiam i nie stosuję procentów
                            if (poz2.CenaNettoPrzedRabatem == 0)
                            {
                                poz2.RabatProcent = 0;
                                poz2.CenaNettoPrzedRabatem = preDokument.Produkty[i].CenaNettoPoRabacie;
                            }
                            poz2.CenaNettoPoRabacie = preDokument.Produkty[i].CenaNettoPoRabacie;
                        }
                        // Gross prices follow the same rule as net; here the percent is cleared
                        // after the before-discount price is set.
                        if (preDokument.Produkty[i].CenaBruttoPoRabacie > -1)
                        {
                            if (poz2.CenaBruttoPrzedRabatem == 0)
                            {
                                poz2.CenaBruttoPrzedRabatem = preDokument.Produkty[i].CenaBruttoPoRabacie;
                                poz2.RabatProcent = 0;
                            }
                            poz2.CenaBruttoPoRabacie = preDokument.Produkty[i].CenaBruttoPoRabacie;
                        }
                        poz2.Opis = preDokument.Produkty[i].OpisPozycji;
                        // The delivery code is copied only for RW, PZ and WZ documents.
                        if (preDokument.TypDokumentu == ETypDokumentu_HandloMag.RW || preDokument.TypDokumentu == ETypDokumentu_HandloMag.PZ || preDokument.TypDokumentu == ETypDokumentu_HandloMag.WZ)
                        {
                            poz2.KodDostawy = preDokument.Produkty[i].KodDostawy;
                        }
                        


                        // Whole-position values use the same -1 sentinel, and the same rule fills
                        // a zero before-discount value from the after-discount value.
                        if (preDokument.Produkty[i].WartoscCalejPozycjiNetto > -1)
                        {
                            poz2.WartoscNettoPrzedRabatem = (decimal)preDokument.Produkty[i].WartoscCalejPozycjiNetto;
                        }
                        if (preDokument.Produkty[i].WartoscCalejPozycjiNettoZRabatem > -1)
                        {
                            if (poz2.WartoscNettoPrzedRabatem == 0)
                            {
                                poz2.WartoscNettoPrzedRabatem = (decimal)preDokument.Produkty[i].WartoscCalejPozycjiNettoZRabatem;
                            }
                            poz2.WartoscNettoPoRabacie = (decimal)preDokument.Produkty[i].WartoscCalejPozycjiNettoZRabatem;
                        }
                        if (preDokument.Produkty[i].WartoscCalejPozycjiBrutto > -1)
                        {
                            poz2.WartoscBruttoPrzedRabatem = (decimal)preDokument.Produkty[i].WartoscCalejPozycjiBrutto;
                        }
                        if (preDokument.Produkty[i].WartoscCalejPozycjiBruttoZRabatem > -1)
                        {
                            if (poz2.WartoscBruttoPrzedRabatem == 0)
                            {
                                poz2.WartoscBruttoPrzedRabatem = (decimal)preDokument.Produkty[i].WartoscCalejPozycjiBruttoZRabatem;
                            }
                            poz2.WartoscBruttoPoRabacie = (decimal)preDokument.Produkty[i].WartoscCalejPozycjiBruttoZRabatem;
                        }

                        //jeśli ma transport nie przebijam wartości na pozycji
                        if (preDokument.Produkty.Count == 1)
                        {
                            // For a one-product document, the header totals override the
                            // position's after-discount values unless there is a transport service
                            // with a non-zero price. Values after discount are applied last, so
                            // with WartoscNetto 100 and WartoscPoRabacie 90 the position gets 90.
                            if (Funkcje.CzyPusty(preDokument.UslugaTransportu) || (preDokument.UslugaTransportuCenaNetto == 0 && preDokument.UslugaTransportuCenaBrutto == 0))
                            {
                                if (preDokument.WartoscNetto > 0)
                                {
                                    poz2.WartoscNettoPoRabacie = preDokument.WartoscNetto;
                                }
                                if (preDokument.WartoscBrutto > 0)
                                {
                                    poz2.WartoscBruttoPoRabacie = preDokument.WartoscBrutto;
                                }
                                if (preDokument.WartoscPoRabacieNetto > 0.0M)
                                {
                                    poz2.WartoscNettoPoRabacie = preDokument.WartoscPoRabacieNetto;
                                }
                                if (preDokument.WartoscPoRabacieBrutto > 0.0M)
                                {
                                    poz2.WartoscBruttoPoRabacie = preDokument.WartoscPoRabacieBrutto;
                                }
                            }
                        }
                        

                        //jeżeli mamy dwie pozycje, to zostaje dodana dodatkowa pusta pozycja,
                        //ktora ma takie same jak pierwsze dwa parametry, jednak inny vat - aby standardowo pokazywalo dwie stawki na wydruku
                        if (poz.Liczba > poz_liczba + 1)
                        {
                            // poz3's halves are computed from poz2's full values before poz2
                            // itself is halved, so these two blocks must stay in this order.
                            poz3 = poz[poz_liczba + 1];
                            poz3.IloscJm = preDokument.Produkty[i].Ilosc < 0 ? 0 : preDokument.Produkty[i].Ilosc;
                            if (poz2.CenaNettoPoRabacie > 0)
                            {
                                poz3.CenaNettoPoRabacie = Decimal.Divide(poz2.CenaNettoPoRabacie, 2);
                            }
                            if (poz2.CenaBruttoPoRabacie > 0)
                            {
                                poz3.CenaBruttoPoRabacie = Decimal.Divide(poz2.CenaBruttoPoRabacie, 2);
                            }
                            if (poz2.WartoscNettoPoRabacie > 0)
                            {
                                poz3.WartoscNettoPoRabacie = Decimal.Divide(poz2.WartoscNettoPoRabacie, 2);
                            }
                            if (poz2.WartoscBruttoPoRabacie > 0)
                            {
                                poz3.WartoscBruttoPoRabacie = Decimal.Divide(poz2.WartoscBruttoPoRabacie, 2);
                            }
                            if (poz2.CenaNettoPoRabacie > 0)
                            {
                                poz2.CenaNettoPoRabacie = Decimal.Divide(poz2.CenaNettoPoRabacie, 2);
                            }
                            if (poz2.CenaBruttoPoRabacie > 0)
                            {
                                poz2.CenaBruttoPoRabacie = Decimal.Divide(poz2.CenaBruttoPoRabacie, 2);
                            }
                            if (poz2.WartoscNettoPoRabacie > 0)
                            {
                                poz2.WartoscNettoPoRabacie = Decimal.Divide(poz2.WartoscNettoPoRabacie, 2);
                            }
                            if (poz2.WartoscBruttoPoRabacie > 0)
                            {
                                poz2.WartoscBruttoPoRabacie = Decimal.Divide(poz2.WartoscBruttoPoRabacie, 2);
                            }
                        }


                    }
                    catch (Exception ex)
                    {
                        // Any failure on the position, including a VAT or pricing error, is
                        // rethrown with the product's symbol and name and the inner message, and
                        // this stops the whole import.
                        throw new Exception("Błąd dodawania pozycji [" + preDokument.Produkty[i].Towar?.Symbol + " " + preDokument.Produkty[i].Towar?.Nazwa + "] na dokument: " + ex.Message);
                    }

                }


                // This runs for null products too, so the reported progress still counts every
                // list entry.
                if (Worker != null)
                {
                    Worker.ReportProgress(
                        Funkcje.LiczProcent(i + 1, preDokument.Produkty.Count),
                        new WiadomoscLoga(i + 1, preDokument.Produkty.Count, "Dodawanie pozycji na dokument")
                    );
                    if (Worker.CancellationPending)
                    {
                        throw new Exception("Zatrzymano przez użytkownika");
                    }
                }
            }

            // Recalculation is switched back on and run once, after all positions hold their final
            // prices and values.
            dok.AutoPrzeliczanie = true;

            dok.Przelicz();

            // The document discount is applied only after recalculation, and then the positions
            // are recalculated with PrzeliczWedlugRabatu. A Rabat of zero or below leaves the
            // positions as they are.
            if (preDokument.Rabat > 0)
            {
                dok.RabatProcent = preDokument.Rabat;
                poz.PrzeliczWedlugRabatu();
            }
        }

    }
}
