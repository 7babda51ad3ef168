namespace zenrilor.PreEncjeERP
{
    /// <summary>
    /// Rodzaj dokumentu handlowo-magazynowego. Kolejność i nazwy jak w NormeTor.TypyDokumentow_HandloMag;
    /// nazwy są zapisywane w plikach schematów i dokumentów (XmlSerializer), więc się ich nie zmienia.
    /// </summary>
    public enum ETypDokumentu_HandloMag
    {
        FS,
        PA,
        PAi,
        ZK,
        WZ,
        WZv,
        PZ,
        PZv,
        FZ,
        PW,
        RW,
        MM,
        FS_k,
        FZ_k,
        RR,
        ZD,
        FSzal,
        FSzal_k,
        /// <summary>
        /// Dokumenty ze sklepów internetowych; przy nich duplikat szuka się w całym magazynie.
        /// </summary>
        EPP,
        EZam,
        EWZ,
        EKorektaSp
    }

    /// <summary>
    /// Pole, wg którego towar z pliku jest szukany w Subiekcie. Wartość zero (Symbol) jest domyślna.
    /// </summary>
    public enum ERozpoznajTowarWg
    {
        Symbol,
        SymbolDostawcy,
        NazwaTowaru,
        KodKreskowy,
        Uwagi,
        Opis,
        PW1,
        PW2,
        PW3,
        PW4,
        PW5,
        PW6,
        PW7,
        PW8,
        PW_dowolne,
        Dowolne
    }

    /// <summary>
    /// Pole, wg którego kontrahent z pliku jest szukany w Subiekcie.
    /// </summary>
    public enum ERozpoznajKontrahentaWg
    {
        Symbol,
        Nazwa,
        NIP,
        EMail,
        Dowolne
    }

    /// <summary>
    /// Skutek magazynowy zapisywanego dokumentu. Nazwy są zarazem tekstami PreDokument.StatusDokumentuWERP.
    /// </summary>
    public enum ESkutekMagazynowy
    {
        Wywolaj,
        Wycofaj
    }

    /// <summary>
    /// Rodzaj transakcji VAT dokumentu: najpierw oznaczenia sprzedaży i zakupu z listy wyboru schematu,
    /// dalej rodzaje, dla których ta lista nie ma oznaczenia.
    /// </summary>
    public enum ERodzajTransakcjiVAT
    {
        S,
        WDT,
        EX,
        WTTD,
        EXU,
        SPTK,
        OO,
        OOU,
        WSTO,
        WSTOOSS,
        K,
        WNT,
        IM,
        WTTN,
        IMU,
        OOZ,
        ITPU,
        OODT,
        WNTST,
        WNTPS,
        NabycieTowarówImport,
        ProceduraMarży_Dostawa,
        ProceduraMarży_Obsługa,
        ProceduraMarży_Uczestnictwa,
        ŚwiadczenieUsługNienależnościąTerytoriumKraju,
        ŚwiadczenieUsługUEMiejscemŚwiadczeniaUE,
        ZakupKrajowyNaFakturzeZaliczkowej,
        ZakupKrajowyPrzedliczenieZaliczki,
        ZakupUslugNaFakturzeZaliczkowej,
        ZakupWewnątrzwspólnotowyNaFakturzeZaliczkowej,
        ZakupUsług2026,
        ZakupUsługTurystyki
    }

    /// <summary>
    /// Kontrahent jest firmą albo osobą; firma jest domyślna.
    /// </summary>
    public enum EPreKlientTyp
    {
        Firma,
        Osoba
    }

    /// <summary>
    /// Waga wiadomości dziennika importu.
    /// </summary>
    public enum ERodzajInfo
    {
        Informacja,
        Sukces,
        Dodano,
        Ostrzezenie,
        Blad,
        BladPozycji,
        Zle
    }
}
