namespace zensatia
{
    /// <summary>
    /// Na jakim obiekcie jest pole schematu.
    /// </summary>
    public enum ERodzajPola
    {
        Dokument,
        Klient,
        Pozycja,
        Towar
    }
}
