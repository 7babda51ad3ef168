/*
 * Adds a source document's items as positions on the target document in two passes. The first pass
 * resolves each non-null item to a product identifier and stores -1 for null items, so the list
 * stays index-aligned with preDokument.Items. It fails if nothing resolved. The second pass runs
 * with automatic recalculation off and adds a position for each non-null item, setting its
 * quantity, VAT rate, unit, prices, description and values, and splitting values when the add
 * produced an extra position. Both passes report progress to Worker and stop on cancellation, and
 * the document is recalculated once at the end.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using erpLinker_EDI_XML;
using zenrilor.PreEncjeERP;
using InsERT;

namespace NormeTor
{
    public partial class DokumentyHelper
    {
        /// <summary>
        /// An exception from any item except a unit-of-measure error ends the method. Positions
        /// added before it stay on dok, and AutoPrzeliczanie stays false because the re-enabling
        /// lines are not reached.
        /// </summary>
        private void DodajPozycje(SuDokument dok, EDocument preDokument)
        {
            // A TaxRate below vatPomnoz is read as a fraction and scaled by vatPomnoz2, so 0.23
            // becomes 23.00.
            var vatPomnoz = 1;
            var vatPomnoz2 = 100;
            // This value is used as a strict lower bound, so price and value fields equal to 0 or
            // more are applied and negative ones are skipped.
            var roznicaMiedzyCenaINetto = -1;
            // Holds one entry per item at the same index, which the second loop reads back through
            // listaTowarow[i].
            var listaTowarow = new List<int>();
            InsERT.Towar towar = null;
            for (var i = 0; i < preDokument.Items.Count; i++)
            {
                DocumentItem item = preDokument.Items[i];
                if (item != null)
                {
                    towar = NormeTor.Towary.Znajdz(item);
                    if (towar != null)
                    {
                        listaTowarow.Add(towar.Identyfikator);
                        // Only the identifier is kept, and the product object is closed right
                        // away.
                        towar.Zamknij();
                    }
                    else
                    {
                        throw new SystemException("Subiekt nie wczytał potrzebnego towaru mimo, że przed próbą importu był w bazie subiekta.");
                    }
                }
                else
                {
                    // -1 keeps the index alignment for null items, which the second loop skips.
                    listaTowarow.Add(-1);
                }
                //Pokaż progres
                if (Worker != null)
                {
                    // Progress and cancellation are checked after every item, whether it is null
                    // or not.
                    Worker?.ReportProgress(Funkcje.LiczProcent(i, preDokument.Items.Count), new WiadomoscLoga(i, preDokument.Items.Count, "Weryfikacja pozycji..."));
                    if (Worker?.CancellationPending ?? false)
                        throw new Exception("Zatrzymano przez użytkownika");
                }
            }

            // Fails when there are no items or every item was null. An unresolved product has
            // already thrown above.
            if (listaTowarow.Count == 0 || listaTowarow.All(a => a < 0))
                throw new Exception("Nie znaleziono pasujących pozycji");


            // Wyłaczenie automatycznego przeliczania
            dok.AutoPrzeliczanie = false;


            // Prices and values are written field by field below, so recalculation stays off until
            // the final Przelicz.
            SuPozycje pozycje = dok.Pozycje;
            SuPozycja p = null,
                nPozycja = null;
            for (int i = 0; i < preDokument.Items.Count; i++)
            {
                DocumentItem item = preDokument.Items[i];
                if (item != null)
                {
                    try
                    {

                        // The count taken before Dodaj is compared after all writes to detect
                        // whether adding created more than one position.
                        var liczbaPozycji = pozycje.Liczba;
                        //Dodaj towar
                        p = pozycje.Dodaj(listaTowarow[i]);

                        // A negative quantity becomes 0.
                        p.IloscJm = item.Quantity >= 0 ? item.Quantity : 0;

                        //Dodaj stawki VAT
                        if (!string.IsNullOrWhiteSpace(item.TaxCode) || item.TaxRate != null)
                        {
                            StawkaVAT stawkaVAT = null;
                            int? idPanstwa = null;
                            try
                            {
                                // A failing country lookup is swallowed and leaves idPanstwa null.
                                idPanstwa = NormeTor.Klienci.IdPanstwa(dok.KontrahentId);
                            }
                            catch { }

                            // ID 1 is folded into null, so such contractors match rates whose
                            // IdPanstwo is null.
                            if (idPanstwa == 1)
                                idPanstwa = null;

                            // These codes, in any letter case, always look up a rate with no
                            // country, whatever the contractor's country is.
                            if (item.TaxCode?.ToLower() == "np" || item.TaxCode?.ToLower() == "npo" || item.TaxCode?.ToLower() == "ex" || item.TaxCode?.ToLower() == "ue" || item.TaxCode?.ToLower() == "oo")
                                idPanstwa = null;


                            // This changes item itself, so the scaled value is also what later
                            // lookups and the error text use.
                            if (item.TaxRate != null && item.TaxRate < vatPomnoz)
                                item.TaxRate = item.TaxRate * vatPomnoz2;


                            // The first attempt matches the code against a rate's name or symbol,
                            // ignoring case, and only within the chosen country.
                            if (!string.IsNullOrWhiteSpace(item.TaxCode))
                                stawkaVAT = NormeTor.StawkiVAT().Where(s =>
                                {
                                    if (s.Nazwa.ToLower() == item.TaxCode?.ToLower() || s.Symbol.ToLower() == item.TaxCode?.ToLower())
                                        return s.IdPanstwo == idPanstwa;
                                    return false;
                                }).FirstOrDefault();

                            // The next attempt matches the numeric rate by percentage or by a
                            // symbol equal to its ToString, still within the country. A scaled
                            // 0.23 becomes 23.00, which still equals a Stawka of 23 by value.
                            if (stawkaVAT == null && item.TaxRate != null)
                                stawkaVAT = NormeTor.StawkiVAT().Where(s =>
                                {
                                    if (s.Stawka == item.TaxRate.Value || s.Symbol == item.TaxRate.Value.ToString())
                                        return s.IdPanstwo == idPanstwa;
                                    return false;
                                }).FirstOrDefault();

                            // As a last resort the code is parsed as a number after removing "%",
                            // a comma read as a dot, so "23%", "8.0" or "8,0" can match. This lookup
                            // ignores the country, so the first rate with that percentage wins.
                            if (stawkaVAT == null && decimal.TryParse(item.TaxCode?.Replace("%", "").Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal parsed))
                                stawkaVAT = NormeTor.StawkiVAT().Where(s =>
                                {
                                    return s.Stawka == parsed;
                                }).FirstOrDefault();





                            if (stawkaVAT != null)
                                p.VatId = stawkaVAT.ID;
                            else
                            {
                                // With no rate found the item fails, and the message names the
                                // code (or the rate) and the country. "Polska" is shown when no
                                // country is set or its ID is not in Panstwa().
                                var panstwo = "Polska";
                                if (idPanstwa != null) 
                                {
                                    var znalezionePanstwo = NormeTor.Panstwa().FirstOrDefault(x => x.ID == idPanstwa);
                                    if (znalezionePanstwo != null) 
                                    {
                                        panstwo = znalezionePanstwo.Nazwa;
                                    }
                                }
                                var stawka = !string.IsNullOrWhiteSpace(item.TaxCode) ? item.TaxCode : item.TaxRate?.ToString();
                                throw new Exception("Nie można było dodać pozycji na dokument, ponieważ nie znaleziono w Subiekcie stawki VAT: " + stawka + ", dla państwa " + panstwo);
                            }


                        }
                        //Ustaw jm
                        try
                        {
                            if (!string.IsNullOrWhiteSpace(item.UnitOfMeasure))
                            {
                                // The unit is cut to 10 characters, and "pce" in any case becomes
                                // "szt." before the comparison below.
                                if (item.UnitOfMeasure.Length > 10)
                                    item.UnitOfMeasure = item.UnitOfMeasure.Substring(0, 10);


                                if (item.UnitOfMeasure.ToLower() == "pce")
                                    item.UnitOfMeasure = "szt.";

                                // The unit changes only when it differs from the position's
                                // current one, and the product must define it or an exception is
                                // raised.
                                if (p.Jm != item.UnitOfMeasure)
                                {

                                    // Sprawdz czy Towar ma wymagana jm
                                    if (NormeTor.Towary.CzyTowarMaJm(listaTowarow[i], item.UnitOfMeasure) < 1)
                                        throw new Exception("Nie znaleziono jednostki miary o symbolu: " + item.UnitOfMeasure + " dla towaru [" + p.TowarSymbol + "] " + p.TowarNazwa);

                                    p.Jm = item.UnitOfMeasure;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Unit errors are only logged with progress -1. The position keeps its
                            // existing unit and the item goes on.
                            Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania jm [" + item.UnitOfMeasure + "]: " + ex.Message, ERodzajInfo.Error));
                        }

                        //Ustaw ceny: 
                        if (item.UnitPrice > 0)
                        {
                            // Only a positive unit price sets the pre-discount price, so 0 keeps
                            // what Dodaj filled in.
                            p.CenaNettoPrzedRabatem = item.UnitPrice;
                        }

                        // With no pre-discount price, both prices take the after-discount price
                        // with a 0% discount. For example, 8 gives 8 before and after.
                        if (item.UnitPriceAfterDiscount > roznicaMiedzyCenaINetto)
                        {
                            //Insert oblicza rabat sam w sobie nie da sie tego kontrowac jedynie powodowac przeliczenia i zmiany jednnostkowe ceny netto po rabacie, aby dac dokladna kwote
                            if (p.CenaNettoPrzedRabatem == 0)
                            {
                                p.RabatProcent = 0;
                                p.CenaNettoPrzedRabatem = item.UnitPriceAfterDiscount;
                            }
                            p.CenaNettoPoRabacie = item.UnitPriceAfterDiscount;
                        }

                        if (!string.IsNullOrWhiteSpace(item.Description))
                        {
                            // Descriptions are cut to 255 characters.
                            if (item.Description.Length > 255)
                                item.Description = item.Description.Substring(0, 255);

                            p.Opis = item.Description;
                        }

                        // A zero pre-discount net value is first filled from Amount, and then the
                        // after-discount value is set. The gross block below follows the same
                        // pattern.
                        if (item.Amount > roznicaMiedzyCenaINetto)
                        {
                            if (p.WartoscNettoPrzedRabatem == 0)
                            {
                                p.WartoscNettoPrzedRabatem = item.Amount;
                            }
                            p.WartoscNettoPoRabacie = item.Amount;
                        }

                        if (item.AmountWithTax > roznicaMiedzyCenaINetto)
                        {
                            if (p.WartoscBruttoPrzedRabatem == 0)
                            {
                                p.WartoscBruttoPrzedRabatem = item.AmountWithTax;
                            }
                            p.WartoscBruttoPoRabacie = item.AmountWithTax;
                        }


                        // When adding created an extra position, each positive after-discount
                        // field of p is split evenly with the position at index liczbaPozycji + 1.
                        // For example, a net value of 100 leaves 50 on each.
                        if (pozycje.Liczba > (liczbaPozycji + 1))// Sprawdzenie czy polsójka pozycja istnieje.
                        {
                            nPozycja = pozycje[(liczbaPozycji + 1)];
                            // The extra position gets the item's quantity as given.
                            nPozycja.IloscJm = item.Quantity;
                            if (p.CenaNettoPoRabacie > 0)
                                nPozycja.CenaNettoPoRabacie = decimal.Divide(p.CenaNettoPoRabacie, 2); //Podziel na dwie
                            if (p.CenaBruttoPoRabacie > 0)
                                nPozycja.CenaBruttoPoRabacie = decimal.Divide(p.CenaBruttoPoRabacie, 2); //Podziel
                            if (p.WartoscNettoPoRabacie > 0)
                                nPozycja.WartoscNettoPoRabacie = decimal.Divide(p.WartoscNettoPoRabacie, 2);
                            if (p.WartoscBruttoPoRabacie > 0)
                                nPozycja.WartoscBruttoPoRabacie = decimal.Divide(p.WartoscBruttoPoRabacie, 2);

                            // p is halved only after nPozycja has taken half of its full values.
                            // In the other order, nPozycja would get a quarter.
                            if (p.CenaNettoPoRabacie > 0)
                                p.CenaNettoPoRabacie = decimal.Divide(p.CenaNettoPoRabacie, 2); //Podziel na dwie
                            if (p.CenaBruttoPoRabacie > 0)
                                p.CenaBruttoPoRabacie = decimal.Divide(p.CenaBruttoPoRabacie, 2); //Podziel
                            if (p.WartoscNettoPoRabacie > 0)
                                p.WartoscNettoPoRabacie = decimal.Divide(p.WartoscNettoPoRabacie, 2);
                            if (p.WartoscBruttoPoRabacie > 0)
                                p.WartoscBruttoPoRabacie = decimal.Divide(p.WartoscBruttoPoRabacie, 2);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure, including a missing VAT rate, is rethrown with the trimmed
                        // SKU and name, which ends the whole method.
                        throw new Exception("Błąd dodawania pozycji [" + (item.SKU + " " + item.Name).Trim() + "] na dokument: " + ex.Message);
                    }
                }

                //Pokazanie paska progresu i komunikatu o statusie
                if (Worker != null)
                {
                    // Counts the item just processed, so progress here uses i + 1.
                    Worker.ReportProgress(Funkcje.LiczProcent(i + 1, preDokument.Items.Count), new WiadomoscLoga(i + 1, preDokument.Items.Count, "Dodawanie pozycji na dokument"));
                    if (Worker.CancellationPending)
                        throw new Exception("Zatrzymano przez użytkownika");
                }
            }
            //Włącz przeliczanie
            dok.AutoPrzeliczanie = true;
            // Recalculation is turned back on and run once over all the positions written above.
            dok.Przelicz();
        }
    }
}
