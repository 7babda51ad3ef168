using System.Linq;

namespace zenrilor.PreEncjeERP
{
    /// <summary>
    /// Kontrahent dokumentu z pliku. Firma, chyba że typ to Osoba albo podano nazwisko.
    /// </summary>
    public class PreKlient
    {
        public PreKlient()
        {
        }

        public PreKlient(EPreKlientTyp typ)
        {
            Typ = typ;
        }

        public EPreKlientTyp Typ { get; set; }
        public string Symbol { get; set; }
        public string Nazwa { get; set; } = "";
        public string NazwaPelna { get; set; }
        public string NIP { get; set; }
        /// <summary>
        /// NIP unijny; gdy podany, zastępuje NIP nowej firmy.
        /// </summary>
        public string NIPUE { get; set; }
        public string Email { get; set; }
        public string Telefon { get; set; }
        public string OsobaImie { get; set; }
        public string OsobaNazwisko { get; set; } = "";
        public string NrRachunku { get; set; }
        public PreAdres AdresGlowny { get; set; } = new PreAdres();
        public PreAdres AdresKoresp { get; set; }

        /// <summary>
        /// Same cyfry NIP-u (bez kresek, spacji i prefiksu kraju), do szukania w rejestrze firm.
        /// </summary>
        public string NipCzysty
        {
            get { return NIP == null ? null : new string(NIP.Where(char.IsDigit).ToArray()); }
        }
    }
}
