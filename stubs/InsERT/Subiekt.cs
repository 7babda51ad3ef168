// Stand-in programu ERP i jego biblioteki automatyzacji (InsERT): sesja (GT, Subiekt) na bazie firmy
// w pliku SQLite. Nowy plik dostaje tabele i słowniki nowej firmy ze schemat.sql (obok biblioteki).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Mono.Data.Sqlite;

namespace InsERT
{
    public enum ProduktEnum { gtaProduktSubiekt = 1 }

    public enum AutentykacjaEnum { gtaAutentykacjaMieszana = 0, gtaAutentykacjaWindows = 1 }

    /// <summary>
    /// Uruchamia sesję programu na bazie firmy wskazanej przez Baza: ścieżkę pliku (względną wobec
    /// bieżącego katalogu). Serwer, uwierzytelnienie i operator nie ograniczają dostępu do pliku.
    /// </summary>
    public class GT
    {
        public ProduktEnum Produkt { get; set; }
        public string Serwer { get; set; }
        public string Baza { get; set; } = "podmiot";
        public AutentykacjaEnum Autentykacja { get; set; }
        public string Uzytkownik { get; set; }
        public string UzytkownikHaslo { get; set; }
        public string Operator { get; set; }
        public string OperatorHaslo { get; set; }

        /// <summary>
        /// OpCode and Flags are ignored in this stub. Sfera reads them to decide how the program
        /// starts, for example in the background.
        /// </summary>
        public object Uruchom(int OpCode, int Flags)
        {
            if (Produkt != ProduktEnum.gtaProduktSubiekt)
                throw new InvalidOperationException("Nie wskazano produktu do uruchomienia.");
            if (string.IsNullOrWhiteSpace(Baza))
                throw new InvalidOperationException("Nie wskazano bazy danych podmiotu.");
            // Baza is read as a path to a SQLite file, and Serwer is ignored. In Sfera, Baza names
            // a database on the Microsoft SQL Server instance given by Serwer.
            string plik = Path.GetFullPath(Baza);
            bool nowa = !File.Exists(plik) || new FileInfo(plik).Length == 0;
            if (nowa && !Directory.Exists(Path.GetDirectoryName(plik)))
                throw new DirectoryNotFoundException("Nie można utworzyć bazy podmiotu " + plik + ": brak katalogu.");

            Kolacje.Zarejestruj();
            SqliteConnection polaczenie = new SqliteConnection("Data Source=" + plik);
            polaczenie.Open();
            if (nowa)
            {
                string schemat = Path.Combine(Path.GetDirectoryName(typeof(GT).Assembly.Location), "schemat.sql");
                using (SqliteCommand cmd = polaczenie.CreateCommand())
                {
                    cmd.CommandText = File.ReadAllText(schemat, Encoding.UTF8);
                    cmd.ExecuteNonQuery();
                }
            }
            return new Subiekt(new Baza(polaczenie));
        }
    }

