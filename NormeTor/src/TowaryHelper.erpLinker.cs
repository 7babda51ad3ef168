/*
 * Finds and creates Subiekt product cards from EDI document items. Znajdz turns the chosen
 * recognition key into one search text taken from the item (SKU, EAN, name or description) and
 * passes it to a string-based lookup overload. With the Dowolne key it tries a fixed sequence of
 * keys and stops at the first hit. Dodaj opens a product or service card, shortens the item's
 * fields in place, fills symbol, name, price, VAT and codes, then saves and closes the card and
 * returns its ID or -1. Problems with optional data are reported through Worker as warnings while
 * the card is still saved.
 */
namespace NormeTor
{
    using InsERT;
    using System;
    using Edi = erpLinker_EDI_XML;
    using ADODB;
    using zenrilor.PreEncjeERP;
    using System.Linq;

    public partial class TowaryHelper
    {
        /// <summary>
        /// Wyszukuje towar w bazie Subiekta wg. ustawionego klucza
        /// </summary>
        /// <param name="preTowar"></param>
        /// <returns></returns>
        public InsERT.Towar Znajdz(Edi.DocumentItem preTowar)
        {

            // A null item is rejected; otherwise the search uses the key stored in
            // Ustawienia.RozpoznajTwPo_GT, so every caller of this overload shares the configured
            // key.
            if (preTowar != null)
            {
                return Znajdz(preTowar, NormeTor.Ustawienia.RozpoznajTwPo_GT);
            }
            else throw new Exception("Puste dane towaru");

        }

        /// <summary>
        /// Picks one search text for the key and passes it to the string overload. Symbol and
        /// SymbolDostawcy both read SKU, Opis and Uwagi both read Description, and every PW key
        /// reads SKU or, failing that, EAN.
        /// </summary>
        public InsERT.Towar Znajdz(Edi.DocumentItem preTowar, ERozpoznajTowarWg klucz)
        {
            Towar tw = null;
            string szukana = "";
            if (klucz == ERozpoznajTowarWg.Symbol)
                szukana = preTowar.SKU;
            else if (klucz == ERozpoznajTowarWg.NazwaTowaru)
                szukana = preTowar.Name;
            else if (klucz == ERozpoznajTowarWg.KodKreskowy)
                szukana = preTowar.EAN;
            else if (klucz == ERozpoznajTowarWg.SymbolDostawcy)
                szukana = preTowar.SKU;
            else if (klucz == ERozpoznajTowarWg.Uwagi)
                szukana = preTowar.Description;
            else if (klucz == ERozpoznajTowarWg.Opis)
                szukana = preTowar.Description;
            else if (klucz == ERozpoznajTowarWg.PW1)
                szukana = PobierzWartoscDlaPw(preTowar);
            else if (klucz == ERozpoznajTowarWg.PW2)
                szukana = PobierzWartoscDlaPw(preTowar);
            else if (klucz == ERozpoznajTowarWg.PW3)
                szukana = PobierzWartoscDlaPw(preTowar);
            else if (klucz == ERozpoznajTowarWg.PW4)
                szukana = PobierzWartoscDlaPw(preTowar);
            else if (klucz == ERozpoznajTowarWg.PW5)
                szukana = PobierzWartoscDlaPw(preTowar);
            else if (klucz == ERozpoznajTowarWg.PW6)
                szukana = PobierzWartoscDlaPw(preTowar);
            else if (klucz == ERozpoznajTowarWg.PW7)
                szukana = PobierzWartoscDlaPw(preTowar);
            else if (klucz == ERozpoznajTowarWg.PW8)
                szukana = PobierzWartoscDlaPw(preTowar);
            else if (klucz == ERozpoznajTowarWg.PW_dowolne)
                szukana = PobierzWartoscDlaPw(preTowar);
            else if (klucz == ERozpoznajTowarWg.Dowolne)
            {
                try
                {
                    // Dowolne tries Symbol, KodKreskowy, SymbolDostawcy, PW_dowolne, NazwaTowaru,
                    // Opis and Uwagi in that order, with zwracajNull so a miss yields null and the
                    // next key is tried. Each text comes from PobierzNajlepszaWartoscDoWyszukania,
                    // so a blank field is replaced: an item with SKU "AB-1" and no EAN is searched
                    // by "AB-1" under the barcode key too.
                    tw = Znajdz(PobierzNajlepszaWartoscDoWyszukania(preTowar, ERozpoznajTowarWg.Symbol), ERozpoznajTowarWg.Symbol, zwracajNull: true);
                    if (tw == null)
                        tw = Znajdz(PobierzNajlepszaWartoscDoWyszukania(preTowar, ERozpoznajTowarWg.KodKreskowy), ERozpoznajTowarWg.KodKreskowy, zwracajNull: true);
                    if (tw == null)
                        tw = Znajdz(PobierzNajlepszaWartoscDoWyszukania(preTowar, ERozpoznajTowarWg.SymbolDostawcy), ERozpoznajTowarWg.SymbolDostawcy, zwracajNull: true);
                    if (tw == null)
                        tw = Znajdz(PobierzNajlepszaWartoscDoWyszukania(preTowar, ERozpoznajTowarWg.PW_dowolne), ERozpoznajTowarWg.PW_dowolne, zwracajNull: true);
                    if (tw == null)
                        tw = Znajdz(PobierzNajlepszaWartoscDoWyszukania(preTowar, ERozpoznajTowarWg.NazwaTowaru), ERozpoznajTowarWg.NazwaTowaru, zwracajNull: true);
                    if (tw == null)
                        tw = Znajdz(PobierzNajlepszaWartoscDoWyszukania(preTowar, ERozpoznajTowarWg.Opis), ERozpoznajTowarWg.Opis, zwracajNull: true);
                    if (tw == null)
                        tw = Znajdz(PobierzNajlepszaWartoscDoWyszukania(preTowar, ERozpoznajTowarWg.Uwagi), ERozpoznajTowarWg.Uwagi, zwracajNull: true);
                    return tw;
                }
                catch (Exception ex)
                {
                    // Any lookup error is rethrown with the key name in front of its message.
                    throw new Exception("Błąd podczas wyszukiwania wg klucza " + klucz.ToString() + ": " + ex.Message);
                }

            }
            else
                throw new Exception("Klucz rozpoznawania " + klucz.ToString() + " nie został jeszcze zaimplementowany");
            // Every named ERozpoznajTowarWg value is handled above, so the preceding throw is
            // reached only by an integer cast outside the enum. Here szukana may be empty or null
            // when the item lacks that field, because this path applies no fallback.
            try
            {
                tw = Znajdz(szukana, klucz);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas wyszukiwania wg klucza " + klucz.ToString() + ": " + ex.Message);
            }

            return tw;
        }

