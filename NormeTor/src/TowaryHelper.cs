/*
 * Looks up, creates and reads goods records in the ERP database. It uses the InsERT object model
 * through TwManager and raw ADODB queries on SubConn. A search starts from a PreTowar: the two
 * PreTowar overloads of Znajdz pick a search string for a key, and the string overload resolves it
 * either through TwManager.Istnieje and Wczytaj or through a SELECT on tw__Towar that must return
 * exactly one row. Dodaj truncates the PreTowar, fills a new record, saves and closes it, returns
 * its id or -1, and reports problems through the optional Worker. The other methods add or find
 * feature and group dictionary rows, find VAT, unit and goods ids by SQL, read one record back
 * into a PreTowar and map free text to a GTU marking, all using the session, connection and
 * settings taken from one NormeTorCore.
 */
namespace NormeTor
{
    using InsERT;
    using System;
    using ADODB;
    using zenrilor.PreEncjeERP;
    using System.Linq;
    using System.ComponentModel;

    /// <summary>
    /// The session, connection, goods manager and core are set once in the constructor and read by
    /// every method. The only other state is the Worker and the two callback fields, which are
    /// assigned from outside the class.
    /// </summary>
    public class TowaryHelper
    {
        /// <summary>
        /// Callback field of the PostepPrac type declared at the end of the class, which takes a
        /// current index and a total.
        /// </summary>
        public TowaryHelper.PostepPrac OnPostepPrac;
        /// <summary>
        /// Same as OnPostepPrac, but its delegate also takes an optional text describing the
        /// current operation.
        /// </summary>
        public TowaryHelper.PostepPracZOpisem OnPostepPracZOpisem;
        /// <summary>
        /// ERP session taken from the core; the constructor reads TowaryManager and the database
        /// connection from it.
        /// </summary>
        private Subiekt Sub;
        /// <summary>
        /// Connection of Sub.Baza, passed to every Recordset.Open and to every
        /// Command.ActiveConnection in this class.
        /// </summary>
        private Connection SubConn;
       
        /// <summary>
        /// Goods manager of Sub. Its Istnieje and Wczytaj calls serve symbol and barcode lookups
        /// and loading by id, and its Dodaj calls create new records of each kind.
        /// </summary>
        public TowaryManager TwManager;
        /// <summary>
        /// Core object that supplies the settings (recognition key, sales price level), the VAT
        /// rate list and the error-text translator used by Dodaj.
        /// </summary>
        private NormeTorCore NormeTor;

        /// <summary>
        /// When set, warnings and errors are sent as ReportProgress(-1, WiadomoscLoga). When null,
        /// the ?. calls skip them and those messages are lost.
        /// </summary>
        public BackgroundWorker Worker { get; set; }

        /// <summary>
        /// core and core.Sub must not be null, because Sub.Baza.Polaczenie is read on the first
        /// line. The other fields then come from the same Sub.
        /// </summary>
        public TowaryHelper(NormeTorCore core)
        {
            SubConn = core.Sub.Baza.Polaczenie;
            Sub = core.Sub;
            TwManager = Sub.TowaryManager;
            NormeTor = core;
        }

        /// <summary>
        /// Wyszukuje towar w bazie Subiekta wg. ustawionego klucza
        /// </summary>
        /// <param name="preTowar"></param>
        /// <returns></returns>
        public InsERT.Towar Znajdz(zenrilor.PreEncjeERP.PreTowar preTowar)
        {

            // A null preTowar throws here. Otherwise the key is the one held in the settings as
            // RozpoznajTwPo_GT, so changing that setting changes the field that every default
            // lookup uses.
            if (preTowar != null)
            {
                return Znajdz(preTowar, NormeTor.Ustawienia.RozpoznajTwPo_GT);
            }
            else throw new Exception("Puste dane towaru");

        }

        /// <summary>
        /// Picks the PreTowar field that matches the key and hands it to the string overload, which
        /// decides the database column. All nine custom-field keys get the same value from
        /// PobierzWartoscDlaPw, and only the column differs later. Dowolne runs its own cascade and
        /// returns inside its branch. Any other unhandled key throws before a query is made.
        /// </summary>
        public InsERT.Towar Znajdz(zenrilor.PreEncjeERP.PreTowar preTowar, ERozpoznajTowarWg klucz)
        {
            Towar tw = null;
            string szukana = "";
            // Example: key Symbol with preTowar.Symbol "AB-1" sends "AB-1" on, and the string
            // overload checks it with TwManager.Istnieje.
            if (klucz == ERozpoznajTowarWg.Symbol)
                szukana = preTowar.Symbol;
            else if (klucz == ERozpoznajTowarWg.NazwaTowaru)
                szukana = preTowar.Nazwa;
            else if (klucz == ERozpoznajTowarWg.KodKreskowy)
                szukana = preTowar.KodKreskowy;
            else if (klucz == ERozpoznajTowarWg.SymbolDostawcy)
                szukana = preTowar.SymbolDostawcy;
            else if (klucz == ERozpoznajTowarWg.Uwagi)
                szukana = preTowar.Uwagi;
            else if (klucz == ERozpoznajTowarWg.Opis)
                szukana = preTowar.Opis;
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
                // Keys are tried from the most specific (symbol, barcode) to the loosest (name,
                // description, notes). The first hit ends the search. zwracajNull turns a failure
                // or an ambiguous match on one key into "try the next key", so this path returns
                // null rather than throwing.
                try
                {
                    // Every step takes its value from PobierzNajlepszaWartoscDoWyszukania. A set
                    // PoleIdentyfikacyjne is therefore tried as symbol, then as barcode, supplier
                    // symbol, custom field, name, description and notes in turn.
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
                    // Null here means all seven keys found nothing or ended in an error.
                    return tw;
                }
                catch (Exception ex)
                {
                    // The lookups above return null instead of throwing, so an exception reaching
                    // this handler comes from choosing the values, for example a null preTowar.
                    // Only its Message survives in the new exception.
                    throw new Exception("Błąd podczas wyszukiwania wg klucza " + klucz.ToString() + ": " + ex.Message);
                }

            }
            else
                throw new Exception("Klucz rozpoznawania " + klucz.ToString() + " nie został jeszcze zaimplementowany");
            // Only keys other than Dowolne get here. The call keeps zwracajNull false, so an
            // empty, overlong or ambiguous value throws and is wrapped again with the key name.
            try
            {
                tw = Znajdz(szukana, klucz);
            }
            catch (Exception ex)
            {
                // The new exception is a plain Exception carrying only the inner Message, so the
                // inner type and stack are not passed on.
                throw new Exception("Błąd podczas wyszukiwania wg klucza " + klucz.ToString() + ": " + ex.Message);
            }

            // Null here means the value was valid but no record matched.
            return tw;
        }

