namespace zenrilor.PreEncjeERP
{
    /// <summary>
    /// Wiadomość dziennika importu, przekazywana jako userState BackgroundWorker.ReportProgress.
    /// </summary>
    public class WiadomoscLoga
    {
        public string Tresc { get; }
        public ERodzajInfo Rodzaj { get; }
        /// <summary>
        /// Postęp: numer bieżącej pozycji i liczba wszystkich (0 w zwykłej wiadomości).
        /// </summary>
        public int Indeks { get; }
        public int Suma { get; }

        public WiadomoscLoga(string tresc, ERodzajInfo rodzaj)
        {
            Tresc = tresc;
            Rodzaj = rodzaj;
        }

        public WiadomoscLoga(string tresc) : this(tresc, ERodzajInfo.Informacja)
        {
        }

        public WiadomoscLoga(int indeks, int suma, string opis) : this(opis, ERodzajInfo.Informacja)
        {
            Indeks = indeks;
            Suma = suma;
        }
    }
}
