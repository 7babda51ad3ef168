/*
 * Opens a Subiekt GT session through the Sfera GT objects, keeps the Subiekt instance and its ADO
 * connection, and reads dictionary tables into small model classes. Uruchom must succeed first: it
 * sets Sub, replaces SubConn with the session's connection and builds the three helpers that get
 * this core object. Every list method opens a read-only, static, client-side recordset on SubConn,
 * copies each row into a model object, closes the recordset and returns the list. Zakoncz ends the
 * session and clears Sub and SubConn, so reads after it have no session to use.
 */
using InsERT;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ADODB;

namespace NormeTor
{
    /// <summary>
    /// Plain pair of a record ID and its number string, filled through either constructor.
    /// </summary>
    public class DbRetUni
    {
        public int ID { get; set; }

        public string Numer { get; set; }

        public DbRetUni() { }

        public DbRetUni(int ID, string Numer)
        {
            this.ID = ID;
            this.Numer = Numer;
        }
    }
    /// <summary>
    /// Country row; the parameterless constructor sets Nazwa and KodUE to empty strings rather than
    /// null, and Panstwa then overwrites all four values.
    /// </summary>
    public class Panstwo
    {
        public int ID { get; set; }

        public string Nazwa { get; set; }

        public string KodUE { get; set; }

        public bool CzlonekEU { get; set; }

        public Panstwo()
        {
            Nazwa = "";
            KodUE = "";
        }

    }
    /// <summary>
    /// Price level number, checked by both constructors: only 1 to 10 is accepted, so 0 or 11
    /// throws before any property is set.
    /// </summary>
    public class PoziomCenowy
    {
        public int Numer { get; set; }
        public string Nazwa { get; set; }

        public PoziomCenowy(int numer)
        {
            // Both bounds are strict, so 10 passes (10 < 11) and 11 fails; on failure the
            // exception stops construction and Nazwa is never assigned.
            if (numer < 11 && numer > 0)
                Numer = numer;
            else
                throw new Exception("Numer cennika w Subiekcie GT musi być pomiedzy 1, a 10");
        }

        public PoziomCenowy(int numer, string nazwa)
        {
            if (numer < 11 && numer > 0)
                Numer = numer;
            else
                throw new Exception("Numer cennika w Subiekcie GT musi być pomiedzy 1, a 10");

            Nazwa = nazwa;
        }
    }
    /// <summary>
    /// VAT rate row; the parameterless constructor presets a 23% rate with symbol "23", leaving ID
    /// 0 and IdPanstwo null.
    /// </summary>
    public class StawkaVAT
    {
        public int ID { get; set; }

        public string Nazwa { get; set; }

        public decimal Stawka { get; set; }

        public string Symbol { get; set; }

        /// <summary>
        /// Null when StawkiVAT cannot read a country ID for the row.
        /// </summary>
        public int? IdPanstwo { get; set; }

        public StawkaVAT()
        {
            Nazwa = "Podstawowy podatek VAT 23%";
            Stawka = 23;
            Symbol = "23";
        }
        public StawkaVAT(int ID, string Nazwa, decimal Stawka, string Symbol, int? IdPanstwo)
        {
            this.ID = ID;
            this.Nazwa = Nazwa;
            this.Stawka = Stawka;
            this.Symbol = Symbol;
            this.IdPanstwo = IdPanstwo;
        }
    }
    public class Waluta
    {
        public int Id { get; set; }

        public string Symbol { get; set; }
    }
    public class Wojewodztwo
    {
        public int Id { get; set; }

        public string Nazwa { get; set; }
    }
    /// <summary>
    /// Owns the Subiekt session and the shared connection, and exposes the helpers and the
    /// dictionary readers built on them.
    /// </summary>
    public class NormeTorCore
    {
        #region Zmienne

        /// <summary>
        /// Progress callback type that takes the current index and the total count.
        /// </summary>
        public delegate void PostepPrac(int idx, int suma);
        public PostepPrac OnPostepPrac;

        /// <summary>
        /// Same as PostepPrac but with an optional operation description that defaults to null.
        /// </summary>
        public delegate void PostepPracZOpisem(int idx, int suma, string opisOperacji = null);
        public PostepPracZOpisem OnPostepPracZOpisem;

        public BackgroundWorker Worker { get; set; }
        /// <summary>
        /// Assigned only in Uruchom and set to null by Zakoncz; the NIP and name lookups read
        /// through it.
        /// </summary>
        public Subiekt Sub { get; private set; }
        GT gt;

        public TowaryHelper Towary;
        public DokumentyHelper Dokumenty;
        public KlienciHelper Klienci;
        public Ustawienia Ustawienia = new Ustawienia();
        public HResultTlumacz HResultTlumacz = new HResultTlumacz();

