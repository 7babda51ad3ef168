/*
 * Maps customer records between the importer's PreKlient/PreAdres objects and the customer cards
 * reached through core.Sub, using the KontrahenciManager object API for loading and saving and raw
 * ADO queries on the same connection for lookups the API does not cover. Searching goes from
 * Znajdz(PreKlient) through a chosen key or a fixed fallback chain down to Znajdz(string, klucz),
 * which does the actual lookup. Writing runs through Dodaj or Aktualizuj: both first truncate the
 * input in place with PrzygotujDoZapisu, then copy shared fields with WczytajDane, save and close
 * the card. Write errors are turned into log messages on the optional Worker rather than thrown,
 * while lookup errors are thrown as exceptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;

using zenrilor.PreEncjeERP;
using ADODB;

namespace NormeTor
{
    /// <summary>
    /// Each loaded InsERT.Kontrahent is closed with Zamknij before a method returns, and the public
    /// methods follow that rule on their normal paths, so callers never receive or hold an open
    /// card except the one returned by Znajdz.
    /// </summary>
    public class KlienciHelper
    {
        #region Delegaty

        public delegate void PostepPrac(int idx, int suma);
        public delegate void PostepPracZOpisem(int idx, int suma, string opisOperacji = null);

        #endregion Delegaty

        #region Zdarzenia

        public PostepPrac OnPostepPrac;
        public PostepPracZOpisem OnPostepPracZOpisem;

        #endregion

        private InsERT.Subiekt Sub;
        private ADODB.Connection SubConn;
        public InsERT.KontrahenciManager KhManager;

        private NormeTorCore NormeTor;

        /// <summary>
        /// Optional sink for errors and warnings, which are sent as ReportProgress(-1,
        /// WiadomoscLoga). When it is null, Dodaj and Aktualizuj still return -1 or false, but no
        /// message about the cause is sent.
        /// </summary>
        public BackgroundWorker Worker { get; set; }

        /// <summary>
        /// Takes the connection, the Subiekt object and its customer manager from core once, so
        /// core.Sub must already be set up when this helper is built. The core is also kept for
        /// settings, error text translation and the country and province lists.
        /// </summary>
        public KlienciHelper(NormeTorCore core)
        {
            // Raw SQL in this class runs on this connection, which belongs to the same database
            // session as the object API, so the queries see the customer data that the API reads
            // and writes.
            SubConn = core.Sub.Baza.Polaczenie;
            Sub = core.Sub;
            KhManager = Sub.KontrahenciManager;

            NormeTor = core;
        }

        #region Kontrahent

        /// <summary>
        /// Uses the key from NormeTor.Ustawienia.RozpoznajKhPo_GT. A null input is rejected here
        /// before any lookup is tried.
        /// </summary>
        public InsERT.Kontrahent Znajdz(PreKlient preKontrahent)
        {
            if (preKontrahent != null)
                return Znajdz(preKontrahent, NormeTor.Ustawienia.RozpoznajKhPo_GT);
            else
                throw new Exception("Puste dane kontrahenta");
        }

        /// <summary>
        /// Znajdź obiekt kontrahenta na podstawie klucza i danych z obiektu PreKontrahenta
        /// </summary>
        /// <param name="preKontrahent">Kontrahent dostarczony z ERPNET</param>
        /// <param name="klucz">Wg jakich danych szukać kontrahenta w Subiekcie</param>
        /// <returns>Identyfikator kontrahenta z Subiekta GT</returns>
        public InsERT.Kontrahent Znajdz(PreKlient preKontrahent, ERozpoznajKontrahentaWg klucz)
        {
            // Stays null when nothing matches, so callers get null for "not found" and an
            // exception for errors such as an empty key field or several customers sharing a name
            // or email.
            InsERT.Kontrahent kontrahent = null;
            string wartosc = "";
            // For the single-key cases the switch only picks the field value, and the lookup
            // itself runs after the switch. Dowolne returns from inside the switch, and any other
            // key throws.
            switch (klucz)
            {
                case ERozpoznajKontrahentaWg.Symbol: wartosc = preKontrahent.Symbol; break;
                case ERozpoznajKontrahentaWg.NIP: wartosc = preKontrahent.NIP; break;
                case ERozpoznajKontrahentaWg.Nazwa: wartosc = preKontrahent.Nazwa; break;
                case ERozpoznajKontrahentaWg.EMail: wartosc = preKontrahent.Email; break;
                case ERozpoznajKontrahentaWg.Dowolne:
                    {
                        try
                        {
                            if (!String.IsNullOrWhiteSpace(preKontrahent.Symbol))
                                kontrahent = Znajdz(preKontrahent.Symbol, ERozpoznajKontrahentaWg.Symbol, true);
                            if (kontrahent == null && !String.IsNullOrWhiteSpace(preKontrahent.Email))
                                kontrahent = Znajdz(preKontrahent.Email, ERozpoznajKontrahentaWg.Symbol, true);
                            if (kontrahent == null && !String.IsNullOrWhiteSpace(preKontrahent.Email))
                                kontrahent = Znajdz(preKontrahent.Email, ERozpoznajKontrahentaWg.EMail, true);
                            if (kontrahent == null && !String.IsNullOrWhiteSpace(preKontrahent.NIP))
                                kontrahent = Znajdz(preKontrahent.NIP, ERozpoznajKontrahentaWg.NIP, true);
                            if (kontrahent == null && !String.IsNullOrWhiteSpace(preKontrahent.Nazwa))
                                kontrahent = Znajdz(preKontrahent.Nazwa, ERozpoznajKontrahentaWg.Nazwa, true);
                            return kontrahent;
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("Błąd podczas wyszukiwania wg klucza " + klucz.ToString() + ": " + ex.Message);
                        }
                    }
                // Keys outside the five handled values fail here, before any database access.
                default: throw new Exception("Klucz rozpoznawania " + klucz.ToString() + " nie został jeszcze zaimplementowany");
            }
            try
            {
                // No zwracajNull here, so an empty value or a duplicate name or email throws, and
                // that exception is rewrapped below with the key name added.
                kontrahent = Znajdz(wartosc, klucz);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas wyszukiwania kontrahenta według klucza " + klucz.ToString() + ": " + ex.Message);
            }
            return kontrahent;
        }

        /// <summary>
        /// Znajdź identyfikator kontrahenta na podstawie wartości klucza
        /// </summary>
        /// <param name="wartosc">Wartość szukana w Subiekcie. Wg niej znajdziemy kontrahenta</param>
        /// <param name="klucz">Wg jakich danych szukać kontrahenta</param>
        /// <param name="zwracajNull">
        /// Zwracaj null zamiast wywołać wyjątek gdy wystąpi jakiś błąd wyszukiwania
        /// (użyte przez funkcję Znajdz(PreKontrahent pk, ERozpoznajKontrahentaWg klucz)
        /// </param>
        /// <returns></returns>
        public InsERT.Kontrahent Znajdz(string wartosc, ERozpoznajKontrahentaWg klucz, bool zwracajNull = false)
        {
            InsERT.Kontrahent kontrahent = null;
            // Trimming means " ABC " and "ABC" find the same customer. A null value skips the trim
            // and then fails the blank check in whichever case handles the key.
            if (wartosc != null)
                wartosc = wartosc.Trim();
            try
            {
                // The recordset is only opened by the Nazwa and EMail cases. Symbol and NIP go
                // through the manager's IstniejeWg check followed by a load, so a missing customer
                // gives null without an exception.
                Recordset rst = new Recordset();
                string zapytanie;
                int licznik = 0;
                switch (klucz)
                {
                    //Poszukiwanie klienta wg Kodu
                    case ERozpoznajKontrahentaWg.Symbol:
                        if (!String.IsNullOrWhiteSpace(wartosc))
                        {
                            if (KhManager.IstniejeWg(wartosc, InsERT.KontrahentParamWyszukEnum.gtaKontrahentWgSymbolu))
                            {
                                kontrahent = KhManager.Wczytaj(wartosc);
                            }
                        }
                        else
                        {
                            // Thrown inside the try, so with zwracajNull the catch below turns an
                            // empty key into a plain null.
                            throw new SystemException("Puste pole Symbolu kontrahenta");
                        }
                        break;
                    //Poszukiwanie klienta wg NIP
                    case ERozpoznajKontrahentaWg.NIP:
                        if (!String.IsNullOrWhiteSpace(wartosc))
                        {
                            if (KhManager.IstniejeWg(wartosc, InsERT.KontrahentParamWyszukEnum.gtaKontrahentWgNip))
                            {
                                // Unlike the Symbol case, which loads by the symbol directly, NIP
                                // loading needs the search type passed again.
                                kontrahent = KhManager.WczytajKontrahentaWg(wartosc, InsERT.KontrahentParamWyszukEnum.gtaKontrahentWgNip);
                            }
                        }
                        else
                        {
                            throw new SystemException("Puste pole NIP");
                        }
                        break;
                    //Poszukiwanie klienta wg Nazwy
                    case ERozpoznajKontrahentaWg.Nazwa:
                        if (!String.IsNullOrWhiteSpace(wartosc))
                        {
                            // Matches only the main address record (adr_TypAdresu = 1) whose name
                            // equals the value exactly. Single quotes are doubled so a name like
                            // O'Neil stays inside the SQL string literal.
                            zapytanie = "SELECT kh_Id FROM kh__Kontrahent INNER JOIN adr__Ewid ON kh_Id = adr_IdObiektu AND adr_TypAdresu=1 AND adr_Nazwa = '" + wartosc.Replace("'", "''") + "'";
                            // A client-side, forward-only, read-only cursor: the rows are read
                            // once and never changed.
                            rst.CursorLocation = CursorLocationEnum.adUseClient;
                            rst.Open(zapytanie, SubConn, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly, (int)CommandTypeEnum.adCmdText);
                            licznik = 0;
                            // Each row closes the previous customer and loads its own, so with
                            // duplicates the last row returned by the query is the one kept.
                            while (!rst.EOF)
                            {
                                //W przypadku wystąpienia więcej niż jednego kontrahenta o takiej samej nazwie przypisywany jest ostatni wyszukany
                                kontrahent?.Zamknij();
                                kontrahent = KhManager.Wczytaj(rst.Fields["kh_Id"].Value);
                                licznik++;
                                rst.MoveNext();
                            }
                            rst.Close();
                            // Example: two customers named "Jan Kowalski" give licznik = 2. With
                            // zwracajNull false, the last loaded card is closed and an exception
                            // reports the count. With zwracajNull true, that last card is returned
                            // open to the caller.
                            if (licznik > 1 && !zwracajNull) {
                                kontrahent.Zamknij();
                                throw new SystemException("Istnieje kilka kontrahentów (" + licznik.ToString() + ") o takiej nazwie");
                            }
                        }
                        else
                        {
                            throw new SystemException("Puste pole Nazwa kontrahenta");
                        }
                        break;
                    //Poszukiwanie klienta wg Email
                    case ERozpoznajKontrahentaWg.EMail:
                        if (!String.IsNullOrWhiteSpace(wartosc))
                        {
                            // Same pattern as the name search, but compares the customer's own
                            // kh_EMail column directly, with no address table join.
                            zapytanie = "SELECT kh_Id FROM kh__Kontrahent WHERE kh_EMail = '" + wartosc.Replace("'", "''") + "'";
                            rst.CursorLocation = CursorLocationEnum.adUseClient;
                            rst.Open(zapytanie, SubConn, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly, (int)CommandTypeEnum.adCmdText);
                            licznik = 0;
                            while (!rst.EOF)
                            {
                                //W przypadku wystąpienia więcej niż jednego kontrahenta z takim samym adresem email przypisywany jest ostatni wyszukany
                                kontrahent?.Zamknij();
                                kontrahent = KhManager.Wczytaj(rst.Fields["kh_Id"].Value);
                                licznik++;
                                rst.MoveNext();
                            }
                            rst.Close();
                            // Two or more customers with this email are rejected the same way as
                            // duplicate names, unless the caller asked for null-on-error.
                            if (licznik > 1 && !zwracajNull){
                                kontrahent.Zamknij();
                                throw new SystemException("Istnieje kilka kontrahentów (" + licznik.ToString() + ") z takim adresem email");
                            }
                        }
                        else
                        {
                            throw new SystemException("Puste pole E-mail");
                        }
                        break;
                    // Key values not listed here, including Dowolne, return null without touching
                    // the database.
                    default: break;
                }
            }
            catch (Exception ex)
            {
                // This catch covers every failure in the switch, including the empty-value and
                // duplicate exceptions thrown above, so zwracajNull decides between a null result
                // and the caller seeing the error.
                if (zwracajNull) { return null; }
                throw ex;
            }

            return kontrahent;
        }

        /// <summary>
        /// Aktualizuj dane kontrahenta na podstawie podanych danych
        /// </summary>
        /// <param name="preKontrahent">Kontrahent z danymi do zapisu</param>
        /// <param name="idKh">Identyfikator kontrahenta w Subiekcie, którego dane powinny być aktualizowane</param>
        /// <returns>true jeżeli się udało, false w przeciwnym przypadku</returns>
        public bool Aktualizuj(PreKlient preKontrahent, int idKh)
        {
            // The id is checked before anything else, so an unknown id throws while any other
            // failure is reported through Worker and returns false.
            if (KhManager.Istnieje(idKh))
            {
                InsERT.Kontrahent kh = null;
                // The input is truncated in place, so the caller's PreKlient keeps the shortened
                // values after this call.
                PrzygotujDoZapisu(preKontrahent);
                try
                {
                    // Oryginalny kontrahent
                    kh = KhManager.Wczytaj(idKh);
                    // Passing false skips the Symbol handling, so an update changes only what
                    // WczytajDane writes: address, province, country, phone, email and bank
                    // account. Name, person fields and NIP stay as stored.
                    WczytajDane(kh, preKontrahent, false);
                    kh.Zapisz();
                    kh.Zamknij();
                    return true;
                }
                catch (Exception ex)
                {
                    // Closing may itself fail, for example when the load failed and kh is still
                    // null, so that failure is swallowed to keep the original error for the log
                    // message.
                    try { kh.Zamknij(); } catch { }
                    if (Worker != null)
                    {
                        Worker.ReportProgress(-1, new WiadomoscLoga("Błąd podczas aktualizacji kontrahenta " + preKontrahent.Nazwa + ": " + NormeTor.HResultTlumacz.ZnajdzBlad(ex.Message), ERodzajInfo.Blad));
                    }
                    return false;
                }
            }
            else
                throw new Exception("Błąd aktualizacji kontrahenta - Nie ma kontrahenta o takim ID");
        }


        /// <summary>
        /// Generuje nowego kontrahenta na podstawie danych z pliku i warunków ich interpretacji
        /// </summary>
        /// <param name="preKontrahent">Kontrahent z danymi do zapisu</param>
        /// <returns></returns>
        public int Dodaj(PreKlient preKontrahent)
        {
            // Stays -1 when any step fails, which is how callers tell a failed insert apart from a
            // real identifier.
            int idKh = -1;
            InsERT.Kontrahent kh = null;
            try
            {
                // Oryginalny kontrahent
                PrzygotujDoZapisu(preKontrahent);
                kh = KhManager.DodajKontrahenta();
                // The person branch runs for an Osoba type or for any surname text, so a
                // company-typed record that carries a surname is also saved as a person.
                if (preKontrahent.Typ == EPreKlientTyp.Osoba || preKontrahent.OsobaNazwisko != "")
                {
                    kh.Osoba = true;
                    if (!String.IsNullOrEmpty(preKontrahent.OsobaNazwisko))
                    {
                        kh.OsobaNazwisko = preKontrahent.OsobaNazwisko;
                    }
                    else if (!String.IsNullOrEmpty(preKontrahent.Nazwa))
                    {
                        // Example: "Jan Kowalski" gives OsobaImie "Jan" and OsobaNazwisko
                        // "Kowalski". "Jan Maria Kowalski" also takes only the first two words,
                        // giving "Jan" and "Maria". A one-word name goes wholly into the surname.
                        String[] nazwaRozbita = preKontrahent.Nazwa.Split(' ');
                        if (nazwaRozbita.Length > 1)
                        {
                            kh.OsobaNazwisko = nazwaRozbita[1];
                            kh.OsobaImie = nazwaRozbita[0];
                        }
                        else if (nazwaRozbita.Length == 1)
                        {
                            kh.OsobaNazwisko = nazwaRozbita[0];
                        }
                        else
                        {
                            kh.OsobaNazwisko = preKontrahent.Nazwa;
                        }
                    }
                    else
                        throw new Exception("Tworzony kontrahent nie może mieć pustej nazwy. Dodaj kontrahenta ręcznie do Subiekta lub na schemacie importu wybierz kolumnę Klient-Nazwa dla odpowiedniej kolumny.");
                    // An explicit first name overrides the one split out of Nazwa above.
                    if (!String.IsNullOrEmpty(preKontrahent.OsobaImie))
                    {
                        kh.OsobaImie = preKontrahent.OsobaImie;
                    }
                    if (!String.IsNullOrEmpty(preKontrahent.NIP))
                    {
                        kh.NIP = preKontrahent.NIP;
                    }
                }
                else
                {
                    kh.Osoba = false;
                    if (Funkcje.CzyPusty(preKontrahent.Nazwa))
                        throw new Exception("Tworzony kontrahent nie może mieć pustej nazwy. Dodaj kontrahenta ręcznie do Subiekta lub na schemacie importu wybierz kolumnę Klient-Nazwa dla odpowiedniej kolumny.");
                    kh.Nazwa = preKontrahent.Nazwa;
                    if (!String.IsNullOrEmpty(preKontrahent.NIP))
                    {
                        kh.NIP = preKontrahent.NIP;
                    }
                    // An EU VAT number takes precedence: it replaces any NIP set just above and
                    // marks the customer as an EU VAT payer.
                    if (!Funkcje.CzyPusty(preKontrahent.NIPUE))
                    {
                        kh.PodatnikVatUE = true;
                        kh.NIP = preKontrahent.NIPUE;
                    }
                    if (!String.IsNullOrEmpty(preKontrahent.NazwaPelna))
                        kh.NazwaPelna = preKontrahent.NazwaPelna;
                }
                // Runs after the name fields so that its Symbol check sees the card before its
                // first save, and its exception for a missing symbol lands in the catch below.
                WczytajDane(kh, preKontrahent, true);
                kh.Zapisz();
                // The identifier is read after Zapisz, which is when the new card gets its id, and
                // before Zamknij releases the card.
                idKh = kh.Identyfikator;
                kh.Zamknij();
                return idKh;
            }
            catch (Exception ex)
            {
                try { kh.Zamknij(); } catch { }
                if (Worker != null)
                {
                    Worker.ReportProgress(-1, new WiadomoscLoga("Błąd podczas dodawania kontrahenta " + preKontrahent.Nazwa + ": " + NormeTor.HResultTlumacz.ZnajdzBlad(ex.Message), ERodzajInfo.Blad));
                }
            }
            return idKh;
        }

        /// <summary>
        /// Generuje obiekt kontrahenta na podstawie danych z Subiekta
        /// </summary>
        /// <param name="idKhSGT">Identyfikator kontrahenta w Subiekcie</param>
        /// <returns>Obiekt kontrahenta o typie PreKlient</returns>
        public PreKlient Pobierz(int idKhSGT)
        {
            // Builds a PreKlient from a stored card: the type picks person or company name fields,
            // then contact data, the main account and phone, and the main address are copied.
            PreKlient preKontrahent = null;
            if (KhManager.Istnieje(idKhSGT))
            {
                InsERT.Kontrahent kh = KhManager.Wczytaj(idKhSGT);

                if (kh.Osoba)
                {
                    preKontrahent = new PreKlient(EPreKlientTyp.Osoba);
                    //Dane podstawowe: imię i nazwisko
                    preKontrahent.OsobaImie = kh.OsobaImie;
                    preKontrahent.OsobaNazwisko = kh.OsobaNazwisko;
                }
                else
                {
                    preKontrahent = new PreKlient(EPreKlientTyp.Firma);
                    preKontrahent.Nazwa = kh.Nazwa;
                    preKontrahent.NazwaPelna = kh.NazwaPelna;
                }
                //Dane podstawowe: adres email i NIP-u
                preKontrahent.Email = kh.Email;
                preKontrahent.NIP = kh.NIP;

                //Dane podstawowe: pierwszy wyszukany rachunek kontrahenta jako Podstawowy
                foreach (InsERT.KhRachunek rachunek in kh.Rachunki)
                {
                    if (rachunek.Podstawowy) { preKontrahent.NrRachunku = rachunek.Numer; break; }
                }
                //Dane podstawowe: Symbol kontrahenta i numer telefonu
                preKontrahent.Symbol = kh.Symbol;

                foreach (InsERT.KhTelefon telefon in kh.Telefony)
                {
                    if (telefon.Podstawowy) { preKontrahent.Telefon = telefon.Numer; break; }
                }

                //Dane adresowe: pobierz informacje adresowe
                preKontrahent.AdresGlowny = new PreAdres();
                // A person's PreKlient gets no Nazwa set above, so the address name depends on
                // what the PreKlient constructor puts there for that type.
                preKontrahent.AdresGlowny.Nazwa = (preKontrahent.Nazwa != "") ? preKontrahent.Nazwa : preKontrahent.NazwaPelna;
                preKontrahent.AdresGlowny.Ulica = kh.Ulica;
                // House and flat numbers are appended to the street. Example: Ulica "Długa",
                // NrDomu "5", NrLokalu "3" gives "Długa 5/3", and with an empty flat number it
                // gives "Długa 5".
                if (!Convert.IsDBNull(kh.NrDomu) && kh.NrDomu != "")
                {
                    preKontrahent.AdresGlowny.Ulica += " " + kh.NrDomu;
                }
                if (!Convert.IsDBNull(kh.NrLokalu) && kh.NrLokalu != "")
                {
                    preKontrahent.AdresGlowny.Ulica += "/" + kh.NrLokalu;
                }
                preKontrahent.AdresGlowny.Kod = kh.KodPocztowy;
                preKontrahent.AdresGlowny.Miasto = kh.Miejscowosc;
                // The stored country id is matched against the core's country list. An unknown id
                // leaves the address country unset instead of failing.
                Panstwo kontraPanstwo = NormeTor.Panstwa().Where(p => p.ID == kh.Panstwo).FirstOrDefault();
                if(kontraPanstwo != null) { preKontrahent.AdresGlowny.Panstwo = kontraPanstwo.Nazwa; }
                kh.Zamknij();

                return preKontrahent;
            }
            else
                throw new Exception("Kontrahent o takim ID nie istnieje w kartotece Subiekta");
        }

        /// <summary>
        /// Finds the buyer of a sales document by searching its remarks for a text, within
        /// zakresDni days on either side of DataFs, and matching the gross amount. An empty text,
        /// no documents or no amount match each throw a SystemException.
        /// </summary>
        public int IdKontrahentaNaFsZUwaga(String WartoscUwagiNaFs, DateTime DataFs, decimal KwotaFs, int zakresDni = 1)
        {
            List<int> id_kh = new List<int>();
            List<decimal> suma_kh = new List<decimal>();
            int idKh = -1;
            Recordset rst = new Recordset();
            int liczba_kh = 0;
            // Example: with zakresDni = 1 the window runs from the day before DataFs to the day
            // after it. Only the date parts are sent, so a document stamped later in the day on
            // the last day can fall outside the window.
            DateTime odDaty = DataFs.AddDays(-zakresDni);
            DateTime doDaty = DataFs.AddDays(zakresDni);
            if (WartoscUwagiNaFs != null && WartoscUwagiNaFs != "")
            {
                // LIKE with % on both sides matches the remark anywhere in dok_Uwagi. The dates
                // (day only, no time) go as parameters, so no date text depends on the culture.
                String zapytanie = "SELECT dok_OdbiorcaId, dok_WartBrutto FROM dok__Dokument WHERE dok_Uwagi like '%" + WartoscUwagiNaFs.Replace("'", "''") + "%' and dok_DataWyst >= ?"
                                   + " and dok_DataWyst <= ?";
                // The remark text is embedded in the SQL with quotes doubled, while the two dates
                // go as positional ? parameters in order: lower bound first, then upper bound.
                Command cmd = new Command();
                cmd.ActiveConnection = SubConn;
                cmd.CommandText = zapytanie;
                cmd.Parameters.Append(cmd.CreateParameter("", DataTypeEnum.adDBTimeStamp, ParameterDirectionEnum.adParamInput, 0, odDaty.Date));
                cmd.Parameters.Append(cmd.CreateParameter("", DataTypeEnum.adDBTimeStamp, ParameterDirectionEnum.adParamInput, 0, doDaty.Date));
                rst.CursorLocation = CursorLocationEnum.adUseClient;
                // The connection is taken from cmd.ActiveConnection, so no connection argument is
                // passed here.
                rst.Open(cmd, Type.Missing, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly, -1);
                liczba_kh = 0;
                while (!rst.EOF)
                {
                    id_kh.Add((int)rst.Fields["dok_OdbiorcaId"].Value);
                    suma_kh.Add((decimal)rst.Fields["dok_WartBrutto"].Value);
                    liczba_kh++;
                    rst.MoveNext();
                }
                rst.Close();
                if (liczba_kh > 0)
                {
                    // The id and amount lists are filled in step, so an index in one matches the
                    // other. Example: amounts 100, 250, 250 and KwotaFs 250 give index 1, and the
                    // first matching document's buyer is returned even when several match.
                    int numer = suma_kh.FindIndex(w => w == KwotaFs);
                    if (numer > -1)
                    {
                        return id_kh[numer];
                    }
                    else
                    {
                        throw new SystemException("Znaleziono dokumenty(" + liczba_kh + "), ale na żadnym nie zgadza się wartość płatności.");
                    }
                }
                // Reached only with no rows, since any rows lead above either to a return or to a
                // throw.
                if(liczba_kh == 0)
                {
                    throw new SystemException("Nie znaleziono faktury z uwagą \"" + WartoscUwagiNaFs + "\" w przedziale czasowym " + odDaty.ToShortDateString() + "-" + doDaty.ToShortDateString());
                }
            }
            else
            {
                throw new SystemException("Puste pole \"Wartość z pola Uwagi na FS\"");
            }

            return idKh;
        }

        /// <summary>
        /// Dodaje adres dostawy zgodny z podaną strukturą do kontrahenta o id numerze
        /// </summary>
        /// <param name="idKh">Numer identyfikacyjny kontrahenta, do którego zostanie dodany adres dostawy</param>
        /// <param name="preKontrahent">Obiekt zawierający informacje dotyczące adresu dostawy</param>
        public bool DodajAdresDoKlienta(int idKh, PreKlient preKontrahent)
        {
            InsERT.Kontrahent kh = null;
            if (KhManager.Istnieje(idKh))
            {
                // Oryginalny kontrahent
                kh = KhManager.Wczytaj(idKh);

                // The delivery name is cut to 50 characters. For a person it is "first last".
                // Example: OsobaImie "Jan" and OsobaNazwisko "Kowalski" give "Jan Kowalski".
                if(preKontrahent.Nazwa != "")
                {
                    kh.AdrDostNazwa = preKontrahent.Nazwa.Length > 50 ? preKontrahent.Nazwa.Substring(0, 50) : preKontrahent.Nazwa;
                }
                else
                {
                    // Odbiorca jest osobą
                    String osoba = preKontrahent.OsobaImie + " " + preKontrahent.OsobaNazwisko;
                    if(osoba.Length > 50) { kh.AdrDostNazwa = osoba.Substring(0, 50); }
                    else { kh.AdrDostNazwa = osoba; }
                }
                
                // Only street, postal code and city are copied, taken from AdresGlowny of the
                // given object, which must not be null here. The flag below switches the delivery
                // address on for the card.
                kh.AdrDostUlica = preKontrahent.AdresGlowny.Ulica;
                kh.AdrDostKodPocztowy = preKontrahent.AdresGlowny.Kod;
                kh.AdrDostMiejscowosc = preKontrahent.AdresGlowny.Miasto;
                kh.AdresDostawy = true;
                try
                {
                    kh.Zapisz();
                    kh.Zamknij();
                    return true;
                }
                catch (Exception ex)
                {
                    // The card is closed even after a failed save, and the original message is
                    // kept in the rethrown exception.
                    try { kh.Zamknij(); } catch { }
                    throw new Exception("Błąd dodawania adresu dostawy: " + ex.Message);
                }
            }
            else
            {
                throw new Exception("Nie ma kontrahenta o takim ID");
            }

        }

        /// <summary>
        /// Pobiera liczbę dni kredytu kupieckiego kontrahenta
        /// </summary>
        /// <param name="idKh">Identyfikator kontrahenta, którego kredyt kupiecki będzie pobierany</param>
        public int DniKredytuKupieckiego(int idKh)
        {
            InsERT.Kontrahent kh = null;
            if (KhManager.Istnieje(idKh))
            {
                // Ten days is the result when the card has no credit term id. A term id that
                // exists but has no row in sl_FormaPlatnosci gives 0 through TerminFormyPlatnosci.
                int dni = 10;
                kh = KhManager.Wczytaj(idKh);
                if (!Convert.IsDBNull(kh.KredytKupieckiTerminId))
                    dni = TerminFormyPlatnosci(kh.KredytKupieckiTerminId);
                kh.Zamknij();
                kh = null;
                return dni;
            }
            else
            {
                throw new SystemException("Brak kontrahenta o ID=" + idKh);
            }
        }
        #endregion

        #region Adres historyczny

        /// <summary>
        /// Pobiera adres kontrahenta na podstawie Id_adresu_historycznego
        /// </summary>
        /// <param name="idAdrH">Id wyszukiwanego adresu w historii adresów</param>
        /// <returns>Adres kontrantenta o podanym Id historycznym w formacie PreAdres</returns>
        public PreAdres PobierzAdres(int idAdrH)
        {
            PreAdres adres = new PreAdres();
            Recordset recordset = new Recordset();
            // idAdrH is an int, so only a number can go into this query text.
            String zapytanie = "SELECT adrh_Nazwa, adrh_Ulica, adrh_NrDomu, adrh_NrLokalu, adrh_Kod, adrh_Miejscowosc, adrh_IdPanstwo, adrh_Telefon FROM adr_Historia WHERE adrh_Id = " + idAdrH;
            recordset.CursorLocation = CursorLocationEnum.adUseClient;
            recordset.Open(zapytanie, SubConn, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly, (int)CommandTypeEnum.adCmdText);
            int licznik = 0;
            while (!recordset.EOF)
            {
                licznik++;
                adres.Nazwa = recordset.Fields["adrh_Nazwa"].Value.ToString();
                // Street, house and flat numbers are joined with spaces and trimmed. Example:
                // "Długa", "5", "" gives "Długa 5 " and then "Długa 5". An empty middle part still
                // leaves a double space inside.
                adres.Ulica = (recordset.Fields["adrh_Ulica"].Value.ToString() + " " + recordset.Fields["adrh_NrDomu"].Value.ToString() + " " + recordset.Fields["adrh_NrLokalu"].Value.ToString()).Trim().Trim();
                adres.Kod = recordset.Fields["adrh_Kod"].Value.ToString();
                adres.Miasto = recordset.Fields["adrh_Miejscowosc"].Value.ToString();
                adres.Telefon = recordset.Fields["adrh_Telefon"].Value.ToString();
                object wartoscPanstwa = recordset.Fields["adrh_IdPanstwo"].Value;
                // A DBNull country becomes null, and a null nullable makes idPanstwa > 0 false, so
                // no country lookup happens for it.
                int? idPanstwa = Convert.IsDBNull(wartoscPanstwa) ? (int?)null : (int?)wartoscPanstwa;
                if (idPanstwa > 0)
                {
                    Panstwo panstwo = NormeTor.Panstwa().Where(p => p.ID == idPanstwa).FirstOrDefault();
                    if(panstwo != null)
                    {
                        adres.Panstwo = panstwo.Nazwa;
                    }
                }
                // Only the first row is read, and licznik set to 1 above is what tells the check
                // below that an address was found.
                break;
            }
            recordset.Close();
            // Zwracanie wyniku działania funkcji; Jeżeli nie znaleziono adresu to zwracana jest wartość NULL
            if (licznik > 0)
                return adres;
            else
                return null;
        }

        /// <summary>
        /// Pobiera wartość pola informującego po jakim okresie czasu kredyt (termin płatności) identyfikowany przez idFormyPlatnosci będzie wygaśnięty
        /// </summary>
        /// <param name="idFormyPlatnosci">Identyfikator formy płatności z tabeli sl_FormaPlatnosci</param>
        /// <returns></returns>
        private int TerminFormyPlatnosci(int idFormyPlatnosci)
        {
            // Returns 0 when the payment form id has no row. With several rows, the last one read
            // wins.
            int rozmiarTerminu = 0;
            Recordset recordset = new Recordset();
            String zapytanie = "SELECT fp_Termin FROM sl_FormaPlatnosci WHERE fp_Id = " + idFormyPlatnosci;
            recordset.CursorLocation = CursorLocationEnum.adUseClient;
            recordset.Open(zapytanie, SubConn, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly, (int)CommandTypeEnum.adCmdText);
            while (!recordset.EOF)
            {
                rozmiarTerminu = (int)recordset.Fields["fp_Termin"].Value;
                recordset.MoveNext();
            }
            recordset.Close();
            return rozmiarTerminu;
        }
        #endregion

        /// <summary>
        /// Wczytaj dane z erpIn do podanego kontrahenta
        /// </summary>
        /// <param name="kh">Kontrahent, do którego wczytywane są dane</param>
        /// <param name="preKontrahent">Obiekt klasy PreKlient zawierający dane do wczytania</param>
        /// <param name="dodawanie">Informacja czy wczytać dane przy dodawniu kontrahenta</param>
        private void WczytajDane(InsERT.Kontrahent kh, PreKlient preKontrahent, bool dodawanie)
        {
            //Odczyt każdej z wartości na podstawie podanych kluczy
            #region Dane podstawowe: Kod, Email, NIP-u, telefon, numer rachunku
            if (dodawanie)
            {
                // Only for a card that has no identifier yet: a blank Symbol is allowed only when
                // automatic symbols are on. This throw sits outside the per-section try blocks, so
                // it ends the call and reaches Dodaj's error handling.
                if (Convert.IsDBNull(kh.Identyfikator) && Funkcje.CzyPusty(preKontrahent.Symbol) && CzyWlaczonyAutoSymbol() == false)
                {
                    throw new Exception("Tworzony kontrahent nie może mieć pustego symbolu. Dodaj kontrahenta ręcznie do Subiekta lub na schemacie importu wybierz kolumnę Klient-Symbol lub włącz automatyczne nadawanie symboli w parametrach Subiekta.");
                }
                if (!Funkcje.CzyPusty(preKontrahent.Symbol))
                {
                    kh.Symbol = preKontrahent.Symbol;
                }
            }
            #endregion
            #region Dane adresowe
            // Each section below has its own try, so a failure in one, such as the phone, is
            // logged as a warning and the later sections still run. Only non-empty input values
            // are written, so blank fields never clear stored data.
            try
            {
                #region Część ulicy
                if (!Funkcje.CzyPusty(preKontrahent.AdresGlowny.Ulica))
                {
                    kh.Ulica = preKontrahent.AdresGlowny.Ulica;
                }
                #endregion
                #region Część kodu pocztowego
                if (!Funkcje.CzyPusty(preKontrahent.AdresGlowny.Kod))
                {
                    kh.KodPocztowy = preKontrahent.AdresGlowny.Kod;
                }
                #endregion
                #region Część miasta
                if (!Funkcje.CzyPusty(preKontrahent.AdresGlowny.Miasto))
                {
                    kh.Miejscowosc = preKontrahent.AdresGlowny.Miasto;
                }
                #endregion
                #region Część państwa
                if (!String.IsNullOrWhiteSpace(preKontrahent.AdresGlowny.Wojewodztwo))
                {
                    try
                    {
                        // The province is matched by name without regard to case. No match leaves
                        // the stored province unchanged.
                        Wojewodztwo woj = NormeTor.Wojewodztwa().FirstOrDefault(x => x.Nazwa.ToLower() == (preKontrahent.AdresGlowny.Wojewodztwo.ToLower()));
                        if (woj != null)
                        {
                            kh.Wojewodztwo = woj.Id;
                        }
                    }
                    catch (Exception ex)
                    {
                        Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas wyszukiwania województwa \"" + preKontrahent.AdresGlowny.Wojewodztwo + "\": " + ex.Message, ERodzajInfo.Blad));
                    }
                }
                if (!Funkcje.CzyPusty(preKontrahent.AdresGlowny.Panstwo))
                {
                    String wartoscPlik = preKontrahent.AdresGlowny.Panstwo;
                    // The value goes through Funkcje.PrzelumaczKraj and is lowercased, so it can
                    // be compared with the Poland spellings listed on the next line and with
                    // country names or EU codes in the list.
                    wartoscPlik = Funkcje.PrzelumaczKraj(wartoscPlik).ToLower();
                    // Tylko zagraniczne kraje zostaną wpisane w Subiekcie na Kontrahencie
                    if (!String.IsNullOrWhiteSpace(wartoscPlik) && wartoscPlik != "polska" && wartoscPlik != "pl" && wartoscPlik != "poland" && wartoscPlik != "pl-pl")
                    {
                        Panstwo panstwo = NormeTor.Panstwa().Where(p => p.Nazwa.ToLower() == wartoscPlik || p.KodUE.ToLower() == wartoscPlik).FirstOrDefault();
                        if (panstwo != null) { kh.Panstwo = panstwo.ID; }
                        else { Worker?.ReportProgress(-1, new WiadomoscLoga("Nie znaleziono Państwa o nazwie lub kodzie: " + preKontrahent.AdresGlowny.Panstwo, ERodzajInfo.Ostrzezenie)); }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                Worker?.ReportProgress(-1, new WiadomoscLoga("Ostrzeżenia podczas dodawania danych adresu kontrahenta: " + ex.Message, ERodzajInfo.Ostrzezenie));
            }
            #endregion
            #region Dane podstawowe: Telefon
            try
            {
                if (!Funkcje.CzyPusty(preKontrahent.Telefon))
                {
                    //Sprawdź czy telefon jest na liście; Jeżeli nie to go dodaj
                    bool istnieje = false;
                    // The phone collection is indexed from 1 up to Liczba. An exact text match
                    // avoids adding the same number twice, but "123 456" and "123456" count as
                    // different numbers.
                    for (int i = 1; i <= kh.Telefony.Liczba; i++)
                    {
                        if (kh.Telefony[i].Numer == preKontrahent.Telefon) { istnieje = true; }
                    }
                    if (!istnieje)
                    {
                        kh.Telefony.Dodaj(preKontrahent.Telefon);
                    }
                }

            }
            catch (Exception ex)
            {
                Worker?.ReportProgress(-1, new WiadomoscLoga("Ostrzeżenia podczas dodawania telefonu kontrahenta: " + ex.Message, ERodzajInfo.Ostrzezenie));
            }
            #endregion
            #region Dane podstawowe: Email
            try
            {
                if (!Funkcje.CzyPusty(preKontrahent.Email))
                {
                    kh.Email = preKontrahent.Email;
                }
            }
            catch (Exception ex)
            {
                Worker?.ReportProgress(-1, new WiadomoscLoga("Ostrzeżenia podczas dodawania adresu e-mail kontrahenta: " + ex.Message, ERodzajInfo.Ostrzezenie));
            }
            #endregion
            #region Dane podstawowe: Numer rachunku
            try
            {
                if (!Funkcje.CzyPusty(preKontrahent.NrRachunku))
                {
                    // Pulls an optional two-letter prefix and then digits, spaces or dashes out of
                    // the text, and treats the rest as the bank name. Example: "PL12 3456 7890
                    // Bank" gives the number "PL12 3456 7890 " and the bank name "Bank". With
                    // nothing after the number, the name becomes "Rachunek Bankowy".
                    Regex nrRachunkuRegex = new Regex(@"([A-Z][A-Z])?([0-9][0-9])+[\-\s\d]+");
                    String nrRachunku = "";
                    String nazwaBanku = "";
                    nrRachunku = nrRachunkuRegex.Match(preKontrahent.NrRachunku).Value;
                    // A match of two characters or fewer, including no match, counts as an invalid
                    // number. The thrown error is caught below and logged as a warning.
                    if (nrRachunku.Length > 2)
                    {
                        nazwaBanku = preKontrahent.NrRachunku.Replace(nrRachunku, "");
                        if (nazwaBanku == null || nazwaBanku == "")
                            nazwaBanku = "Rachunek Bankowy";
                    }
                    else
                        throw new SystemException("Błędy numer rachunku; ");

                    bool istnieje = false;
                    foreach (InsERT.KhRachunek rachunek in kh.Rachunki)
                    {
                        if (rachunek.Numer == nrRachunku) { istnieje = true; }
                    }
                    // A new account is always marked as main. An account whose number text is
                    // already on the card is left untouched.
                    if (!istnieje)
                    {
                        InsERT.KhRachunek nowyRachunek = kh.Rachunki.Dodaj(nrRachunku);
                        nowyRachunek.Bank = nazwaBanku;
                        nowyRachunek.Podstawowy = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Worker?.ReportProgress(-1, new WiadomoscLoga("Ostrzeżenia podczas dodawania rachunku kontrahenta: " + ex.Message, ERodzajInfo.Ostrzezenie));
            }
            #endregion
        }
        /// <summary>
        /// Cuts text fields in place to the lengths used here, for example a 60-character Nazwa to
        /// its first 50 characters and Kod to 8. Null fields and a null AdresKoresp are skipped
        /// through the ?. checks. Callers rely on this running before WczytajDane and the name
        /// assignments in Dodaj.
        /// </summary>
        private void PrzygotujDoZapisu(PreKlient preKlient)
        {
            if (preKlient.Symbol?.Length > 20) { preKlient.Symbol = preKlient.Symbol.Substring(0, 20); }
            if (preKlient.Nazwa?.Length > 50) { preKlient.Nazwa = preKlient.Nazwa.Substring(0, 50); }
            if (preKlient.Email?.Length > 255) { preKlient.Email = preKlient.Email.Substring(0, 255); }
            if (preKlient.OsobaImie?.Length > 20) { preKlient.OsobaImie = preKlient.OsobaImie.Substring(0, 20); }
            if (preKlient.OsobaNazwisko?.Length > 51) { preKlient.OsobaNazwisko = preKlient.OsobaNazwisko.Substring(0, 51); }
            if (preKlient.Nazwa?.Length > 50) { preKlient.Nazwa = preKlient.Nazwa.Substring(0, 50); }
            if (preKlient.NazwaPelna?.Length > 255) { preKlient.NazwaPelna = preKlient.NazwaPelna.Substring(0, 255); }
            if (preKlient.Telefon?.Length > 35) { preKlient.Telefon = preKlient.Telefon.Substring(0, 35); }
            PreAdres kh = preKlient.AdresGlowny;
            if ((kh?.Ulica?.Length ?? 0) > 60) { preKlient.AdresGlowny.Ulica = preKlient.AdresGlowny.Ulica.Substring(0, 60); }
            if ((kh?.Kod?.Length ?? 0) > 8) { preKlient.AdresGlowny.Kod = preKlient.AdresGlowny.Kod.Substring(0, 8); }
            if ((kh?.Miasto?.Length ?? 0) > 40) { preKlient.AdresGlowny.Miasto = preKlient.AdresGlowny.Miasto.Substring(0, 40); }
            kh = preKlient.AdresKoresp;
            if (kh != null)
            {
                if ((kh?.Nazwa?.Length ?? 0) > 50) { preKlient.AdresKoresp.Nazwa = preKlient.AdresKoresp.Nazwa.Substring(0, 50); }
                if ((kh?.Ulica?.Length ?? 0) > 60) { preKlient.AdresKoresp.Ulica = preKlient.AdresKoresp.Ulica.Substring(0, 60); }
                if ((kh?.Kod?.Length ?? 0) > 8) { preKlient.AdresKoresp.Kod = preKlient.AdresKoresp.Kod.Substring(0, 8); }
                if ((kh?.Miasto?.Length ?? 0) > 40) { preKlient.AdresKoresp.Miasto = preKlient.AdresKoresp.Miasto.Substring(0, 40); }
            }
            if (preKlient.NIP?.Length > 20) { preKlient.NIP = preKlient.NIP.Substring(0, 20); }
        }

        /// <summary>
        /// Sprawdzenie czy włączona w opcjach programu jest opcja automatycznego nadawania symboli dla nowo tworzonych kontrahentów
        /// </summary>
        /// <returns>
        /// true - jeżeli włączona
        /// false - jeżeli wyłączona
        /// </returns>
        public bool CzyWlaczonyAutoSymbol()
        {
            // False is also the result when the query fails, after an error is logged, and then
            // WczytajDane demands an explicit Symbol for new customers.
            bool symbolAuto = false;
            try
            {
                Recordset recordset = new Recordset();
                String zapytanie = "SELECT khp_SymbolAuto FROM kh_Parametr";
                recordset.CursorLocation = CursorLocationEnum.adUseClient;
                recordset.Open(zapytanie, SubConn, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly, (int)CommandTypeEnum.adCmdText);
                while (!recordset.EOF)
                {
                    // kh_Parametr is read to its end, so with several rows the last value wins.
                    symbolAuto = (bool)recordset.Fields["khp_SymbolAuto"].Value;
                    recordset.MoveNext();
                }
                recordset.Close();
            }
            catch (Exception ex)
            {
                Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas pobierania parametru automatycznego nadawania symboli dla kontrahentom: " + ex.Message, ERodzajInfo.Blad));
            }
            return symbolAuto;
        }

        /// <summary>
        /// Pozyskanie identyfikatora państwa na podstawie identyfikatora kontrahenta.
        /// </summary>
        /// <param name="idKh">Identyfikator kontrahenta, którego państwo chcemy uzyskać.</param>
        /// <returns>Identyfikator państwa w bazie danych lub 0 w przypadku błędu.</returns>
        public int IdPanstwa(int idKh)
        {
            // Returns 0 when no main address (adr_TypAdresu = 1) exists for the customer. The id
            // is an int, so only a number goes into the query text.
            int idPanst = 0;
            Recordset recordset = new Recordset();
            String zapytanie = @"SELECT adr.adr_IdPanstwo
                            FROM adr__Ewid adr, kh__Kontrahent kh
                            WHERE kh.kh_Id = " + idKh + " AND adr.adr_TypAdresu = 1 AND adr.adr_IdObiektu = " + idKh;
            recordset.CursorLocation = CursorLocationEnum.adUseClient;
            recordset.Open(zapytanie, SubConn, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly, (int)CommandTypeEnum.adCmdText);
            while (!recordset.EOF)
            {
                // With several main address rows, the last one read decides the result.
                idPanst = (int)recordset.Fields["adr_IdPanstwo"].Value;
                recordset.MoveNext();
            }
            recordset.Close();
            return idPanst;
        }
    }
}
