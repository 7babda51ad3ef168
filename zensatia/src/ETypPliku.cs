namespace zensatia
{
    /// <summary>
    /// Rodzaj plików importowanych schematem. Zapisywany w pliku schematu po nazwie.
    /// </summary>
    public enum ETypPliku
    {
        XML,
        /// <summary>
        /// Schematy XML użytkownika; żaden przycisk na stronie 0 go nie ustawia.
        /// </summary>
        Schemat,
        JedenPlik_JedenDokument,
        JedenPlik_WieleDokumentow
    }
}
