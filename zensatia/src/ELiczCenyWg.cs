namespace zensatia
{
    /// <summary>
    /// Czy ceny z pliku są netto czy brutto.
    /// </summary>
    public enum ELiczCenyWg
    {
        Netto,
        Brutto
    }
}