        /// <summary>
        /// Returns the single matching product or null when none matches. More than one match, an
        /// empty value or a symbol over 20 characters throws unless zwracajNull is set, in which
        /// case every error yields null.
        /// </summary>
        public InsERT.Towar Znajdz(string wartosc, ERozpoznajTowarWg klucz, bool zwracajNull = false )
        {
            // Stays null when nothing matches. Each branch either sets it, returns null or throws.
            Towar tw = null;
            try
            {
                // Example: a 21-character symbol throws before any lookup, and a blank one throws
                // "Puste pole Symbol towaru". Both become null when zwracajNull is set.
                if (klucz == ERozpoznajTowarWg.Symbol)
                {
                    if (!String.IsNullOrWhiteSpace(wartosc))
                    {
                        if (wartosc.Length > 20)
                        {
                            throw new SystemException("Nie można wyszukać towaru po symbolu - za długi symbol(" + wartosc.Length + ")");
                        }
                        // Istnieje is asked before Wczytaj, so an unknown symbol leaves tw null
                        // and the method returns null. A found record is returned open and is not
                        // closed here.
                        if (TwManager.Istnieje(wartosc))
                        {
                            tw = TwManager.Wczytaj(wartosc);
                        }

                    }
                    else throw new SystemException("Puste pole Symbol towaru");
                }
                else if (klucz == ERozpoznajTowarWg.NazwaTowaru)
                {
                    if (!String.IsNullOrWhiteSpace(wartosc))
                    {
                        // The value is placed directly in the SQL text, so each single quote is
                        // doubled first. For example, O'Neil becomes O''Neil.
                        wartosc = wartosc.Replace("'", "''");
                        ADODB.Recordset rs = new ADODB.Recordset();
                        // Only products with tw_Zablokowany=0 are counted, so a blocked product
                        // with the same name is ignored.
                        string query = "SELECT tw_Id FROM tw__Towar WHERE tw_Nazwa = '" + wartosc + "' AND tw_Zablokowany=0";
                        // A client-side cursor is requested before Open, and the loop below walks
                        // the rows with EOF and MoveNext.
                        rs.CursorLocation = CursorLocationEnum.adUseClient;
                        rs.Open(query, SubConn);
                        int count = 0;
                        int twId = 0;
                        // Each hit is opened and closed only to count rows. The last id seen is
                        // reopened below, but only when exactly one row matched.
                        while (!rs.EOF)
                        {
                            // tw_Id is read as an int, and the record is loaded and closed again
                            // right away.
                            twId = (int)rs.Fields["tw_Id"].Value;
                            tw = TwManager.Wczytaj(twId);
                            tw.Zamknij();
                            count++;
                            rs.MoveNext();
                        }
                        // The recordset is closed before the count is checked, so an ambiguous
                        // match throws only after the recordset has been closed.
                        rs.Close();
                        // Example: two unblocked records named "Kabel" give count 2 and throw.
                        // Exactly one gives count 1, and the id kept from the loop is loaded again
                        // and returned open.
                        if (count > 1)
                            throw new SystemException("Istnieje kilka towarów (" + count + ") o takiej nazwie");
                        else if (count == 0)
                        {
                            return null;
                        }
                        // The reload is needed because the object loaded inside the loop was
                        // already closed by Zamknij.
                        tw = TwManager.Wczytaj(twId);
                    }
                    else throw new SystemException("Puste pole Nazwa towaru");
                }
                else if (klucz == ERozpoznajTowarWg.KodKreskowy)
                {
                    // The barcode goes through the same Istnieje and Wczytaj calls as a symbol,
                    // without the 20-character check.
                    if (!String.IsNullOrWhiteSpace(wartosc))
                    {

                        if (TwManager.Istnieje(wartosc))
                        {
                            tw = TwManager.Wczytaj(wartosc);
                        }
                    }
                    else throw new SystemException("Puste pole Kod Kreskowy towaru");
                }
                else if (klucz == ERozpoznajTowarWg.SymbolDostawcy)
                {
                    // Matches tw_DostSymbol exactly against unblocked records, with the same
                    // counting rule as the name lookup.
                    if (!String.IsNullOrWhiteSpace(wartosc))
                    {
                        wartosc = wartosc.Replace("'", "''");
                        ADODB.Recordset rs = new ADODB.Recordset();
                        string query = "SELECT tw_Id FROM tw__Towar WHERE tw_DostSymbol = '" + wartosc + "' AND tw_Zablokowany=0";
                        rs.CursorLocation = CursorLocationEnum.adUseClient;
                        rs.Open(query, SubConn);
                        int count = 0;
                        int twId = 0;
                        while (!rs.EOF)
                        {
                            twId = (int)rs.Fields["tw_Id"].Value;
                            tw = TwManager.Wczytaj(twId);
                            tw.Zamknij();
                            count++;
                            rs.MoveNext();
                        }
                        rs.Close();
                        // The message shows the value after quote doubling, so a quote in the
                        // input appears twice.
                        if (count > 1)
                            throw new SystemException("Istnieje kilka towarów (" + count + ") o takim samym symbolu dostawcy (" + wartosc + ")");
                        else if (count == 0)
                        {
                            return null;
                        }
                        tw = TwManager.Wczytaj(twId);
                    }
                    else throw new SystemException("Puste pole Symbol Dostawcy towaru");
                }
                else if (klucz == ERozpoznajTowarWg.Opis)
                {
                    // Exact match on the whole tw_Opis text of unblocked records. One row is
                    // loaded, no rows give null, and more than one throws.
                    if (!String.IsNullOrWhiteSpace(wartosc))
                    {
                        wartosc = wartosc.Replace("'", "''");
                        ADODB.Recordset rs = new ADODB.Recordset();
                        string query = "SELECT tw_Id FROM tw__Towar WHERE tw_Opis = '" + wartosc + "' AND tw_Zablokowany=0";
                        rs.CursorLocation = CursorLocationEnum.adUseClient;
                        rs.Open(query, SubConn);
                        int count = 0;
                        int twId = 0;
                        while (!rs.EOF)
                        {
                            twId = (int)rs.Fields["tw_Id"].Value;
                            tw = TwManager.Wczytaj(twId);
                            tw.Zamknij();
                            count++;
                            rs.MoveNext();
                        }
                        rs.Close();
                        if (count > 1)
                            throw new SystemException("Istnieje kilka towarów (" + count + ") o takiem opisie");
                        else if (count == 0)
                        {
                            return null;
                        }
                        tw = TwManager.Wczytaj(twId);
                    }
                    else throw new SystemException("Puste pole Opis towaru");
                }
                else if (klucz == ERozpoznajTowarWg.Uwagi)
                {
                    // Same rule on tw_Uwagi: the full notes text must be equal, and merely
                    // containing the value is not enough.
                    if (!String.IsNullOrWhiteSpace(wartosc))
                    {
                        wartosc = wartosc.Replace("'", "''");
                        ADODB.Recordset rs = new ADODB.Recordset();
                        string query = "SELECT tw_Id FROM tw__Towar WHERE tw_Uwagi = '" + wartosc + "' AND tw_Zablokowany=0";
                        rs.CursorLocation = CursorLocationEnum.adUseClient;
                        rs.Open(query, SubConn);
                        int count = 0;
                        int twId = 0;
                        while (!rs.EOF)
                        {
                            twId = (int)rs.Fields["tw_Id"].Value;
                            tw = TwManager.Wczytaj(twId);
                            tw.Zamknij();
                            count++;
                            rs.MoveNext();
                        }
                        rs.Close();
                        if (count > 1)
                            throw new SystemException("Istnieje kilka towarów (" + count + ") z taką Uwagą");
                        else if (count == 0)
                        {
                            return null;
                        }
                        tw = TwManager.Wczytaj(twId);
                    }
                    else throw new SystemException("Puste pole Uwagi towaru");
                }
                else
                {
                    // Custom-field keys build one WHERE condition on tw_Pole1 to tw_Pole8, chosen
                    // by klucz, using the value with its quotes already doubled.
                    if (!String.IsNullOrWhiteSpace(wartosc))
                    {
                        wartosc = wartosc.Replace("'", "''");
                        string field = "";
                        if (klucz == ERozpoznajTowarWg.PW1)
                        {
                            // Example: PW1 with "X7" gives the condition tw_Pole1 = 'X7'.
                            field = "tw_Pole1 = '" + wartosc + "'";
                        }
                        else if (klucz == ERozpoznajTowarWg.PW2)
                        {
                            field = "tw_Pole2 = '" + wartosc + "'";
                        }
                        else if (klucz == ERozpoznajTowarWg.PW3)
                        {
                            field = "tw_Pole3 = '" + wartosc + "'";
                        }
                        else if (klucz == ERozpoznajTowarWg.PW4)
                        {
                            field = "tw_Pole4 = '" + wartosc + "'";
                        }
                        else if (klucz == ERozpoznajTowarWg.PW5)
                        {
                            field = "tw_Pole5 = '" + wartosc + "'";
                        }
                        else if (klucz == ERozpoznajTowarWg.PW6)
                        {
                            field = "tw_Pole6 = '" + wartosc + "'";
                        }
                        else if (klucz == ERozpoznajTowarWg.PW7)
                        {
                            field = "tw_Pole7 = '" + wartosc + "'";
                        }
                        else if (klucz == ERozpoznajTowarWg.PW8)
                        {
                            field = "tw_Pole8 = '" + wartosc + "'";
                        }
                        else if (klucz == ERozpoznajTowarWg.PW_dowolne)
                        {
                            // PW_dowolne matches the value in any of the eight custom fields.
                            // Example: "A1" held in tw_Pole2 of one product and tw_Pole7 of
                            // another gives count 2 and throws.
                            field = "tw_Pole1 = '" + wartosc + "'";
                            // The conditions are joined with or and need no brackets, because
                            // nothing else is added to this WHERE clause.
                            field += " or tw_Pole2 = '" + wartosc + "'";
                            field += " or tw_Pole3 = '" + wartosc + "'";
                            field += " or tw_Pole4 = '" + wartosc + "'";
                            field += " or tw_Pole5 = '" + wartosc + "'";
                            field += " or tw_Pole6 = '" + wartosc + "'";
                            field += " or tw_Pole7 = '" + wartosc + "'";
                            field += " or tw_Pole8 = '" + wartosc + "'";

                        }

                        ADODB.Recordset rs = new ADODB.Recordset();
                        // Unlike the other lookups, this query does not filter on tw_Zablokowany,
                        // so blocked products also count toward the duplicate check.
                        string query = "SELECT tw_Id FROM tw__Towar WHERE " + field;
                        rs.CursorLocation = CursorLocationEnum.adUseClient;
                        rs.Open(query, SubConn);
                        int count = 0;
                        int twId = 0;
                        while (!rs.EOF)
                        {
                            twId = (int)rs.Fields["tw_Id"].Value;

                            tw = TwManager.Wczytaj(twId);
                            tw.Zamknij();
                            count++;
                            rs.MoveNext();
                        }
                        rs.Close();
                        if (count > 1)
                            throw new SystemException("Istnieje " + count + " towarów o takiej wartości pola własnego");
                        else if (count == 0)
                        {
                            return null;
                        }
                        // Loads the single matching id again, because the loop already closed the
                        // object it loaded.
                        tw = TwManager.Wczytaj(twId);
                    }
                    else throw new SystemException("Puste pole własne " + klucz.ToString() + " towaru");



                }

            }
            catch (Exception ex)
            {
                // With zwracajNull set, every exception, including "several products match", is
                // turned into null.
                if (zwracajNull)
                    return null;
                // "throw ex" resets the stack trace to this line.
                throw ex;
            }

            // For symbol and barcode lookups, tw is null when Istnieje returned false.
            return tw;
        }