        /// <summary>
        /// Starts as an unopened connection and is replaced in Uruchom by Sub.Baza.Polaczenie, so
        /// queries run on the Subiekt session's own database link.
        /// </summary>
        ADODB.Connection SubConn = new ADODB.Connection();

        #endregion

        #region Zarządzanie

        /// <summary>
        /// With Automatycznie true the server, database and login arguments are ignored and
        /// gt.Uruchom decides the connection. Otherwise Windows authentication ignores DB_user and
        /// DB_pass, and the operator is set only when insOperator is non-empty, with its password
        /// passed through Dodatki.Szyfruj before use.
        /// </summary>
        public void Uruchom(bool Automatycznie = true, string DB_serwer = @"localhost\INSERTGT", string DB_nazwa = "podmiot", bool DB_Autentykacja = true, string DB_user = "sa", string DB_pass = "", string insOperator = "", string insOpHaslo = "")
        {
            // A failure creating GT is rethrown with a message about the Subiekt installation,
            // keeping the original as the inner exception.
            try
            {
                gt = new GT();
                gt.Produkt = ProduktEnum.gtaProduktSubiekt;
            }
            catch (Exception ex)
            {
                throw new Exception("Ładowanie bibliotek Sfery Subiekta GT nie powiodło się. Sprawdź czy Subiekt jest zainstalowany na tym komputerze i uruchamia się poprawnie.", ex);
            }

            // Any failure from starting the session to building the helpers ends up in the catch
            // below.
            try
            {
                int OpCode = 0;
                int Flags = 2;
                if (Automatycznie)
                    Sub = (Subiekt)gt.Uruchom(OpCode, Flags);
                else
                {
                    gt.Serwer = DB_serwer;
                    gt.Baza = DB_nazwa;
                    if (DB_Autentykacja)
                        gt.Autentykacja = AutentykacjaEnum.gtaAutentykacjaWindows;
                    else
                    {
                        gt.Autentykacja = AutentykacjaEnum.gtaAutentykacjaMieszana;
                        gt.Uzytkownik = DB_user;
                        gt.UzytkownikHaslo = DB_pass;
                    }

                    Dodatki d = new Dodatki();
                    if (!string.IsNullOrEmpty(insOperator))
                    {
                        gt.Operator = insOperator;
                        gt.OperatorHaslo = d.Szyfruj(insOpHaslo);
                    }
                    Sub = (Subiekt)gt.Uruchom(OpCode, Flags);
                }

                // The Subiekt window is hidden so the session runs without showing its interface.
                Sub.Okno.Widoczne = false;

                SubConn = Sub.Baza.Polaczenie;

                // Helpers are built only after Sub and SubConn are set, because each one receives
                // this object.
                UstawHelpery();
            }
            catch (Exception ex)
            {
                // Sub may still be null or half-started here, so any error from Zakoncz is
                // swallowed to let the real error surface.
                try
                {
                    Sub.Zakoncz();
                }
                catch (Exception) { }

                // Only the message of the caught exception is kept; it is not attached as the
                // inner exception.
                throw new Exception("Komunikat zwrócony przez Subiekta:\n\n" + ex.Message);
            }

        }

        /// <summary>
        /// Each call creates new helper instances, replacing any earlier ones.
        /// </summary>
        public void UstawHelpery()
        {
            Towary = new TowaryHelper(this);
            Dokumenty = new DokumentyHelper(this);
            Klienci = new KlienciHelper(this);
        }

        /// <summary>
        /// Sub is used without a null check, so calling this before Uruchom or twice throws a
        /// NullReferenceException.
        /// </summary>
        public void Zakoncz()
        {
            Sub.Zakoncz();
            Sub = null;
            SubConn = null;
        }

        #endregion

        #region Pobieranie i szukanie danych