        /// <summary>
        /// Zwraca ID dodanego towaru lub -1 w przypadku problemów.
        /// Nie wyżuca wyjątków.
        /// Zatwierdza na bieżąco wartości w bazie danych.
        /// </summary>
        /// <param name="preTowar"></param>
        /// <returns></returns>
        public int Dodaj(Edi.DocumentItem preTowar)
        {
            // Stays -1 unless the card is saved. It is assigned before Tw.Zamknij, so a failure
            // while closing logs an error yet still returns the saved ID.
            int id = -1;
            Towar Tw = null;
            // Service items get a service card; a null, Product or any other type gets a product
            // card.
            try
            {
                //Dodanie nowego towaru do bazy
                if (preTowar.Type == null)
                    Tw = TwManager.DodajTowar();
                else if (preTowar.Type == Edi.EDocumentItemType.Product)
                    Tw = TwManager.DodajTowar();
                else if (preTowar.Type == Edi.EDocumentItemType.Service)
                    Tw = TwManager.DodajUsluge();
                else Tw = TwManager.DodajTowar();

                // Shortens the item's own fields in place before they are checked and copied, so
                // the checks, the card and the log texts below all see the shortened values.
                PrzygotujDoZapisu(preTowar);

                // A blank SKU passes only when CzyWlaczonyAutoSymbol returns true, and then
                // Tw.Symbol is left unset. A blank name is always refused; both throws reach the
                // outer catch, so the card is closed unsaved and -1 is returned.
                if (zenrilor.PreEncjeERP.Funkcje.CzyPusty(preTowar.SKU) && !CzyWlaczonyAutoSymbol())
                    throw new Exception("Tworzony towar nie może mieć pustego symbolu. Dodaj towar ręcznie do Subiekta lub na schemacie importu wybierz kolumnę Towar-Symbol lub włącz automatyczne nadawanie symboli w parametrach Subiekta.");
                if (!zenrilor.PreEncjeERP.Funkcje.CzyPusty(preTowar.SKU))
                    Tw.Symbol = preTowar.SKU;
                if (zenrilor.PreEncjeERP.Funkcje.CzyPusty(preTowar.Name))
                    throw new Exception("Tworzony towar nie może mieć pustej nazwy. Dodaj towar ręcznie do Subiekta lub na schemacie importu wybierz kolumnę Towar-Nazwa dla odpowiedniej kolumny.");
                Tw.Nazwa = preTowar.Name;
                // The record price is set first and the card's other prices are recalculated from
                // it; without UnitPrice the prices stay as the new card has them.
                if (preTowar.UnitPrice != null)
                {
                    Tw.CenaKartotekowa = preTowar.UnitPrice.Value;
                    Tw.PrzeliczCenyWgCenyKartotekowej();
                }

                // An exception anywhere in this block skips its remaining steps but not the save.
                // An unknown VAT rate, for instance, leaves description, PKWiU, unit, EAN, CN and
                // GTU unset and logs a warning, and the card is still saved.
                try
                {
                    try
                    {
                        //Ustaw stawkę VAT
                        StawkaVAT vat = null;
                        // A blank TaxCode is filled on the item itself from the text form of
                        // TaxRate; with neither present, no VAT rate is set on the card.
                        if (string.IsNullOrWhiteSpace(preTowar.TaxCode))
                            preTowar.TaxCode = preTowar.TaxRate != null ? preTowar.TaxRate.GetValueOrDefault().ToString() : null;
                        if (!string.IsNullOrWhiteSpace(preTowar.TaxCode))
                        {
                            // Matching tries the rate's symbol, then its name, both compared
                            // without case, and only then a numeric reading of the code.
                            vat = NormeTor.StawkiVAT().Where(s => s.Symbol.ToLower() == preTowar.TaxCode?.ToLower()).FirstOrDefault();
                            if (vat == null)
                                vat = NormeTor.StawkiVAT().Where(s => s.Nazwa.ToLower() == preTowar.TaxCode?.ToLower()).FirstOrDefault();
                            if (vat == null)
                            {
                                decimal stawka;
                                if (decimal.TryParse(Funkcje.CzyscDlaDecimal(preTowar.TaxCode), out stawka))
                                {
                                    // A value below 1 is read as a fraction. "0.23" is cleaned to
                                    // the culture's decimal separator, parsed as 0.23 and becomes
                                    // 23, while "23 %" parses straight to 23.
                                    if (stawka < 1)
                                        stawka = stawka * 100;
                                    // The number matches a rate whose Stawka equals it or whose
                                    // Symbol equals its text or the raw code. A code that is
                                    // neither a known symbol, a name nor a number throws.
                                    vat = NormeTor.StawkiVAT().Where(s => s.Stawka == stawka || s.Symbol == stawka.ToString() || s.Symbol.ToLower() == preTowar.TaxCode.ToLower()).FirstOrDefault();
                                }

                                else
                                {
                                    throw new Exception("Nie udało się odczytać wartości stawki VAT: " + preTowar.TaxCode);
                                }
                            }

                            if (vat != null)
                            {
                                Tw.SprzedazVatId = vat.ID;
                            }
                            else
                            {
                                throw new Exception("Nie znaleziono w Subiekcie stawki VAT: " + preTowar.TaxCode);
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        // Gives the VAT failure its own prefix before the surrounding catch logs
                        // it as a warning.
                        throw new Exception("Błąd podczas ustawiania stawki VAT: " + ex.Message);
                    }

                    //ustaw opis
                    Tw.Opis = preTowar.Description;

                    //ustaw PKWiU
                    try
                    {
                        // An error while setting PKWiU is dropped without a message.
                        Tw.PKWiU = preTowar.PKWiU;
                    }
                    catch (Exception)
                    {
                    }

                    //Inne informacje o towarze
                    if (!string.IsNullOrWhiteSpace(preTowar.UnitOfMeasure))
                        Tw.Miary.Podstawowa = preTowar.UnitOfMeasure;
                    // Barcode, CN and GTU failures are each logged as a warning and do not stop
                    // the steps after them.
                    try
                    {
                        if (!string.IsNullOrWhiteSpace(preTowar.EAN))
                            Tw.KodyKreskowe.Podstawowy = preTowar.EAN;
                    }
                    catch (Exception ex)
                    {
                        // Progress -1 carries the log message as user state. When Worker is null
                        // the warning is lost.
                        Worker?.ReportProgress(-1, new WiadomoscLoga("Ostrzeżenie: Nie udało się dodać kodu kreskowego do towaru " + (preTowar.SKU + " " + preTowar.Name).Trim() + ": " + ex.Message, ERodzajInfo.Ostrzezenie));
                    }

                    try
                    {
                        if (!string.IsNullOrWhiteSpace(preTowar.CodeCN))
                            Tw.IntrastatKodWgCN = preTowar.CodeCN;
                    }
                    catch (Exception ex)
                    {
                        Worker?.ReportProgress(-1, new WiadomoscLoga("Ostrzeżenie: Nie udało się dodać kodu CN do towaru " + (preTowar.SKU + " " + preTowar.Name).Trim() + ": " + ex.Message, ERodzajInfo.Ostrzezenie));
                    }

                    try
                    {
                        if (!string.IsNullOrWhiteSpace(preTowar.CodeGTU))
                        {
                            // ZnajdzGTU gives null for an unknown marking. That case is turned
                            // into an exception so it is logged like the other code failures.
                            var gtu = ZnajdzGTU(preTowar.CodeGTU);
                            if (gtu != null)
                                Tw.OznaczenieJpkVat = gtu.Value;
                            else
                                throw new Exception("Ostrzeżenie: Nie udało się dodać kodu GTU do towaru " + (preTowar.SKU + " " + preTowar.Name).Trim() + ": Nie znaleziono takiego oznaczenia JPK VAT: \"" + preTowar.CodeGTU + "\"");
                        }

                    }
                    catch (Exception ex)
                    {
                        Worker?.ReportProgress(-1, new WiadomoscLoga("Ostrzeżenie: Nie udało się dodać kodu CN do towaru " + (preTowar.SKU + " " + preTowar.Name).Trim() + ": " + ex.Message, ERodzajInfo.Ostrzezenie));
                    }

                }
                catch (Exception ex)
                {
                    // Reaching this catch means only the optional data failed, so execution goes
                    // on to the save.
                    Worker?.ReportProgress(-1, new WiadomoscLoga("Ostrzeżenie: Nie udało się dodać wszystkich informacji o towarze " + (preTowar.SKU + " " + preTowar.Name).Trim() + ": " + ex.Message, ERodzajInfo.Ostrzezenie));
                }

                Tw.Zapisz();
                // The identifier is read after Zapisz, so it exists only for a saved card.
                id = Tw.Identyfikator;

                Tw.Zamknij();
            }
            catch (Exception ex)
            {

                try
                {
                    // Closing is attempted even when Tw was never created or saving failed. Any
                    // error here, including a null Tw, is swallowed so that the original error is
                    // the one logged.
                    Tw.Zamknij();
                }
                catch
                {
                }

                // The raw message goes through HResultTlumacz.ZnajdzBlad before being logged as an
                // error. The method then returns id rather than throwing.
                Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas dodawania do Subiekta kartoteki " + (preTowar.SKU + " " + preTowar.Name).Trim() + ": " + NormeTor.HResultTlumacz.ZnajdzBlad(ex.Message), ERodzajInfo.Blad));
            }
            return id;

        }
        /// <summary>
        /// Cuts the item's fields in place: SKU, EAN and PKWiU to 20 characters, Name to 50,
        /// UnitOfMeasure to 10 and Description to 255. Null fields are skipped because a null
        /// length never compares greater. A 60-character name keeps its first 50 characters.
        /// </summary>
        public void PrzygotujDoZapisu(Edi.DocumentItem preTowar)
        {
            if (preTowar.SKU?.Length > 20)
                preTowar.SKU = preTowar.SKU.Substring(0, 20);
            if (preTowar.Name?.Length > 50)
                preTowar.Name = preTowar.Name.Substring(0, 50);
            if (preTowar.UnitOfMeasure?.Length > 10)
                preTowar.UnitOfMeasure = preTowar.UnitOfMeasure.Substring(0, 10);
            if (preTowar.EAN?.Length > 20)
                preTowar.EAN = preTowar.EAN.Substring(0, 20);
            if (preTowar.Description?.Length > 255)
                preTowar.Description = preTowar.Description.Substring(0, 255);
            if (preTowar.PKWiU?.Length > 20)
                preTowar.PKWiU = preTowar.PKWiU.Substring(0, 20);
        }

        /// <summary>
        /// Returns the field matching the key, as Znajdz does, but a blank field falls back to SKU,
        /// then EAN, then Name, then Description. Key NazwaTowaru with an empty Name, no SKU and
        /// EAN "590" gives "590"; the result stays blank only when all four are blank.
        /// </summary>
        private string PobierzNajlepszaWartoscDoWyszukania(Edi.DocumentItem preTowar, ERozpoznajTowarWg klucz)
        {
            string wart = null;
            if (klucz == ERozpoznajTowarWg.Symbol)
                wart = preTowar.SKU;
            else if (klucz == ERozpoznajTowarWg.Dowolne)
                wart = preTowar.SKU;
            else if (klucz == ERozpoznajTowarWg.KodKreskowy)
                wart = preTowar.EAN;
            else if (klucz == ERozpoznajTowarWg.NazwaTowaru)
                wart = preTowar.Name;
            else if (klucz == ERozpoznajTowarWg.Opis)
                wart = preTowar.Description;
            else if (klucz == ERozpoznajTowarWg.PW1)
                wart = PobierzWartoscDlaPw(preTowar);
            else if (klucz == ERozpoznajTowarWg.PW2)
                wart = PobierzWartoscDlaPw(preTowar);
            else if (klucz == ERozpoznajTowarWg.PW3)
                wart = PobierzWartoscDlaPw(preTowar);
            else if (klucz == ERozpoznajTowarWg.PW4)
                wart = PobierzWartoscDlaPw(preTowar);
            else if (klucz == ERozpoznajTowarWg.PW5)
                wart = PobierzWartoscDlaPw(preTowar);
            else if (klucz == ERozpoznajTowarWg.PW6)
                wart = PobierzWartoscDlaPw(preTowar);
            else if (klucz == ERozpoznajTowarWg.PW7)
                wart = PobierzWartoscDlaPw(preTowar);
            else if (klucz == ERozpoznajTowarWg.PW8)
                wart = PobierzWartoscDlaPw(preTowar);
            else if (klucz == ERozpoznajTowarWg.PW_dowolne)
                wart = PobierzWartoscDlaPw(preTowar);
            else if (klucz == ERozpoznajTowarWg.SymbolDostawcy)
                wart = preTowar.SKU;
            else if (klucz == ERozpoznajTowarWg.Uwagi)
                wart = preTowar.Description;
            if (string.IsNullOrWhiteSpace(wart))
            {
                if (!string.IsNullOrWhiteSpace(preTowar.SKU))
                    wart = preTowar.SKU;
                else if (!string.IsNullOrWhiteSpace(preTowar.EAN))
                    wart = preTowar.EAN;
                else if (!string.IsNullOrWhiteSpace(preTowar.Name))
                    wart = preTowar.Name;
                else if (!string.IsNullOrWhiteSpace(preTowar.Description))
                    wart = preTowar.Description;
            }
            return wart;
        }

        /// <summary>
        /// Every PW key searches by SKU or, when SKU is blank, by EAN. An empty string comes back
        /// when both are blank.
        /// </summary>
        private string PobierzWartoscDlaPw(Edi.DocumentItem preTowar)
        {
            if (!string.IsNullOrWhiteSpace(preTowar.SKU))
                return preTowar.SKU;
            else if (!string.IsNullOrWhiteSpace(preTowar.EAN))
                return preTowar.EAN;
            return "";
        }
    }
}