    public class Dodatki
    {
        /// <summary>
        /// Hasło operatora w postaci, w jakiej przyjmuje je GT.OperatorHaslo.
        /// </summary>
        public string Szyfruj(string haslo)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(haslo ?? ""));
        }
    }

    public class Subiekt
    {
        int magazynId;

        internal Subiekt(Baza baza)
        {
            Baza = baza;
            Okno = new Okno();
            TowaryManager = new TowaryManager(baza);
            KontrahenciManager = new KontrahenciManager(baza);
            SuDokumentyManager = new SuDokumentyManager(this);
            object mag = baza.Wartosc("SELECT MIN(mag_Id) FROM sl_Magazyn");
            magazynId = mag == null ? 0 : Convert.ToInt32(mag);
        }

        public Okno Okno { get; }

        public Baza Baza { get; }

        public TowaryManager TowaryManager { get; }

        public KontrahenciManager KontrahenciManager { get; }

        public SuDokumentyManager SuDokumentyManager { get; }

        public Importer Importer { get { return new Importer(this); } }

        /// <summary>
        /// Magazyn, na którym powstają nowe dokumenty; na początku pierwszy magazyn firmy.
        /// </summary>
        public dynamic MagazynId
        {
            get { return magazynId; }
            set
            {
                int id = Convert.ToInt32((object)value);
                if (Baza.Wartosc("SELECT mag_Id FROM sl_Magazyn WHERE mag_Id = ?", id) == null)
                    throw new ArgumentException("Magazyn o identyfikatorze " + id + " nie istnieje.");
                magazynId = id;
            }
        }

        public DanePodmiotu DanePodmiotu { get { return new DanePodmiotu(Baza); } }

        public string PodmiotNazwa { get { return new DanePodmiotu(Baza).Nazwa; } }

        public void Zakoncz()
        {
            // This stub only closes the SQLite connection. Sfera's Zakoncz also ends the running
            // program.
            Baza.Sql.Close();
        }
    }

    public class Okno
    {
        /// <summary>
        /// In this stub the flag is only stored. In Sfera, setting Widoczne shows or hides the
        /// program's main window.
        /// </summary>
        public bool Widoczne { get; set; }
    }

    /// <summary>
    /// Dane firmy z ostatniego wiersza tabeli pd__Podmiot.
    /// </summary>
    public class DanePodmiotu
    {
        internal DanePodmiotu(Baza baza)
        {
            Dictionary<string, object> w = baza.Wiersz("SELECT pd_Nazwa, pd_NIP FROM pd__Podmiot ORDER BY pd_Id DESC LIMIT 1");
            if (w == null)
                throw new InvalidOperationException("Baza nie zawiera danych podmiotu.");
            Nazwa = Baza.Tekst(w["pd_Nazwa"]);
            NIP = Baza.Tekst(w["pd_NIP"]);
        }

        internal string Nazwa;

        public string NIP { get; }
    }

    /// <summary>
    /// Baza firmy: połączenie ADODB dla kodu i zapytania samego programu na tym samym połączeniu.
    /// </summary>
    public class Baza
    {
        internal readonly SqliteConnection Sql;

        internal Baza(SqliteConnection sql)
        {
            Sql = sql;
            Polaczenie = new ADODB.Connection(sql);
        }

        public ADODB.Connection Polaczenie { get; }

        SqliteCommand Polecenie(string sql, object[] wartosci)
        {
            object[] w = new object[wartosci.Length];
            for (int i = 0; i < w.Length; i++)
                w[i] = wartosci[i] is DateTime d ? Data(d) : wartosci[i];
            return Polaczenie.Polecenie(sql, w);
        }

        internal List<Dictionary<string, object>> Wiersze(string sql, params object[] wartosci)
        {
            List<Dictionary<string, object>> wynik = new List<Dictionary<string, object>>();
            using (SqliteCommand cmd = Polecenie(sql, wartosci))
            using (SqliteDataReader czytnik = cmd.ExecuteReader())
            {
                while (czytnik.Read())
                {
                    Dictionary<string, object> wiersz = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    for (int i = 0; i < czytnik.FieldCount; i++)
                    {
                        object w;
                        try { w = czytnik.GetValue(i); }
                        catch (FormatException) { w = czytnik.GetString(i); }
                        wiersz[czytnik.GetName(i)] = w is DBNull ? null : w;
                    }
                    wynik.Add(wiersz);
                }
            }
            return wynik;
        }

        internal Dictionary<string, object> Wiersz(string sql, params object[] wartosci)
        {
            List<Dictionary<string, object>> w = Wiersze(sql, wartosci);
            return w.Count > 0 ? w[0] : null;
        }

        /// <summary>
        /// Pierwsza kolumna pierwszego wiersza albo null (brak wiersza lub NULL).
        /// </summary>
        internal object Wartosc(string sql, params object[] wartosci)
        {
            using (SqliteCommand cmd = Polecenie(sql, wartosci))
            {
                object w = cmd.ExecuteScalar();
                return w is DBNull ? null : w;
            }
        }

        internal int Wykonaj(string sql, params object[] wartosci)
        {
            using (SqliteCommand cmd = Polecenie(sql, wartosci))
                return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Dopisuje wiersz (albo zmienia wiersz o kluczu id) i zwraca jego identyfikator.
        /// </summary>
        internal int Zapisz(string tabela, string klucz, int? id, Dictionary<string, object> pola)
        {
            List<string> kolumny = new List<string>(pola.Keys);
            List<object> wartosci = new List<object>(pola.Values);
            if (id.HasValue)
            {
                wartosci.Add(id.Value);
                Wykonaj("UPDATE " + tabela + " SET " + string.Join(", ", kolumny.ConvertAll(k => k + " = ?")) + " WHERE " + klucz + " = ?", wartosci.ToArray());
                return id.Value;
            }
            Wykonaj("INSERT INTO " + tabela + " (" + string.Join(", ", kolumny) + ") VALUES (" + string.Join(", ", kolumny.ConvertAll(k => "?")) + ")", wartosci.ToArray());
            return Convert.ToInt32(Wartosc("SELECT last_insert_rowid()"));
        }

        internal static string Data(DateTime d)
        {
            return d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        internal static string Tekst(object w)
        {
            return w == null ? "" : Convert.ToString(w, CultureInfo.InvariantCulture);
        }

        internal static int? Liczba(object w)
        {
            return w == null || w is DBNull ? (int?)null : Convert.ToInt32(w, CultureInfo.InvariantCulture);
        }

        internal static DateTime? Dzien(object w)
        {
            return w == null || w is DBNull ? (DateTime?)null : Convert.ToDateTime(w, CultureInfo.InvariantCulture);
        }

        internal static decimal Kwota(object w)
        {
            return w == null ? 0 : Convert.ToDecimal(w, CultureInfo.InvariantCulture);
        }

        internal static bool Flaga(object w)
        {
            return w != null && Convert.ToBoolean(w, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Wartość VARIANT: null i DBNull jako brak.
        /// </summary>
        internal static object Wariant(object w)
        {
            return w is DBNull ? null : w;
        }

        internal static object DoWariantu(object w)
        {
            return w ?? DBNull.Value;
        }

        internal decimal StawkaVat(int? idVat)
        {
            object w = idVat.HasValue ? Wartosc("SELECT vat_Stawka FROM sl_StawkaVAT WHERE vat_Id = ?", idVat.Value) : null;
            return w == null ? 0 : Convert.ToDecimal(w, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Kolacje bazy firmy jak w SQL Server: NOCASE bez względu na wielkość liter (także polskich) i spacje
    /// na końcu; DATA porównuje daty zapisane tekstem niezależnie od zapisu (ISO albo krótka data bieżącej
    /// kultury), jak SQL Server zamienia tekst na datę przy porównaniu z kolumną datetime.
    /// </summary>
    static class Kolacje
    {
        static bool zarejestrowane;

        internal static void Zarejestruj()
        {
            lock (typeof(Kolacje))
            {
                if (!zarejestrowane)
                {
                    SqliteFunction.RegisterFunction(typeof(KolacjaTekstu));
                    SqliteFunction.RegisterFunction(typeof(KolacjaDaty));
                }
                zarejestrowane = true;
            }
        }
    }

    [SqliteFunction(Name = "NOCASE", FuncType = FunctionType.Collation)]
    class KolacjaTekstu : SqliteFunction
    {
        public override int Compare(string param1, string param2)
        {
            return string.Compare(param1.TrimEnd(), param2.TrimEnd(), StringComparison.OrdinalIgnoreCase);
        }
    }

    [SqliteFunction(Name = "DATA", FuncType = FunctionType.Collation)]
    class KolacjaDaty : SqliteFunction
    {
        static readonly string[] formaty = { "yyyy-MM-dd", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss.FFFFFFF" };

        public override int Compare(string param1, string param2)
        {
            DateTime a, b;
            if (Czytaj(param1, out a) && Czytaj(param2, out b))
                return a.CompareTo(b);
            return string.CompareOrdinal(param1, param2);
        }

        static bool Czytaj(string tekst, out DateTime data)
        {
            return DateTime.TryParseExact(tekst, formaty, CultureInfo.InvariantCulture, DateTimeStyles.None, out data)
                || DateTime.TryParse(tekst, CultureInfo.CurrentCulture, DateTimeStyles.None, out data)
                || DateTime.TryParse(tekst, CultureInfo.InvariantCulture, DateTimeStyles.None, out data);
        }
    }
}
