namespace NormeTor
{
    /// <summary>
    /// Kod błędu COM w postaci z komunikatu wyjątku ("0x80040154") i jego opis dla użytkownika.
    /// </summary>
    public class HResult
    {
        public string Kod { get; set; }
        public string Opis { get; set; }

        public HResult(string kod, string opis)
        {
            Kod = kod;
            Opis = opis;
        }
    }

    public partial class HResultTlumacz
    {
        /// <summary>
        /// Wypełnia listę kodów, które ZnajdzBlad zamienia na opis. Kody są zapisane tak, jak zostają
        /// po usunięciu z komunikatu przedrostka "Wyjątek od HRESULT: ".
        /// </summary>
        private void BudujListe()
        {
            lista.Add(new HResult("0x80004001", "Operacja nie jest zaimplementowana."));
            lista.Add(new HResult("0x80004002", "Obiekt nie obsługuje żądanego interfejsu."));
            lista.Add(new HResult("0x80004004", "Operacja została przerwana."));
            lista.Add(new HResult("0x80004005", "Nieokreślony błąd."));
            lista.Add(new HResult("0x8000FFFF", "Nieoczekiwany błąd."));
            lista.Add(new HResult("0x80040154", "Klasa nie jest zarejestrowana - sprawdź instalację Subiekta i Sfery."));
            lista.Add(new HResult("0x80070005", "Odmowa dostępu."));
            lista.Add(new HResult("0x8007000E", "Brak pamięci do wykonania operacji."));
            lista.Add(new HResult("0x80070057", "Nieprawidłowy parametr."));
            lista.Add(new HResult("0x80010001", "Wywołanie zostało odrzucone przez Subiekta."));
            lista.Add(new HResult("0x8001010A", "Subiekt jest zajęty - spróbuj ponownie później."));
            lista.Add(new HResult("0x80010108", "Obiekt został odłączony od Subiekta."));
            lista.Add(new HResult("0x800706BE", "Zdalne wywołanie procedury nie powiodło się."));
            lista.Add(new HResult("0x80020005", "Niezgodność typów."));
            lista.Add(new HResult("0x80020009", "Wystąpił wyjątek."));
        }
    }
}
