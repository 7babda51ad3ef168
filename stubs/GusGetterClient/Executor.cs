// Zastępnik klienta usługi rejestru firm (GusGetterClient), napisany z wywołań w NormeTor
// (DokumentyHelper.cs, DokumentyHelper.WewnetrznyKontrahent.cs). Nie łączy się z siecią: szuka NIP-u w pliku
// rejestr.txt leżącym obok tej biblioteki (kolumny rozdzielone tabulatorem, opis w nagłówku pliku).
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace GusGetterClient
{
    /// <summary>
    /// Dane podmiotu z rejestru.
    /// </summary>
    public class DanePodmiotu
    {
        public string Nazwa { get; set; }
        public string Wojewodztwo { get; set; }
        public string Powiat { get; set; }
        public string MiejscowoscPoczty { get; set; }
        public string KodPocztowy { get; set; }
        public string Ulica { get; set; }
        public string NrNieruchomosci { get; set; }
        public string NrLokalu { get; set; }
    }

    public class Executor
    {
        private readonly string url;
        private readonly string token;

        /// <summary>
        /// Adres i token usługi są przyjmowane jak w prawdziwym kliencie, ale nie są używane.
        /// </summary>
        public Executor(string url, string token)
        {
            this.url = url;
            this.token = token;
        }

        /// <summary>
        /// Dane podmiotu o podanym NIP-ie (porównywane same cyfry) albo null, gdy go nie ma w rejestrze.
        /// </summary>
        public Task<DanePodmiotu> GetByNIP(string nip)
        {
            return Task.Run(() => Szukaj(nip));
        }

        private static DanePodmiotu Szukaj(string nip)
        {
            string szukany = TylkoCyfry(nip);
            if (szukany == "")
                return null;
            string katalog = Path.GetDirectoryName(new Uri(typeof(Executor).Assembly.CodeBase).LocalPath);
            foreach (string linia in File.ReadAllLines(Path.Combine(katalog, "rejestr.txt")))
            {
                if (linia.StartsWith("#") || linia.Trim() == "")
                    continue;
                string[] p = linia.Split('\t');
                if (TylkoCyfry(p[0]) != szukany)
                    continue;
                Func<int, string> pole = i => i < p.Length ? p[i].Trim() : "";
                return new DanePodmiotu
                {
                    Nazwa = pole(1),
                    Wojewodztwo = pole(2),
                    Powiat = pole(3),
                    MiejscowoscPoczty = pole(4),
                    KodPocztowy = pole(5),
                    Ulica = pole(6),
                    NrNieruchomosci = pole(7),
                    NrLokalu = pole(8)
                };
            }
            return null;
        }

        private static string TylkoCyfry(string tekst)
        {
            return new string((tekst ?? "").Where(char.IsDigit).ToArray());
        }
    }
}
