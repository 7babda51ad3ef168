using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace zenrilor.PreEncjeERP
{
    /// <summary>
    /// Drobne funkcje wspólne dla importu: sprawdzanie i czyszczenie tekstów z plików.
    /// </summary>
    public static class Funkcje
    {
        /// <summary>
        /// Znaki niedozwolone w nazwie pliku w Windows (niezależnie od systemu, na którym działa program).
        /// </summary>
        private static readonly char[] NiedozwoloneZnakiPliku = { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };

        /// <summary>
        /// Nazwy państw spotykane w plikach (po angielsku) i kody ISO, których kod unijny jest inny,
        /// zamienione na kod, po którym Subiekt rozpoznaje państwo (kod UE, a poza Unią kod ISO).
        /// </summary>
        private static readonly Dictionary<string, string> KodyPanstw = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "Poland", "PL" }, { "Austria", "AT" }, { "Belgium", "BE" }, { "Bulgaria", "BG" }, { "Croatia", "HR" },
            { "Cyprus", "CY" }, { "Czech Republic", "CZ" }, { "Czechia", "CZ" }, { "Denmark", "DK" }, { "Estonia", "EE" },
            { "Finland", "FI" }, { "France", "FR" }, { "Germany", "DE" }, { "Deutschland", "DE" }, { "Greece", "EL" },
            { "GR", "EL" }, { "Hungary", "HU" }, { "Ireland", "IE" }, { "Italy", "IT" }, { "Latvia", "LV" },
            { "Lithuania", "LT" }, { "Luxembourg", "LU" }, { "Malta", "MT" }, { "Netherlands", "NL" }, { "Portugal", "PT" },
            { "Romania", "RO" }, { "Slovakia", "SK" }, { "Slovenia", "SI" }, { "Spain", "ES" }, { "Sweden", "SE" },
            { "United Kingdom", "GB" }, { "Great Britain", "GB" }, { "UK", "GB" }, { "Norway", "NO" }, { "Switzerland", "CH" },
            { "Ukraine", "UA" }, { "United States", "US" }, { "USA", "US" }, { "China", "CN" }
        };

        public static bool CzyPusty(string wartosc)
        {
            return string.IsNullOrWhiteSpace(wartosc);
        }

        /// <summary>
        /// Przygotowuje liczbę z pliku do decimal.TryParse w bieżącej kulturze: usuwa spacje i znak
        /// procentu, a kropkę i przecinek zamienia na separator dziesiętny kultury ("23 %" → "23",
        /// "0.23" → "0,23" po polsku).
        /// </summary>
        public static string CzyscDlaDecimal(string wartosc)
        {
            if (wartosc == null)
                return "";
            string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            string wynik = new string(wartosc.Where(z => !char.IsWhiteSpace(z) && z != '%').ToArray());
            return wynik.Replace(".", separator).Replace(",", separator);
        }

        /// <summary>
        /// Usuwa z tekstu znaki niedozwolone w nazwie pliku i spacje z brzegów.
        /// </summary>
        public static string CzyscDlaNazwyPliku(string nazwa)
        {
            if (nazwa == null)
                return "";
            return new string(nazwa.Where(z => !NiedozwoloneZnakiPliku.Contains(z) && !char.IsControl(z)).ToArray()).Trim();
        }

        public static bool ZawieraNiepoprawneZnakiPliku(string nazwa)
        {
            return nazwa != null && nazwa.Any(z => NiedozwoloneZnakiPliku.Contains(z) || char.IsControl(z));
        }

        /// <summary>
        /// Procent wykonania (0-100) dla pozycji idx z suma.
        /// </summary>
        public static int LiczProcent(int idx, int suma)
        {
            if (suma <= 0)
                return 0;
            return Math.Max(0, Math.Min(100, idx * 100 / suma));
        }

        /// <summary>
        /// Zamienia nazwę państwa z pliku na kod, po którym szuka się go w Subiekcie; tekst, którego
        /// nie zna (np. polską nazwę), zwraca bez zmian.
        /// </summary>
        public static string PrzelumaczKraj(string panstwo)
        {
            if (panstwo == null)
                return "";
            string kod;
            if (KodyPanstw.TryGetValue(panstwo.Trim(), out kod))
                return kod;
            return panstwo.Trim();
        }
    }
}