        /// <summary>
        /// Zwraca ID dodanego towaru lub -1 w przypadku problemów.
        /// Nie wyżuca wyjątków.
        /// Zatwierdza na bieżąco wartości w bazie danych.
        /// </summary>
        /// <param name="preTowar"></param>
        /// <returns></returns>
        public int Dodaj(zenrilor.PreEncjeERP.PreTowar preTowar)
        {
            // Stays -1 unless Zapisz succeeds and Identyfikator is read.
            int id = -1;
            // Declared outside the try so the error handler can close it.
            Towar Tw = null;
            try
            {
                //Dodanie nowego towaru do bazy
                if (preTowar.Rodzaj == PreTowar.ERodzajTowaru.Towar)
                    Tw = TwManager.DodajTowar();
                else if (preTowar.Rodzaj == PreTowar.ERodzajTowaru.Komplet)
                    Tw = TwManager.DodajKomplet();
                else if (preTowar.Rodzaj == PreTowar.ERodzajTowaru.Opakowanie)
                    Tw = TwManager.DodajOpakowanie();
                else if (preTowar.Rodzaj == PreTowar.ERodzajTowaru.Usluga)
                    Tw = TwManager.DodajUsluge();

                // Truncation runs before the checks and assignments, so every value written below
                // is already cut to size. The caller's preTowar is changed as well.
                PrzygotujDoZapisu(preTowar);

                // Because && stops early, the auto-symbol parameter is read from the database only
                // when the symbol is empty. A Rodzaj other than the four kinds above leaves Tw
                // null, so the first assignment to Tw throws and the method returns -1.
                if (zenrilor.PreEncjeERP.Funkcje.CzyPusty(preTowar.Symbol) && !CzyWlaczonyAutoSymbol())
                    throw new Exception("Tworzony towar nie może mieć pustego symbolu. Dodaj towar ręcznie do Subiekta lub na schemacie importu wybierz kolumnę Towar-Symbol lub włącz automatyczne nadawanie symboli w parametrach Subiekta.");
                // An empty symbol is not written, so the new object keeps the symbol it was
                // created with.
                if (!zenrilor.PreEncjeERP.Funkcje.CzyPusty(preTowar.Symbol))
                    Tw.Symbol = preTowar.Symbol;
                if (zenrilor.PreEncjeERP.Funkcje.CzyPusty(preTowar.Nazwa))
                    throw new Exception("Tworzony towar nie może mieć pustej nazwy. Dodaj towar ręcznie do Subiekta lub na schemacie importu wybierz kolumnę Towar-Nazwa dla odpowiedniej kolumny.");
                // A blank name was rejected just above, and the name is already at most 50
                // characters long.
                Tw.Nazwa = preTowar.Nazwa;
                try
                {
                    // Only a non-blank barcode is written, and by now it is at most 20 characters
                    // long.
                    if (!string.IsNullOrWhiteSpace(preTowar.KodKreskowy))
                        Tw.KodyKreskowe.Podstawowy = preTowar.KodKreskowy;
                }
                catch (Exception ex)
                {
                    // Unlike the DocumentItem overload, a barcode error here aborts the whole add,
                    // and the method returns -1.
                    throw new Exception("Nie udało się dodać kodu kreskowego do towaru: " + ex.Message);
                }
                // The list price is set and the prices are recalculated from it before the level
                // prices below. A CenaNetto or CenaBrutto above zero therefore replaces the
                // derived value on the configured level.
                Tw.CenaKartotekowa = preTowar.CenaKartotekowaNetto;
                Tw.PrzeliczCenyWgCenyKartotekowej();

                try
                {
                    // This inner handler only wraps VAT errors again with a prefix. The outer
                    // handler further down turns them into a warning.
                    try
                    {
                        //Ustaw stawkę VAT
                        StawkaVAT vat = null;
                        if (!string.IsNullOrWhiteSpace(preTowar.Vat))
                        {
                            // The first match is by rate name or symbol, ignoring case. Example:
                            // "23%" is compared as "23%" with each Nazwa and Symbol before any
                            // parsing.
                            vat = NormeTor.StawkiVAT().Where(s => s.Nazwa.ToLower() == preTowar.Vat?.ToLower() || s.Symbol.ToLower() == preTowar.Vat?.ToLower()).FirstOrDefault();
                            if (vat == null)
                            {
                                decimal stawka;
                                // Only when no name or symbol matched is the text cleaned with
                                // Funkcje.CzyscDlaDecimal and parsed as a number. decimal.TryParse
                                // follows the current culture.
                                if (decimal.TryParse(Funkcje.CzyscDlaDecimal(preTowar.Vat), out stawka))
                                {
                                    // Fractions below 1 are taken as a share and scaled to
                                    // percent, for example 0.08 becomes 8.
                                    if (stawka < 1)
                                        stawka = stawka * 100;
                                    // Example: a value parsed as 0.23 is scaled to 23 and matches
                                    // a rate whose Stawka is 23. A value of 0 stays 0 and matches
                                    // a zero rate.
                                    vat = NormeTor.StawkiVAT().Where(s => s.Stawka == stawka || s.Symbol == stawka.ToString() || s.Symbol.ToLower() == preTowar.Vat.ToLower()).FirstOrDefault();
                                }

                                else
                                {
                                    // Text that matches no name or symbol and does not parse, such
                                    // as "abc", ends here.
                                    throw new Exception("Nie udało się odczytać wartości stawki VAT: " + preTowar.Vat);
                                }
                            }

                            if (vat != null)
                            {
                                // A blank Vat skips this block, and the new record keeps its
                                // default sales rate.
                                Tw.SprzedazVatId = vat.ID;
                            }
                            else
                            {
                                throw new Exception("Nie znaleziono w Subiekcie stawki VAT: " + preTowar.Vat);
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        // A VAT failure is rethrown to the outer handler. That handler logs a
                        // warning only, so the product is still saved without the fields and
                        // prices set after this block.
                        throw new Exception("Błąd podczas ustawiania stawki VAT: " + ex.Message);
                    }


                    //Inne informacje o towarze
                    Tw.Opis = preTowar.Opis;
                    Tw.WWW = preTowar.AdresWWW;
                    Tw.Charakterystyka = preTowar.OpisPelny;
                    Tw.Uwagi = preTowar.Uwagi;
                    try
                    {
                        // A PKWiU that the object rejects is dropped without any message.
                        Tw.PKWiU = preTowar.PKWiU;
                    }
                    catch (Exception)
                    {
                    }
                    Tw.SymbolUDostawcy = preTowar.SymbolDostawcy;
                    if (!string.IsNullOrWhiteSpace(preTowar.JM))
                    {
                        // "pce" is mapped to "szt." before the unit is assigned. The mapping also
                        // changes preTowar itself.
                        if (preTowar.JM.ToLower() == "pce")
                            preTowar.JM = "szt.";
                        // The unit was already cut to 10 characters by PrzygotujDoZapisu.
                        Tw.Miary.Podstawowa = preTowar.JM;
                    }
                    try
                    {
                        if (!string.IsNullOrWhiteSpace(preTowar.KodCN))
                            Tw.IntrastatKodWgCN = preTowar.KodCN;
                    }
                    catch (Exception ex)
                    {
                        // A rejected CN code is only logged, and the remaining fields are still
                        // set.
                        Worker?.ReportProgress(-1, new WiadomoscLoga("Ostrzeżenie: Nie udało się dodać kodu CN do towaru " + preTowar.Symbol + " " + preTowar.Nazwa + ": " + ex.Message, ERodzajInfo.Ostrzezenie));
                    }

                    try
                    {
                        if (!string.IsNullOrWhiteSpace(preTowar.KodGTU))
                        {
                            // ZnajdzGTU maps free text to a marking. Null means no match, and that
                            // is turned into an exception which the handler below logs as a
                            // warning.
                            var gtu = ZnajdzGTU(preTowar.KodGTU);
                            if (gtu != null)
                                Tw.OznaczenieJpkVat = gtu.Value;
                            else
                                throw new Exception("Ostrzeżenie: Nie udało się dodać kodu GTU do towaru " + preTowar.Symbol + " " + preTowar.Nazwa + ": Nie znaleziono takiego oznaczenia JPK VAT: \"" + preTowar.KodGTU + "\"");
                        }

                    }
                    catch (Exception ex)
                    {
                        Worker?.ReportProgress(-1, new WiadomoscLoga("Ostrzeżenie: Nie udało się dodać kodu GTU do towaru " + preTowar.Symbol + " " + preTowar.Nazwa + ": " + ex.Message, ERodzajInfo.Ostrzezenie));
                    }


                    // Prices are set only when above zero, so 0 keeps the values derived from the
                    // list price.
                    if (preTowar.CenaNetto > 0)
                    {
                        try
                        {
                            // The level index comes from Ustawienia.PoziomCenSprzedazy.Numer, the
                            // same level that PobierzPodstawowe reads back. Example: a CenaNetto
                            // of 12.50 is written as that level's net price. A failure is logged,
                            // and the gross step still runs.
                            Tw.Ceny[NormeTor.Ustawienia.PoziomCenSprzedazy.Numer].Netto = preTowar.CenaNetto;
                        }
                        catch (Exception ex)
                        {
                            Worker?.ReportProgress(-1, new WiadomoscLoga("Ostrzeżenie: Nie udało się ustawić ceny netto sprzedaży towaru " + preTowar.Symbol + " " + preTowar.Nazwa + ": " + ex.Message, ERodzajInfo.Ostrzezenie));
                        }
                    }
                    if (preTowar.CenaBrutto > 0)
                    {
                        try
                        {
                            // When both prices are above zero, the net price is written first and
                            // the gross price second.
                            Tw.Ceny[NormeTor.Ustawienia.PoziomCenSprzedazy.Numer].Brutto = preTowar.CenaBrutto;
                        }
                        catch (Exception ex)
                        {
                            Worker?.ReportProgress(-1, new WiadomoscLoga("Ostrzeżenie: Nie udało się ustawić ceny brutto sprzedaży towaru " + preTowar.Symbol + " " + preTowar.Nazwa + ": " + ex.Message, ERodzajInfo.Ostrzezenie));
                        }
                    }
                  
                }
                catch (Exception ex)
                {
                    // Any unguarded assignment that fails above, for example Opis or the unit,
                    // ends the block in the same way as a VAT error.
                    Worker?.ReportProgress(-1, new WiadomoscLoga("Ostrzeżenie: Nie udało się dodać wszystkich informacji o towarze " + preTowar.Symbol + " " + preTowar.Nazwa + ": " + ex.Message, ERodzajInfo.Ostrzezenie));
                }

                // Identification data is written to the custom field that the settings use for
                // recognition, so a later lookup by that key finds this product. PW_dowolne writes
                // to Pole1.
                try
                {
                    if (NormeTor.Ustawienia.RozpoznajTwPo_GT == ERozpoznajTowarWg.PW1)
                    {
                        Tw.Pole1 = preTowar.PoleWlasne;
                    }
                    else if (NormeTor.Ustawienia.RozpoznajTwPo_GT == ERozpoznajTowarWg.PW2)
                    {
                        Tw.Pole2 = preTowar.PoleWlasne;
                    }
                    else if (NormeTor.Ustawienia.RozpoznajTwPo_GT == ERozpoznajTowarWg.PW3)
                    {
                        Tw.Pole3 = preTowar.PoleWlasne;
                    }
                    else if (NormeTor.Ustawienia.RozpoznajTwPo_GT == ERozpoznajTowarWg.PW4)
                    {
                        Tw.Pole4 = preTowar.PoleWlasne;
                    }
                    else if (NormeTor.Ustawienia.RozpoznajTwPo_GT == ERozpoznajTowarWg.PW5)
                    {
                        Tw.Pole5 = preTowar.PoleWlasne;
                    }
                    else if (NormeTor.Ustawienia.RozpoznajTwPo_GT == ERozpoznajTowarWg.PW6)
                    {
                        Tw.Pole6 = preTowar.PoleWlasne;
                    }
                    else if (NormeTor.Ustawienia.RozpoznajTwPo_GT == ERozpoznajTowarWg.PW7)
                    {
                        Tw.Pole7 = preTowar.PoleWlasne;
                    }
                    else if (NormeTor.Ustawienia.RozpoznajTwPo_GT == ERozpoznajTowarWg.PW8)
                    {
                        Tw.Pole8 = preTowar.PoleWlasne;
                    }
                    else if (NormeTor.Ustawienia.RozpoznajTwPo_GT == ERozpoznajTowarWg.PW_dowolne)
                    {
                        Tw.Pole1 = preTowar.PoleWlasne;
                    }
                }
                catch (Exception ex)
                {
                    // Failing to write the custom field is only a warning, so the record is saved
                    // without it.
                    Worker?.ReportProgress(-1, new WiadomoscLoga("Ostrzeżenie: Nie udało się dodać pól własnych do towaru: " + ex.Message, ERodzajInfo.Ostrzezenie));
                }

                // Zapisz commits the record. An exception here falls to the outer handler, and id
                // stays -1.
                Tw.Zapisz();
                // Identyfikator is read only after saving, once the new record has its id.
                id = Tw.Identyfikator;

                // The object is closed on success, so callers get only the id and have to load the
                // record again to use it.
                Tw.Zamknij();

            }
            catch (Exception ex)
            {

                // Tw can be null here, so closing it is wrapped in an empty handler to make sure
                // the log message below is still sent.
                try
                {
                    Tw.Zamknij();
                }
                catch
                {
                }

                // The exception text passes through HResultTlumacz.ZnajdzBlad before logging, and
                // the method then returns -1.
                Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas dodawania do Subiekta kartoteki: " + preTowar.Nazwa + " (" + preTowar.Symbol + "): " + NormeTor.HResultTlumacz.ZnajdzBlad(ex.Message), ERodzajInfo.Blad));
            }

            return id;

        }
        /// <summary>
        /// Reads one record by id into a new PreTowar with its kind, symbol, name, description,
        /// sales unit, prices, barcode, PKWiU, supplier symbol and VAT rate. An id that does not
        /// exist throws.
        /// </summary>
        public PreTowar PobierzPodstawowe(int idTwSGT)
        {

            // Rodzaj values other than 1, 2, 4 and 8 leave pre null, and the next assignment
            // throws a NullReferenceException.
            if (TwManager.Istnieje(idTwSGT))
            {

                Towar tw = TwManager.Wczytaj(idTwSGT);
                PreTowar pre = null;


                if (tw.Rodzaj == 1)
                {
                    pre = new PreTowar(PreTowar.ERodzajTowaru.Towar);
                }
                else if (tw.Rodzaj == 2)
                {
                    pre = new PreTowar(PreTowar.ERodzajTowaru.Usluga);
                }
                else if (tw.Rodzaj == 4)
                {
                    pre = new PreTowar(PreTowar.ERodzajTowaru.Opakowanie);
                }
                else if (tw.Rodzaj == 8)
                {
                    pre = new PreTowar(PreTowar.ERodzajTowaru.Komplet);
                }

                pre.Symbol = tw.Symbol;
                pre.Nazwa = tw.Nazwa;
                pre.Opis = tw.Opis;
                // The sales unit SprzedazJm is read here, not the base unit that Dodaj sets
                // through Miary.Podstawowa.
                pre.JM = tw.SprzedazJm;
                pre.CenaKartotekowaNetto = tw.CenaKartotekowa;

                try
                {
                    // A price read error is logged as a warning, and CenaNetto keeps its default.
                    TwCena cena = tw.Ceny.Wczytaj(NormeTor.Ustawienia.PoziomCenSprzedazy.Numer);
                    // The net price is read from the same price level that Dodaj writes to.
                    pre.CenaNetto = cena.Netto;
                }
                catch (Exception ex)
                {
                    Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd przy pobieraniu ceny sprzedaży [" + tw.Symbol + "] " + tw.Nazwa + ": " + ex.Message, ERodzajInfo.Ostrzezenie));
                }

                // These properties are compared with DBNull before being copied, so a database
                // null leaves the PreTowar field at its default.
                if (!DBNull.Value.Equals(tw.KodyKreskowe.Podstawowy))
                    pre.KodKreskowy = tw.KodyKreskowe.Podstawowy;

                if (!DBNull.Value.Equals(tw.PKWiU))
                    pre.PKWiU = tw.PKWiU;
                if (!DBNull.Value.Equals(tw.SymbolUDostawcy))
                    pre.SymbolDostawcy = tw.SymbolUDostawcy;

                try
                {
                    // First throws when no rate has this id, and the empty handler then leaves Vat
                    // unset. The rate becomes text through Stawka.ToString, so its format follows
                    // the current culture.
                    StawkaVAT staw = NormeTor.StawkiVAT().Where(s => s.ID == tw.SprzedazVatId).First();
                    pre.Vat = staw.Stawka.ToString();
                }
                catch (Exception)
                {
                    
                }

                // The record is closed before returning, and only the PreTowar with the copied
                // values leaves the method.
                tw.Zamknij();
                return pre;

            }
            else
            {
                throw new Exception("Towar o ID=" + idTwSGT + " nie istnieje w Subiekcie");
            }

        }
        /// <summary>
        /// Always creates the plain goods kind through DodajTowar, whatever preTowar.Rodzaj holds,
        /// and sets the symbol and name without truncating them.
        /// </summary>
        public InsERT.Towar Pobierz(zenrilor.PreEncjeERP.PreTowar preTowar)
        {
            // This creates a new, unsaved product object and returns it still open. Errors after
            // the name is set are logged as a warning, and later fields are left unset.
            Towar tw = TwManager.DodajTowar();
            tw.Symbol = preTowar.Symbol;
            tw.Nazwa = preTowar.Nazwa;
            try
            {
                tw.SymbolUDostawcy = preTowar.SymbolDostawcy;
                // Unlike in Dodaj, a rate is found here only when Stawka.ToString() equals the Vat
                // text exactly. No match makes First throw.
                tw.SprzedazVatId = NormeTor.StawkiVAT().Where(s => s.Stawka.ToString() == preTowar.Vat).First().ID;
                tw.Miary.Podstawowa = preTowar.JM;
                // Only the empty string is skipped here, unlike the blank checks in Dodaj.
                if (preTowar.KodKreskowy != "")
                {
                    tw.KodyKreskowe.Podstawowy = preTowar.KodKreskowy;
                }
                tw.CenaKartotekowa = preTowar.CenaKartotekowaNetto;
            }
            catch (Exception ex)
            {
                Worker?.ReportProgress(-1, new WiadomoscLoga("Ostrzeżenie: Nie udało się dodać wszystkich informacji o towarze " + preTowar.Symbol + " " + preTowar.Nazwa + ": " + ex.Message, ERodzajInfo.Ostrzezenie));
            }

            return tw;
        }

        /// <summary>
        /// Adds a row to the feature dictionary and returns true when both SQL statements ran, or
        /// false on any error inside the try. Example: a 60-character name is stored as its first
        /// 50 characters.
        /// </summary>
        public bool DodajCeche(string nazwa)
        {
            if (nazwa.Length > 50)
                nazwa = nazwa.Substring(0, 50);

            ADODB.Recordset rs = new ADODB.Recordset();
            try
            {

                // The next free id for features is kept as a counter row in ins_ident. It is read
                // here and used as the new ctw_Id, then raised by one below. If the row is
                // missing, id stays 0.
                string query = "SELECT ido_wartosc FROM ins_ident WHERE ido_nazwa = 'sl_CechaTw'";

                rs.CursorLocation = CursorLocationEnum.adUseClient;
                rs.Open(query, SubConn);
                int id = 0;
                while (!rs.EOF)
                {
                    // ido_wartosc is read as an int and used unchanged as the new id.
                    id = (int)rs.Fields["ido_wartosc"].Value;

                    // Only the first row is read, and the loop runs at most once.
                    break;
                }

                // The ? placeholders are positional, so the parameters must be appended in the
                // order id, then name.
                string t1 = "INSERT INTO sl_CechaTW (ctw_Id,ctw_Nazwa) VALUES(?,?);";

                ADODB.Command cmd1 = new ADODB.CommandClass();
                cmd1.ActiveConnection = SubConn;
                cmd1.CommandText = t1;
                cmd1.CommandType = ADODB.CommandTypeEnum.adCmdText;

                ADODB.Parameter p1_1 = cmd1.CreateParameter("ctw_Id", DataTypeEnum.adInteger, ParameterDirectionEnum.adParamInput, 10000, id);
                cmd1.Parameters.Append(p1_1);
                // The name parameter is a varchar of size 50, the same limit the truncation at the
                // top applies.
                ADODB.Parameter p1_2 = cmd1.CreateParameter("ctw_Nazwa", DataTypeEnum.adVarChar, ParameterDirectionEnum.adParamInput, 50, nazwa);
                cmd1.Parameters.Append(p1_2);

                // Type.Missing fills the optional out and ref arguments of the COM Execute call.
                // pAffected is not read afterwards.
                object pAffected = System.Type.Missing;
                object pParameters = System.Type.Missing;
                // adExecuteNoRecords tells ADO that the command returns no rows.
                cmd1.Execute(out pAffected, ref pParameters, (int)ADODB.ExecuteOptionEnum.adExecuteNoRecords);

                // Example: if ido_wartosc was 41, the new feature gets id 41 and the counter
                // becomes 42.
                string t2 = "UPDATE ins_ident SET ido_wartosc = ? WHERE ido_nazwa = 'sl_CechaTw';";
                ADODB.Command cmd2 = new ADODB.CommandClass();
                cmd2.ActiveConnection = SubConn;
                cmd2.CommandText = t2;
                cmd2.CommandType = ADODB.CommandTypeEnum.adCmdText;

                // The counter is moved only after the insert, as a separate statement. Two callers
                // that read the same value between these steps would both try to insert the same
                // id.
                ADODB.Parameter p1_3 = cmd2.CreateParameter("ido_wartosc", DataTypeEnum.adInteger, ParameterDirectionEnum.adParamInput, 10000, id+1);
                pAffected = System.Type.Missing;
                pParameters = System.Type.Missing;
                cmd2.Parameters.Append(p1_3);
                cmd2.Execute(out pAffected, ref pParameters, (int)ADODB.ExecuteOptionEnum.adExecuteNoRecords);

                // The recordset from the first query stays open until both commands have run.
                rs.Close();
                return true;
            }
            catch (Exception)
            {
                // Errors are swallowed without logging. Only an open recordset is closed, so a
                // failure before Open does not throw again here.
                if (rs != null && rs.State == (int)ADODB.ObjectStateEnum.adStateOpen)
                    rs.Close();
                return false;
            }
        }

        /// <summary>
        /// Runs the same steps as DodajCeche on the group dictionary sl_GrupaTW and its counter row
        /// sl_GrupaTw, and returns true or false the same way.
        /// </summary>
        public bool DodajGrupe(string nazwa)
        {
            if (nazwa.Length > 50)
                nazwa = nazwa.Substring(0, 50);

            ADODB.Recordset rs = new ADODB.Recordset();
            try
            {
                // The next free id for groups is kept as a counter row in ins_ident. It is read
                // here and used as the new grt_Id, then raised by one below. If the row is
                // missing, id stays 0.
                string query = "SELECT ido_wartosc FROM ins_ident WHERE ido_nazwa = 'sl_GrupaTw'";

                rs.CursorLocation = CursorLocationEnum.adUseClient;
                rs.Open(query, SubConn);
                int id = 0;
                while (!rs.EOF)
                {
                    id = (int)rs.Fields["ido_wartosc"].Value;

                    // Only the first counter row is read.
                    break;
                }

                string t1 = "INSERT INTO sl_GrupaTW (grt_Id,grt_Nazwa) VALUES(?,?);";

                ADODB.Command cmd1 = new ADODB.CommandClass();
                cmd1.ActiveConnection = SubConn;
                cmd1.CommandText = t1;
                cmd1.CommandType = ADODB.CommandTypeEnum.adCmdText;

                // Example: a counter of 7 gives the new group id 7 and moves the counter to 8.
                ADODB.Parameter p1_1 = cmd1.CreateParameter("grt_Id", DataTypeEnum.adInteger, ParameterDirectionEnum.adParamInput, 10000, id);
                cmd1.Parameters.Append(p1_1);
                ADODB.Parameter p1_2 = cmd1.CreateParameter("grt_Nazwa", DataTypeEnum.adVarChar, ParameterDirectionEnum.adParamInput, 50, nazwa);
                cmd1.Parameters.Append(p1_2);

                object pAffected = System.Type.Missing;
                object pParameters = System.Type.Missing;
                cmd1.Execute(out pAffected, ref pParameters, (int)ADODB.ExecuteOptionEnum.adExecuteNoRecords);

                string t2 = "UPDATE ins_ident SET ido_wartosc = ? WHERE ido_nazwa = 'sl_GrupaTw';";
                ADODB.Command cmd2 = new ADODB.CommandClass();
                cmd2.ActiveConnection = SubConn;
                cmd2.CommandText = t2;
                cmd2.CommandType = ADODB.CommandTypeEnum.adCmdText;

                // The counter is moved only after the insert, as a separate statement. Two callers
                // that read the same value between these steps would both try to insert the same
                // id.
                ADODB.Parameter p1_3 = cmd2.CreateParameter("ido_wartosc", DataTypeEnum.adInteger, ParameterDirectionEnum.adParamInput, 10000, id + 1);
                pAffected = System.Type.Missing;
                pParameters = System.Type.Missing;
                cmd2.Parameters.Append(p1_3);
                cmd2.Execute(out pAffected, ref pParameters, (int)ADODB.ExecuteOptionEnum.adExecuteNoRecords);

                rs.Close();
                return true;
            }
            catch (Exception)
            {
                // Any error returns false without a log entry.
                if (rs != null && rs.State == (int)ADODB.ObjectStateEnum.adStateOpen)
                    rs.Close();
                return false;
            }
        }

        /// <summary>
        /// Returns the id of the feature whose name is exactly this text, or -1. The full name is
        /// compared, with no truncation.
        /// </summary>
        public int PobierzIdCechy(string nazwa)
        {
            int id = -1;
            try
            {
                // Quotes are doubled because the name is placed directly in the SQL text.
                nazwa = nazwa.Replace("'", "''");
                ADODB.Recordset rs = new ADODB.Recordset();
                string query = "SELECT ctw_Id FROM sl_CechaTw WHERE ctw_Nazwa = '" + nazwa + "'";
                rs.CursorLocation = CursorLocationEnum.adUseClient;
                rs.Open(query, SubConn);
                // If several rows match, the last one read wins. Any error, including a null name,
                // yields -1.
                while (!rs.EOF)
                {
                    id = (int)rs.Fields["ctw_Id"].Value;
                    rs.MoveNext();
                }
                rs.Close();
            }
            catch (Exception)
            {
            }
            return id;
        }

        /// <summary>
        /// Same lookup as PobierzIdCechy, applied to groups and comparing grt_Nazwa.
        /// </summary>
        public int PobierzIdGrupy(string nazwa)
        {
            int id = -1;
            try
            {
                nazwa = nazwa.Replace("'", "''");
                ADODB.Recordset rs = new ADODB.Recordset();
                string query = "SELECT grt_Id FROM sl_GrupaTw WHERE grt_Nazwa = '" + nazwa + "'";
                rs.CursorLocation = CursorLocationEnum.adUseClient;
                rs.Open(query, SubConn);
                // If several rows match, the last one read wins. Any error, including a null name,
                // yields -1.
                while (!rs.EOF)
                {
                    id = (int)rs.Fields["grt_Id"].Value;
                    rs.MoveNext();
                }
                rs.Close();
            }
            catch (Exception)
            {
            }
            return id;
        }

        /// <summary>
        /// Zwraca ID towaru o nazwie opisTowaru, lub -1 jeżeli taki nie istnieje
        /// </summary>
        /// <param name="opisTowaru"></param>
        /// <returns></returns>
        public int PobierzId(string opisTowaru)
        {
            // -1 is returned when no row matches or when any error occurs, including a null
            // argument.
            int id = -1;
            try
            {
                opisTowaru = opisTowaru.Replace("'", "''");
                ADODB.Recordset rs = new ADODB.Recordset();
                string query = "SELECT tw_Id FROM tw__Towar WHERE tw_Nazwa = '" + opisTowaru + "'";
                rs.CursorLocation = CursorLocationEnum.adUseClient;
                rs.Open(query, SubConn);
                // The name match includes blocked products. If several rows match, the last id
                // read wins.
                while (!rs.EOF)
                {
                    id = (int)rs.Fields["tw_Id"].Value;
                    rs.MoveNext();
                }
                rs.Close();
            }
            catch (Exception)
            {
            }
            return id;
        }

        /// <summary>
        /// Zwraca ID stawki VAT lub -1 jeżeli nie istnieje taka stawka VAT
        /// </summary>
        /// <param name="wartoscStawki"></param>
        /// <returns></returns>
        public int PobierzIdVAT(int wartoscStawki)
        {
            // Stays -1 when no rate has this symbol.
            int id = -1;
          
            ADODB.Recordset rs = new ADODB.Recordset();
            // The number is matched against the symbol text, not the rate column. For example, 23
            // looks for symbol '23'.
            string query = "SELECT vat_Id FROM sl_StawkaVAT WHERE vat_Symbol = '" + wartoscStawki.ToString() + "'";
            rs.CursorLocation = CursorLocationEnum.adUseClient;
            // Errors from opening the query are not caught here and reach the caller.
            rs.Open(query, SubConn);
            // If several rates share the symbol, the last one read is returned.
            while (!rs.EOF)
            {
                id = (int)rs.Fields["vat_Id"].Value;
                rs.MoveNext();
            }
            rs.Close();
        
            return id;
        }

        /// <summary>
        /// Zwraca ID definicji jednostki miary dla towaru, lub -1 jeżeli nie istnieje taka jednostka
        /// </summary>
        /// <param name="idTw"></param>
        /// <param name="jm"></param>
        /// <returns></returns>
        public int CzyTowarMaJm(int idTw, string jm)
        {
            // Returns jm_Id, the row id of this unit definition for the goods record. The selected
            // unit name and conversion factor columns are not read.
            int id = -1;
             ADODB.Recordset rs = new ADODB.Recordset();
            // The unit is compared case-insensitively. For example, "szt" matches "SZT". Errors
            // are not caught and reach the caller.
            string query = "SELECT jm_Id, jm_IdJednMiary, jm_Przelicznik FROM tw_JednMiary WHERE jm_IdTowar = " + idTw + " AND UPPER(jm_IdJednMiary) = '" + jm.ToUpper().Replace("'", "''") + "'";
            rs.CursorLocation = CursorLocationEnum.adUseClient;
            rs.Open(query, SubConn);
            while (!rs.EOF)
            {
                // If several rows match, the last jm_Id read is returned.
                id = (int)rs.Fields["jm_Id"].Value;
                rs.MoveNext();
            }
            rs.Close();
        
            return id;
        }
        /// <summary>
        /// Sprawdza, czy w parametrach Subiekta włączone jest automatyczne nadawanie symboli towarów
        /// </summary>
        public bool CzyWlaczonyAutoSymbol()
        {
           
            // Starts false, so an empty tw_Parametr table also means the auto-symbol option is
            // off.
            bool ret = false;
            try
            {
                ADODB.Recordset rs = new ADODB.Recordset();

                // There is no WHERE clause, so every parameter row is read.
                string query = "SELECT twp_SymbolAuto FROM tw_Parametr";

                rs.CursorLocation = CursorLocationEnum.adUseClient;
                rs.Open(query, SubConn);
                // If several parameter rows exist, the last one decides. Any error is logged and
                // returns false, which then forbids an empty symbol in Dodaj.
                while (!rs.EOF)
                {
                    // The column value is unboxed directly as a bool.
                    ret = (bool)rs.Fields["twp_SymbolAuto"].Value;
                    rs.MoveNext();
                }
                rs.Close();
            
            }
            catch (Exception ex)
            {
                Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas pobierania parametru automatycznego nadawania symboli dla towarów: " + ex.Message, ERodzajInfo.Blad));
            }
            return ret;
        }

        /// <summary>
        /// Static, so it needs no instance. Returns a GTU marking value or null, matching either an
        /// exact digit or a substring in a fixed order.
        /// </summary>
        public static InsERT.OznaczenieTowJpkVatEnum? ZnajdzGTU(string wartosc)
        {
            // Null or empty text returns null at once. Text of only spaces becomes empty after
            // Trim, matches no test and also returns null. Example: "GTU_12" holds no earlier code
            // and maps to group 12, "GTU_06" maps to group 06, and "brak" maps to the no-marking
            // value.
            if (!string.IsNullOrEmpty(wartosc))
            {

                // The input is lower-cased, trimmed and stripped of Polish diacritics, so "Usługi"
                // and "uslugi" compare equal.
                wartosc = wartosc.ToLower().Trim().Replace("ą", "a").Replace("ć", "c").Replace("ę", "e").Replace("ś", "s").Replace("ń", "n").Replace("ó", "o").Replace("ż", "z").Replace("ź", "z").Replace("ł", "l");
                // Tests run in order and mostly use Contains, so the first match wins. "10" is
                // tested before "11", "12" and "13", so any input holding "10" maps to group 10.
                // Any input holding "01" maps to group 01, for example "0113".
                if (wartosc == "1" || wartosc.Contains("01") || wartosc.Contains("napoje alkoholowe"))
                    return InsERT.OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat01_NapojeAlk;
                else if (wartosc == "2" || wartosc.Contains("02") || wartosc.Contains("paliwa"))
                    return InsERT.OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat02_Paliwa;
                else if (wartosc == "3" || wartosc.Contains("03") || wartosc.Contains("oleje opalowe") || wartosc.Contains("olejeopal"))
                    return InsERT.OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat03_OlejeOpal;
                else if (wartosc == "4" || wartosc.Contains("04") || wartosc.Contains("wyroby tytoniowe") || wartosc.Contains("tyton"))
                    return InsERT.OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat04_Tyton;
                else if (wartosc == "5" || wartosc.Contains("05") || wartosc.Contains("odpady") || wartosc.Contains("odpady"))
                    return InsERT.OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat05_Odpady;
                else if (wartosc == "6" || wartosc.Contains("06") || wartosc.Contains("urzadzenia elektroniczne") || wartosc.Contains("urzelektr"))
                    return InsERT.OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat06_UrzElektr;
                else if (wartosc == "7" || wartosc.Contains("07") || wartosc.Contains("pojazy oraz czesci samochodowe") || wartosc.Contains("pojazdy"))
                    return InsERT.OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat07_Pojazdy;
                else if (wartosc == "8" || wartosc.Contains("08") || wartosc.Contains("metale szlachetne oraz nieszlachetne") || wartosc.Contains("metszla"))
                    return InsERT.OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat08_MetSzla;
                else if (wartosc == "9" || wartosc.Contains("09") || wartosc.Contains("leki i wyroby medyczne") || wartosc.Contains("leki"))
                    return InsERT.OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat09_Leki;
                else if (wartosc == "10" || wartosc.Contains("10") || wartosc.Contains("budynki, budowlne i grunty") || wartosc.Contains("budynki"))
                    return InsERT.OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat10_Budynki;
                else if (wartosc == "11" || wartosc.Contains("11") || wartosc.Contains("uslugi przenoszenia uprawnien do emisji gazow cieplarnianych") || wartosc.Contains("uslprzenouprgaz"))
                    return InsERT.OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat11_UslPrzenoUprGaz;
                else if (wartosc == "12" || wartosc.Contains("12") || wartosc.Contains("uslugi niematerialne") || wartosc.Contains("uslniemat"))
                    return InsERT.OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat12_UslNiemat;
                else if (wartosc == "13" || wartosc.Contains("13") || wartosc.Contains("uslugi transportowe i magazynowe") || wartosc.Contains("usltransimag"))
                    return InsERT.OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat13_UslTransIMag;
                else if (wartosc == "0" || wartosc.Contains("nie wymaga") || wartosc.Contains("nie oznaczaj") || wartosc.Contains("brak"))
                    return InsERT.OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat00_NieOznaczaj;
                else return null;
            }
            else return null;
        }

        /// <summary>
        /// This truncates and changes the caller's object in the same way. PoleWlasne is cut to 50
        /// characters, and the web address, description and notes to 255.
        /// </summary>
        private void PrzygotujDoZapisu(zenrilor.PreEncjeERP.PreTowar preTowar)
        {
            // ?. makes a null field compare as false, so null values are left as they are.
            // Example: a 25-character symbol keeps its first 20 characters.
            if (preTowar.Symbol?.Length > 20)
                preTowar.Symbol = preTowar.Symbol.Substring(0, 20);
            if (preTowar.SymbolDostawcy?.Length > 20)
                preTowar.SymbolDostawcy = preTowar.SymbolDostawcy.Substring(0, 20);
            // The name is limited to 50 characters and the unit to 10.
            if (preTowar.Nazwa?.Length > 50)
                preTowar.Nazwa = preTowar.Nazwa.Substring(0, 50);
            if (preTowar.JM?.Length > 10)
                preTowar.JM = preTowar.JM.Substring(0, 10);
            // The barcode is cut to 20 characters, the same as the symbol, supplier symbol and
            // PKWiU.
            if (preTowar.KodKreskowy?.Length > 20)
                preTowar.KodKreskowy = preTowar.KodKreskowy.Substring(0, 20);
            if (preTowar.Opis?.Length > 255)
                preTowar.Opis = preTowar.Opis.Substring(0, 255);
            if (preTowar.Uwagi?.Length > 255)
                preTowar.Uwagi = preTowar.Uwagi.Substring(0, 255);
            if (preTowar.PKWiU?.Length > 20)
                preTowar.PKWiU = preTowar.PKWiU.Substring(0, 20);
            if (preTowar.AdresWWW?.Length > 255)
                preTowar.AdresWWW = preTowar.AdresWWW.Substring(0, 255);
            if (preTowar.PoleWlasne?.Length > 50)
                preTowar.PoleWlasne = preTowar.PoleWlasne.Substring(0, 50);
        }

        /// <summary>
        /// Returns the search string for one key and is used only by the Dowolne cascade in Znajdz.
        /// It can return null or blank when every field is blank. The string overload then throws,
        /// and the cascade's zwracajNull turns that into null.
        /// </summary>
        private string PobierzNajlepszaWartoscDoWyszukania(zenrilor.PreEncjeERP.PreTowar preTowar, ERozpoznajTowarWg klucz)
        {
            // A set PoleIdentyfikacyjne overrides every key. The per-key field is used only when
            // it is empty. If that is also empty, the first non-empty field in the fixed order
            // from symbol to notes is used.
            string wart = preTowar.PoleIdentyfikacyjne;
            if (string.IsNullOrWhiteSpace(wart))
            {
                // The Dowolne branch reads PoleIdentyfikacyjne again, which is already blank at
                // this point, so that key always falls through to the fallback below.
                if (klucz == ERozpoznajTowarWg.Symbol)
                    wart = preTowar.Symbol;
                else if (klucz == ERozpoznajTowarWg.Dowolne)
                    wart = preTowar.PoleIdentyfikacyjne;
                else if (klucz == ERozpoznajTowarWg.KodKreskowy)
                    wart = preTowar.KodKreskowy;
                else if (klucz == ERozpoznajTowarWg.NazwaTowaru)
                    wart = preTowar.Nazwa;
                else if (klucz == ERozpoznajTowarWg.Opis)
                    wart = preTowar.Opis;
                else if (klucz == ERozpoznajTowarWg.PW1 || klucz == ERozpoznajTowarWg.PW2 || klucz == ERozpoznajTowarWg.PW3
                    || klucz == ERozpoznajTowarWg.PW4 || klucz == ERozpoznajTowarWg.PW5 || klucz == ERozpoznajTowarWg.PW6
                    || klucz == ERozpoznajTowarWg.PW7 || klucz == ERozpoznajTowarWg.PW8 || klucz == ERozpoznajTowarWg.PW_dowolne)
                    wart = PobierzWartoscDlaPw(preTowar);
                else if (klucz == ERozpoznajTowarWg.SymbolDostawcy)
                    wart = preTowar.SymbolDostawcy;
                else if (klucz == ERozpoznajTowarWg.Uwagi)
                    wart = preTowar.Uwagi;

                // Example: with PoleIdentyfikacyjne and Opis blank and Symbol "X", the Opis key
                // gets "X", so tw_Opis is searched for "X".
                if (string.IsNullOrWhiteSpace(wart))
                {
                    if (!string.IsNullOrWhiteSpace(preTowar.Symbol))
                        wart = preTowar.Symbol;
                    else if (!string.IsNullOrWhiteSpace(preTowar.KodKreskowy))
                        wart = preTowar.KodKreskowy;
                    else if (!string.IsNullOrWhiteSpace(preTowar.SymbolDostawcy))
                        wart = preTowar.SymbolDostawcy;
                    else if (!string.IsNullOrWhiteSpace(preTowar.PoleWlasne))
                        wart = preTowar.PoleWlasne;
                    else if (!string.IsNullOrWhiteSpace(preTowar.Nazwa))
                        wart = preTowar.Nazwa;
                    else if (!string.IsNullOrWhiteSpace(preTowar.Opis))
                        wart = preTowar.Opis;
                    else if (!string.IsNullOrWhiteSpace(preTowar.Uwagi))
                        wart = preTowar.Uwagi;
                }
            }
            return wart;
        }

        /// <summary>
        /// Preference order is custom field, symbol, barcode, then supplier symbol. It returns ""
        /// when all are blank.
        /// </summary>
        private string PobierzWartoscDlaPw(zenrilor.PreEncjeERP.PreTowar preTowar)
        {
            // This value serves every custom-field key, so PW1 and PW8 look for the same value in
            // different columns. Example: a blank PoleWlasne and a Symbol of "AB" give "AB".
            if (!string.IsNullOrWhiteSpace(preTowar.PoleWlasne))
                return preTowar.PoleWlasne;
            else if (!string.IsNullOrWhiteSpace(preTowar.Symbol))
                return preTowar.Symbol;
            else if (!string.IsNullOrWhiteSpace(preTowar.KodKreskowy))
                return preTowar.KodKreskowy;
            else if (!string.IsNullOrWhiteSpace(preTowar.SymbolDostawcy))
                return preTowar.SymbolDostawcy;
            // An empty result reaches the string overload, which throws "Puste pole własne" unless
            // zwracajNull is set.
            return "";
        }

        /// <summary>
        /// Progress callback signature that takes the current index and the total count.
        /// </summary>
        public delegate void PostepPrac(int idx, int suma);
        /// <summary>
        /// Adds an optional description of the current step, which is null when not given.
        /// </summary>
        public delegate void PostepPracZOpisem(int idx, int suma, string opisOperacji = null);
    }
}
