// Zamiennik biblioteki GenericParsing (parser CSV), której nie ma w NuGet. Napisany z jej
// jedynego wywołania (zensatia.CzytaczCsvExcel): tylko członkowie, których ono używa.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace GenericParsing
{
    /// <summary>
    /// Czyta plik tekstowy z kolumnami rozdzielonymi znakiem do DataTable. Wszystkie wartości są
    /// tekstem; puste wiersze są pomijane, a pola brakujące w krótkim wierszu mają DBNull.
    /// </summary>
    public class GenericParserAdapter : IDisposable
    {
        private string sciezka;
        private Encoding kodowanie = Encoding.UTF8;

        public int MaxBufferSize { get; set; } = 4096;
        /// <summary>
        /// Najwięcej wierszy danych do wczytania; 0 znaczy bez limitu.
        /// </summary>
        public int MaxRows { get; set; }
        public char? ColumnDelimiter { get; set; } = ',';
        public char? TextQualifier { get; set; } = '"';
        public bool FirstRowHasHeader { get; set; }

        public GenericParserAdapter(string sciezka)
        {
            SetDataSource(sciezka, Encoding.UTF8);
        }

        public void SetDataSource(string sciezka, Encoding kodowanie)
        {
            this.sciezka = sciezka;
            this.kodowanie = kodowanie;
        }

        public DataTable GetDataTable()
        {
            DataTable dt = new DataTable();
            bool naglowek = FirstRowHasHeader;
            int wiersze = 0;

            using (StreamReader czytnik = new StreamReader(sciezka, kodowanie, true))
            {
                List<string> pola;
                while ((pola = CzytajWiersz(czytnik)) != null)
                {
                    if (naglowek)
                    {
                        foreach (string nazwa in pola)
                            DodajKolumne(dt, nazwa);
                        naglowek = false;
                        continue;
                    }

                    if (MaxRows > 0 && wiersze >= MaxRows)
                        break;

                    while (dt.Columns.Count < pola.Count)
                        DodajKolumne(dt, "");

                    DataRow wiersz = dt.NewRow();
                    for (int i = 0; i < pola.Count; i++)
                        wiersz[i] = pola[i];
                    dt.Rows.Add(wiersz);
                    wiersze++;
                }
            }
            return dt;
        }

        /// <summary>
        /// Pusta nazwa dostaje ColumnN, powtórzona nazwa numer na końcu (Ilosc, Ilosc1, ...).
        /// </summary>
        private static void DodajKolumne(DataTable dt, string nazwa)
        {
            string baza = nazwa == "" ? "Column" : nazwa;
            string nowa = nazwa;
            for (int i = 1; nowa == "" || dt.Columns.Contains(nowa); i++)
                nowa = baza + i;
            dt.Columns.Add(nowa, typeof(string));
        }

        /// <summary>
        /// Zwraca pola następnego niepustego wiersza albo null na końcu pliku. Pole w
        /// kwalifikatorze może zawierać separator i nowe linie; podwojony kwalifikator to jeden znak.
        /// </summary>
        private List<string> CzytajWiersz(StreamReader czytnik)
        {
            List<string> pola = new List<string>();
            StringBuilder pole = new StringBuilder();
            bool wKwalifikatorze = false;
            bool cokolwiek = false;
            int z;

            while ((z = czytnik.Read()) != -1)
            {
                char c = (char)z;
                if (wKwalifikatorze)
                {
                    if (c == TextQualifier)
                    {
                        if (czytnik.Peek() == TextQualifier)
                            pole.Append((char)czytnik.Read());
                        else
                            wKwalifikatorze = false;
                    }
                    else
                        pole.Append(c);
                    continue;
                }

                if (c == '\r' || c == '\n')
                {
                    if (c == '\r' && czytnik.Peek() == '\n')
                        czytnik.Read();
                    if (!cokolwiek)
                        continue; // pusty wiersz
                    break;
                }

                cokolwiek = true;
                if (c == ColumnDelimiter)
                {
                    pola.Add(pole.ToString());
                    pole.Clear();
                }
                else if (c == TextQualifier && pole.Length == 0)
                    wKwalifikatorze = true;
                else
                    pole.Append(c);
            }

            if (!cokolwiek)
                return null;
            pola.Add(pole.ToString());
            return pola;
        }

        public void Dispose()
        {
        }
    }
}
