using System;
using System.IO;
using Mono.Data.Sqlite;
using NormeTor;

namespace Tests
{
    /// <summary>
    /// Wspólne dla testów: nowa baza firmy w stand-inie programu ERP i zapytania do niej.
    /// </summary>
    public static class Wspolne
    {
        /// <summary>
        /// Ścieżka pliku nowej bazy firmy w osobnym katalogu tymczasowym (plik powstaje przy Uruchom).
        /// </summary>
        public static string NowaBaza()
        {
            string katalog = Path.Combine(Path.GetTempPath(), "podmiot" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(katalog);
            return Path.Combine(katalog, "podmiot.sqlite");
        }

        /// <summary>
        /// NormeTor połączony z nową bazą firmy, tak jak łączy się program.
        /// </summary>
        public static NormeTorCore Polacz(string plik = null)
        {
            NormeTorCore core = new NormeTorCore();
            core.Uruchom(false, DB_nazwa: plik ?? NowaBaza());
            return core;
        }

        /// <summary>
        /// Wykonuje polecenie na bazie firmy; wartości idą jako parametry @p0, @p1...
        /// </summary>
        public static object Sql(string plik, string sql, params object[] wartosci)
        {
            using (SqliteConnection polaczenie = new SqliteConnection("Data Source=" + plik))
            using (SqliteCommand cmd = polaczenie.CreateCommand())
            {
                polaczenie.Open();
                cmd.CommandText = sql;
                for (int i = 0; i < wartosci.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, wartosci[i]);
                return cmd.ExecuteScalar();
            }
        }
    }
}
