namespace NormeTor
{
    /// <summary>
    /// Akcja podejmowana, gdy towar nie zostanie odnaleziony.
    /// </summary>
    public enum ETowaryAkcjaGdyNieZnaleziono
    {
        /// <summary>
        /// Default when unspecified is Dodaj (value zero).
        /// </summary>
        Dodaj,
        DodajJakoUslugaJednorazowa,
        NieDodawaj
    }
}
