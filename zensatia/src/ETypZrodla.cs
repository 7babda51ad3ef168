namespace zensatia
{
    /// <summary>
    /// Skąd pobierane są pliki. Nowy schemat nie ustawia źródła, więc wartość zero musi być
    /// dyskiem lokalnym (domyślnie zaznaczony checkBoxDysk).
    /// </summary>
    public enum ETypZrodla
    {
        DyskLokalny,
        FTP
    }
}
