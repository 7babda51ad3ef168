namespace zenrilor.PreEncjeERP
{
    /// <summary>
    /// Kartoteka towaru z pliku: dane do wyszukania jej w Subiekcie albo do jej dodania.
    /// </summary>
    public class PreTowar
    {
        /// <summary>
        /// Rodzaj kartoteki w Subiekcie; Towar jest domyślny.
        /// </summary>
        public enum ERodzajTowaru
        {
            Towar,
            Usluga,
            Opakowanie,
            Komplet
        }

        public PreTowar()
        {
        }

        public PreTowar(ERodzajTowaru rodzaj)
        {
            Rodzaj = rodzaj;
        }

        public ERodzajTowaru Rodzaj { get; set; }
        public string Symbol { get; set; }
        public string SymbolDostawcy { get; set; }
        public string Nazwa { get; set; }
        public string Opis { get; set; }
        public string OpisPelny { get; set; }
        public string Uwagi { get; set; }
        public string JM { get; set; }
        public string KodKreskowy { get; set; } = "";
        public string KodCN { get; set; }
        public string KodGTU { get; set; }
        public string PKWiU { get; set; }
        public string AdresWWW { get; set; }
        /// <summary>
        /// Wartość pola własnego, wg którego towar jest rozpoznawany (PW1..PW8).
        /// </summary>
        public string PoleWlasne { get; set; }
        public string PoleIdentyfikacyjne { get; set; }
        /// <summary>
        /// Stawka VAT jako tekst: nazwa, symbol albo liczba ("23", "0,23").
        /// </summary>
        public string Vat { get; set; }
        public decimal CenaKartotekowaNetto { get; set; }
        public decimal CenaNetto { get; set; }
        public decimal CenaBrutto { get; set; }
    }
}
