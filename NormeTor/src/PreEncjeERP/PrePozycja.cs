namespace zenrilor.PreEncjeERP
{
    /// <summary>
    /// Pozycja dokumentu: towar, ilość, jednostka, VAT, ceny i wartości. -1 w cenie lub wartości
    /// oznacza, że jej nie podano, więc 0 też zostaje wpisane na dokument.
    /// </summary>
    public class PrePozycja
    {
        public PreTowar Towar { get; set; }
        public decimal Ilosc { get; set; }
        public string JM { get; set; }
        /// <summary>
        /// Stawka w procentach (23) albo jako ułamek (0.23); null gdy podano tylko VatSymbol.
        /// </summary>
        public decimal? Vat { get; set; }
        public string VatSymbol { get; set; }

        public decimal CenaNettoPrzedRabatem { get; set; } = -1;
        public decimal CenaBruttoPrzedRabatem { get; set; } = -1;
        public decimal CenaNettoPoRabacie { get; set; } = -1;
        public decimal CenaBruttoPoRabacie { get; set; } = -1;
        public decimal RabatProcent { get; set; }

        public decimal? WartoscCalejPozycjiNetto { get; set; } = -1;
        public decimal? WartoscCalejPozycjiNettoZRabatem { get; set; } = -1;
        public decimal? WartoscCalejPozycjiBrutto { get; set; } = -1;
        public decimal? WartoscCalejPozycjiBruttoZRabatem { get; set; } = -1;

        public string KodDostawy { get; set; }
        public string OpisPozycji { get; set; }
    }
}