        /// <summary>
        /// Removes hyphens from both NIPs and compares them exactly, so "123-456-78-90" matches
        /// "1234567890"; spaces are not removed. The literal "demo" is accepted as well, and any
        /// exception, such as a null nip or no session, returns false.
        /// </summary>
        public bool CzyPoprawnyNIP(string nip)
        {
            try
            {
                string nipBaza = Sub.DanePodmiotu.NIP.Replace("-", string.Empty);
                nip = nip.Replace("-", string.Empty);
                if (nipBaza.Equals(nip) || nip.Equals("demo"))
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Removes hyphens and spaces from the company NIP; any failure, such as no session,
        /// returns an empty string.
        /// </summary>
        public string MojNip()
        {
            try
            {
                return Sub.DanePodmiotu.NIP.Replace("-", "").Replace(" ", "");
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Reads the company name straight from the session, so it throws if Sub is null.
        /// </summary>
        public string PobierzNazwePodmiotu()
        {
            return Sub.PodmiotNazwa;
        }

        #endregion

        /// <summary>
        /// Database rows come first in recordset order, then three fixed entries with ID 0 are
        /// always appended. The int casts throw if a column holds a null.
        /// </summary>
        public List<FormaPlatnosci> FormyPlatnosci()
        { 
            List<FormaPlatnosci> retur = new List<FormaPlatnosci>();

            ADODB.Recordset res = new ADODB.Recordset();
            var zapytanieSQL = "SELECT fp_Id, fp_Nazwa, fp_Termin, fp_Typ FROM sl_FormaPlatnosci";
            // A client-side static read-only cursor loads a snapshot of the rows for a single
            // forward pass; option -1 leaves the command type unspecified.
            res.CursorLocation = CursorLocationEnum.adUseClient;
            res.Open(zapytanieSQL, SubConn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockReadOnly, -1);

            while (!res.EOF)
            {
                retur.Add(new FormaPlatnosci((int)res.Fields["fp_Id"].Value,
                   res.Fields["fp_Nazwa"].Value.ToString(),
                   (int)res.Fields["fp_Termin"].Value,
                   (int)res.Fields["fp_Typ"].Value));
                res.MoveNext();
            }
            res.Close();

            retur.Add(new FormaPlatnosci(0, "Przelew", 0, 98));
            retur.Add(new FormaPlatnosci(0, "Gotówka", 0, 99));
            retur.Add(new FormaPlatnosci(0, "Kredyt kupiecki", 0, 0));

            return retur;
        }

        /// <summary>
        /// Rows are sorted by name in memory, then "Brak" with ID -1 is inserted at index 0, so it
        /// stays first whatever its name would sort to.
        /// </summary>
        public List<KategoriaDokumentu> KategorieDokumentow()
        {
            List<KategoriaDokumentu> retur = new List<KategoriaDokumentu>();

            ADODB.Recordset res = new ADODB.Recordset();
            var zapytanieSQL = "SELECT kat_Id, kat_Nazwa FROM sl_Kategoria";
            res.CursorLocation = CursorLocationEnum.adUseClient;
            res.Open(zapytanieSQL, SubConn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockReadOnly, -1);

            while (!res.EOF)
            {
                retur.Add(new KategoriaDokumentu((int)res.Fields["kat_Id"].Value,
                   res.Fields["kat_Nazwa"].Value.ToString()));
                res.MoveNext();
            }
            res.Close();

            retur = retur.OrderBy(k => k.Nazwa).ToList();
            retur.Insert(0, new KategoriaDokumentu(-1, "Brak"));
            return retur;
        }

        /// <summary>
        /// Rows are returned unsorted, in the order the recordset yields them.
        /// </summary>
        public List<Magazyn> Magazyny()
        {
            List<Magazyn> retur = new List<Magazyn>();

            ADODB.Recordset res = new ADODB.Recordset();
            var zapytanieSQL = "SELECT mag_Id, mag_Symbol FROM sl_Magazyn";
            res.CursorLocation = CursorLocationEnum.adUseClient;
            res.Open(zapytanieSQL, SubConn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockReadOnly, -1);

            while (!res.EOF)
            {
                retur.Add(new Magazyn(res.Fields["mag_Symbol"].Value.ToString(), (int)res.Fields["mag_Id"].Value));
                res.MoveNext();
            }
            res.Close();

            return retur;
        }

        /// <summary>
        /// Only active currencies are read, already sorted by symbol in SQL.
        /// </summary>
        public List<Waluta> Waluty()
        {
            List<Waluta> retur = new List<Waluta>();

            ADODB.Recordset res = new ADODB.Recordset();
            var zapytanieSQL = "SELECT wl_Id, wl_Symbol FROM sl_Waluta WHERE wl_Aktywna=1 ORDER BY wl_Symbol";

            res.CursorLocation = CursorLocationEnum.adUseClient;
            res.Open(zapytanieSQL, SubConn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockReadOnly, -1);

            while (!res.EOF)
            {
                retur.Add(new Waluta
                {
                    Id = (int)res.Fields["wl_Id"].Value,
                    Symbol = res.Fields["wl_Symbol"].Value.ToString()
                });
                res.MoveNext();
            }
            res.Close();

            return retur;
        }

        /// <summary>
        /// Reads only accounts with rb_TypObiektu equal to 0, using the three-argument Rachunek
        /// constructor.
        /// </summary>
        public List<Rachunek> RachunkiPodmiotu()
        {
            List<Rachunek> retur = new List<Rachunek>();

            ADODB.Recordset res = new ADODB.Recordset();
            string zapytanieSQL = "SELECT rb_Id, rb_Nazwa, rb_IdWaluty, rb_Podstawowy FROM rb__RachBankowy WHERE rb_TypObiektu = 0";

            res.CursorLocation = CursorLocationEnum.adUseClient;
            res.Open(zapytanieSQL, SubConn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockReadOnly, -1);

            while (!res.EOF)
            {
                // rb_Podstawowy is unboxed straight to bool, so a null value throws.
                retur.Add(new Rachunek((int)res.Fields["rb_Id"].Value, res.Fields["rb_Nazwa"].Value.ToString(), (bool)res.Fields["rb_Podstawowy"].Value));
                res.MoveNext();
            }
            res.Close();

            return retur;
        }

        /// <summary>
        /// Only rates marked visible are read.
        /// </summary>
        public List<StawkaVAT> StawkiVAT()
        {
            List<StawkaVAT> retur = new List<StawkaVAT>();

            ADODB.Recordset res = new ADODB.Recordset();
            string zapytanieSQL = "SELECT vat_Id, vat_Nazwa, vat_Stawka, vat_Symbol, vat_IdPanstwo  " +
                                    "FROM sl_StawkaVAT WHERE vat_CzyWidoczna=1";
            res.CursorLocation = CursorLocationEnum.adUseClient;
            res.Open(zapytanieSQL, SubConn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockReadOnly, -1);

            while (!res.EOF)
            {
                int? idpanstwa = null;
                // A null country column comes back as DBNull, which cannot unbox to int?, so the
                // exception is swallowed and idpanstwa stays null.
                try { idpanstwa = (int?)res.Fields["vat_IdPanstwo"].Value; } catch { }
                retur.Add(new StawkaVAT(
                        (int)res.Fields["vat_Id"].Value,
                        res.Fields["vat_Nazwa"].Value.ToString(),
                        (decimal)res.Fields["vat_Stawka"].Value,
                        res.Fields["vat_Symbol"].Value.ToString(),
                        idpanstwa
                        ));
                res.MoveNext();
            }
            res.Close();

            return retur;
        }

        /// <summary>
        /// KodUE falls back to the ISO code when the EU code is blank, so a row with an empty EU
        /// code and ISO "NO" gets KodUE "NO".
        /// </summary>
        public List<Panstwo> Panstwa()
        {
            List<Panstwo> retur = new List<Panstwo>();

            ADODB.Recordset res = new ADODB.Recordset();
            var zapytanieSQL = "SELECT pa_Id, pa_Nazwa, pa_KodPanstwaUE, pa_CzlonekUE, pa_KodPanstwaISO FROM sl_Panstwo";
            res.CursorLocation = CursorLocationEnum.adUseClient;
            res.Open(zapytanieSQL, SubConn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockReadOnly, -1);

            while (!res.EOF)
            {
                var pan = new Panstwo();
                pan.ID = (int)res.Fields["pa_Id"].Value;
                pan.Nazwa = res.Fields["pa_Nazwa"].Value.ToString();
                pan.KodUE = res.Fields["pa_KodPanstwaUE"].Value.ToString();
                pan.CzlonekEU = (bool)res.Fields["pa_CzlonekUE"].Value;
              
                // A null column gives DBNull, whose ToString is empty, so the fallback then also
                // yields an empty KodUE.
                string kodISO = res.Fields["pa_KodPanstwaISO"].Value.ToString();

                if (string.IsNullOrWhiteSpace(pan.KodUE))
                    pan.KodUE = kodISO;

                retur.Add(pan);

                res.MoveNext();
            }
            res.Close();

            return retur;
        }

        /// <summary>
        /// Reads every voivodeship row, unsorted, into Id and Nazwa.
        /// </summary>
        public List<Wojewodztwo> Wojewodztwa()
        {
            List<Wojewodztwo> retur = new List<Wojewodztwo>();

            ADODB.Recordset res = new ADODB.Recordset();
            var zapytanieSQL = "SELECT woj_Id, woj_Nazwa FROM sl_Wojewodztwo";
            res.CursorLocation = CursorLocationEnum.adUseClient;
            res.Open(zapytanieSQL, SubConn, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockReadOnly, -1);

            while (!res.EOF)
            {
                var woj = new Wojewodztwo();
                woj.Id = (int)res.Fields["woj_Id"].Value;
                woj.Nazwa = res.Fields["woj_Nazwa"].Value.ToString();
                retur.Add(woj);
                res.MoveNext();
            }
            res.Close();

            return retur;
        }

        /// <summary>
        /// Runs the full Panstwa query on each call and returns the first country whose KodUE is
        /// "pl" or whose name is "polska", both compared in lower case; returns null when neither
        /// is found.
        /// </summary>
        public Panstwo PobierzPanstwoPL()
        {
            return Panstwa().FirstOrDefault(x => x.KodUE.ToLower() == "pl" || x.Nazwa.ToLower() == "polska");
        }
    }
}
