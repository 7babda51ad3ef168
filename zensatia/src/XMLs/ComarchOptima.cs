/*
 * Maps one XML document tree onto classes for System.Xml.Serialization: ROOT wraps a single
 * DOKUMENT, which holds a NAGLOWEK header, POZYCJE with its POZYCJA lines, PLATNOSCI, a
 * TABELKA_VAT of LINIA_VAT totals and ATRYBUTY pairs. Every element is declared in the same XML
 * namespace, so elements in any other namespace match nothing and leave their properties null or
 * default. The classes hold no logic; XmlSerializer reads and writes them purely through the
 * attributes, and WALUTA, STAWKA_VAT and PLATNOSC are reused under several parents. String members
 * keep text as written, while decimal and DateTime members are parsed by the serializer in
 * invariant XML format.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace zensatia.XMLs
{
    /// <summary>
    /// PLATNOSC is used both as the single PLATNOSC under NAGLOWEK and as each entry of PLATNOSCI;
    /// the XmlRoot name here only applies when a PLATNOSC is serialized on its own, and nested
    /// instances take their name from the parent's XmlElement.
    /// </summary>
    [XmlRoot(ElementName = "PLATNOSC", Namespace = "http://www.cdn.com.pl/optima/dokument")]
    public class PLATNOSC
    {
        [XmlElement(ElementName = "FORMA", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string FORMA { get; set; }
        /// <summary>
        /// TERMIN is a non-nullable DateTime, so a missing element leaves default(DateTime), text
        /// the serializer cannot read as a date-time makes Deserialize throw
        /// InvalidOperationException, and the value is always written on output.
        /// </summary>
        [XmlElement(ElementName = "TERMIN", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public DateTime TERMIN { get; set; }
        /// <summary>
        /// KWOTA is a string, so its text is kept exactly as read with no number parsing; "12,50"
        /// survives here, while the same text in a decimal member would fail.
        /// </summary>
        [XmlElement(ElementName = "KWOTA", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string KWOTA { get; set; }
        [XmlElement(ElementName = "KWOTA_W_WAL_SYSTEMOWEJ", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string KWOTA_W_WAL_SYSTEMOWEJ { get; set; }
        /// <summary>
        /// An absent WALUTA element leaves this null, so callers must check it before reading
        /// SYMBOL or the rate fields.
        /// </summary>
        [XmlElement(ElementName = "WALUTA", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public WALUTA WALUTA { get; set; }
    }

    /// <summary>
    /// All six WALUTA members are strings, including KURS_L, KURS_M and KURS_DATA, so nothing here
    /// is validated or converted and any arithmetic on them has to parse the text first.
    /// </summary>
    [XmlRoot(ElementName = "WALUTA", Namespace = "http://www.cdn.com.pl/optima/dokument")]
    public class WALUTA
    {
        [XmlElement(ElementName = "SYMBOL", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string SYMBOL { get; set; }
        [XmlElement(ElementName = "KURS_L", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string KURS_L { get; set; }
        [XmlElement(ElementName = "KURS_M", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string KURS_M { get; set; }
        [XmlElement(ElementName = "PLAT_WAL_OD_PLN", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string PLAT_WAL_OD_PLN { get; set; }
        [XmlElement(ElementName = "KURS_NUMER", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string KURS_NUMER { get; set; }
        [XmlElement(ElementName = "KURS_DATA", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string KURS_DATA { get; set; }
    }

    /// <summary>
    /// KWOTY totals are decimals read through culture-invariant XML conversion: "123.45" reads as
    /// 123.45, "123,45" makes Deserialize throw, and a missing child gives 0, which is then written
    /// back as 0.
    /// </summary>
    [XmlRoot(ElementName = "KWOTY", Namespace = "http://www.cdn.com.pl/optima/dokument")]
    public class KWOTY
    {
        [XmlElement(ElementName = "RAZEM_NETTO_WAL", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public decimal RAZEM_NETTO_WAL { get; set; }
        [XmlElement(ElementName = "RAZEM_NETTO", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public decimal RAZEM_NETTO { get; set; }
        [XmlElement(ElementName = "RAZEM_BRUTTO", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public decimal RAZEM_BRUTTO { get; set; }
        [XmlElement(ElementName = "RAZEM_VAT", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public decimal RAZEM_VAT { get; set; }
    }

    /// <summary>
    /// NAGLOWEK mixes typed and raw members: the three DATA_ fields follow the DateTime rules
    /// described for TERMIN, while TERMIN_ZWROTU_KAUCJI, KOREKTA, RABAT and the other flags stay
    /// strings and accept any text, including empty.
    /// </summary>
    [XmlRoot(ElementName = "NAGLOWEK", Namespace = "http://www.cdn.com.pl/optima/dokument")]
    public class NAGLOWEK
    {
        [XmlElement(ElementName = "GENERATOR", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string GENERATOR { get; set; }
        [XmlElement(ElementName = "TYP_DOKUMENTU", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string TYP_DOKUMENTU { get; set; }
        [XmlElement(ElementName = "RODZAJ_DOKUMENTU", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string RODZAJ_DOKUMENTU { get; set; }
        [XmlElement(ElementName = "FV_MARZA", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string FV_MARZA { get; set; }
        [XmlElement(ElementName = "FV_MARZA_RODZAJ", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string FV_MARZA_RODZAJ { get; set; }
        [XmlElement(ElementName = "NUMER_PELNY", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string NUMER_PELNY { get; set; }
        /// <summary>
        /// A missing DATA_DOKUMENTU is indistinguishable from an element holding default(DateTime),
        /// because the property cannot be null.
        /// </summary>
        [XmlElement(ElementName = "DATA_DOKUMENTU", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public DateTime DATA_DOKUMENTU { get; set; }
        [XmlElement(ElementName = "DATA_WYSTAWIENIA", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public DateTime DATA_WYSTAWIENIA { get; set; }
        [XmlElement(ElementName = "DATA_OPERACJI", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public DateTime DATA_OPERACJI { get; set; }
        [XmlElement(ElementName = "TERMIN_ZWROTU_KAUCJI", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string TERMIN_ZWROTU_KAUCJI { get; set; }
        [XmlElement(ElementName = "KOREKTA", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string KOREKTA { get; set; }
        [XmlElement(ElementName = "DETAL", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string DETAL { get; set; }
        [XmlElement(ElementName = "TYP_NETTO_BRUTTO", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string TYP_NETTO_BRUTTO { get; set; }
        [XmlElement(ElementName = "RABAT", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string RABAT { get; set; }
        [XmlElement(ElementName = "OPIS", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string OPIS { get; set; }
        [XmlElement(ElementName = "PLATNIK", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public PLATNIK PLATNIK { get; set; }
        [XmlElement(ElementName = "ODBIORCA", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public ODBIORCA ODBIORCA { get; set; }
        [XmlElement(ElementName = "SPRZEDAWCA", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public SPRZEDAWCA SPRZEDAWCA { get; set; }
        [XmlElement(ElementName = "KATEGORIA", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public KATEGORIA KATEGORIA { get; set; }
        /// <summary>
        /// This single PLATNOSC is separate from the PLATNOSCI list under DOKUMENT; the two are not
        /// linked, so changing one does not change the other.
        /// </summary>
        [XmlElement(ElementName = "PLATNOSC", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public PLATNOSC PLATNOSC { get; set; }
        /// <summary>
        /// The header WALUTA is a separate instance from the WALUTA inside each POZYCJA and
        /// PLATNOSC; each is filled only from its own element.
        /// </summary>
        [XmlElement(ElementName = "WALUTA", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public WALUTA WALUTA { get; set; }
        /// <summary>
        /// When the KWOTY element is absent this stays null, even if POZYCJE and TABELKA_VAT carry
        /// values.
        /// </summary>
        [XmlElement(ElementName = "KWOTY", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public KWOTY KWOTY { get; set; }
        [XmlElement(ElementName = "MAGAZYN_ZRODLOWY", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string MAGAZYN_ZRODLOWY { get; set; }
        [XmlElement(ElementName = "MAGAZYN_DOCELOWY", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string MAGAZYN_DOCELOWY { get; set; }
        [XmlElement(ElementName = "KAUCJE_PLATNOSCI", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string KAUCJE_PLATNOSCI { get; set; }
        [XmlElement(ElementName = "BLOKADA_PLATNOSCI", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string BLOKADA_PLATNOSCI { get; set; }
        [XmlElement(ElementName = "VAT_DLA_DOK_WAL", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string VAT_DLA_DOK_WAL { get; set; }
        [XmlElement(ElementName = "TRYB_NETTO_VAT", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string TRYB_NETTO_VAT { get; set; }
    }

    /// <summary>
    /// All TOWAR members are strings, so KOD and EAN keep leading zeros and formatting exactly as
    /// read.
    /// </summary>
    [XmlRoot(ElementName = "TOWAR", Namespace = "http://www.cdn.com.pl/optima/dokument")]
    public class TOWAR
    {
        [XmlElement(ElementName = "KOD", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string KOD { get; set; }
        [XmlElement(ElementName = "NAZWA", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string NAZWA { get; set; }
        [XmlElement(ElementName = "OPIS", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string OPIS { get; set; }
        [XmlElement(ElementName = "EAN", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string EAN { get; set; }
        [XmlElement(ElementName = "SWW", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string SWW { get; set; }
        [XmlElement(ElementName = "NUMER_KATALOGOWY", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string NUMER_KATALOGOWY { get; set; }
    }

    /// <summary>
    /// STAWKA_VAT is shared by POZYCJA and LINIA_VAT; STAWKA is numeric while FLAGA and ZRODLOWA
    /// stay strings.
    /// </summary>
    [XmlRoot(ElementName = "STAWKA_VAT", Namespace = "http://www.cdn.com.pl/optima/dokument")]
    public class STAWKA_VAT
    {
        /// <summary>
        /// A missing STAWKA element reads as 0, but an empty one does not: empty text cannot be
        /// converted to decimal, so Deserialize throws.
        /// </summary>
        [XmlElement(ElementName = "STAWKA", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public decimal STAWKA { get; set; }
        [XmlElement(ElementName = "FLAGA", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string FLAGA { get; set; }
        [XmlElement(ElementName = "ZRODLOWA", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string ZRODLOWA { get; set; }
    }

    /// <summary>
    /// CENY stores five decimal prices side by side and derives none from another, so any price
    /// left unset is written as 0 rather than omitted.
    /// </summary>
    [XmlRoot(ElementName = "CENY", Namespace = "http://www.cdn.com.pl/optima/dokument")]
    public class CENY
    {
        [XmlElement(ElementName = "POCZATKOWA_WAL_CENNIKA", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public decimal POCZATKOWA_WAL_CENNIKA { get; set; }
        [XmlElement(ElementName = "POCZATKOWA_WAL_DOKUMENTU", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public decimal POCZATKOWA_WAL_DOKUMENTU { get; set; }
        [XmlElement(ElementName = "PO_RABACIE_WAL_CENNIKA", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public decimal PO_RABACIE_WAL_CENNIKA { get; set; }
        [XmlElement(ElementName = "PO_RABACIE_PLN", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public decimal PO_RABACIE_PLN { get; set; }
        [XmlElement(ElementName = "PO_RABACIE_WAL_DOKUMENTU", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public decimal PO_RABACIE_WAL_DOKUMENTU { get; set; }
    }

    [XmlRoot(ElementName = "JM_ZLOZONA", Namespace = "http://www.cdn.com.pl/optima/dokument")]
    public class JM_ZLOZONA
    {
        [XmlElement(ElementName = "JMZ", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string JMZ { get; set; }
        [XmlElement(ElementName = "JM_PRZELICZNIK_L", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string JM_PRZELICZNIK_L { get; set; }
        [XmlElement(ElementName = "JM_PRZELICZNIK_M", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string JM_PRZELICZNIK_M { get; set; }
    }

    /// <summary>
    /// POZYCJA mixes types: RABAT and the WARTOSC_ amounts are decimals, while LP and ILOSC are
    /// strings, so an ILOSC such as "2,5" is kept untouched and must be parsed by the caller.
    /// </summary>
    [XmlRoot(ElementName = "POZYCJA", Namespace = "http://www.cdn.com.pl/optima/dokument")]
    public class POZYCJA
    {
        [XmlElement(ElementName = "LP", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string LP { get; set; }
        [XmlElement(ElementName = "TOWAR", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public TOWAR TOWAR { get; set; }
        [XmlElement(ElementName = "STAWKA_VAT", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public STAWKA_VAT STAWKA_VAT { get; set; }
        [XmlElement(ElementName = "CENY", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public CENY CENY { get; set; }
        [XmlElement(ElementName = "WALUTA", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public WALUTA WALUTA { get; set; }
        /// <summary>
        /// RABAT here is a decimal, unlike the string RABAT in NAGLOWEK, so the same element name
        /// accepts different content depending on its parent.
        /// </summary>
        [XmlElement(ElementName = "RABAT", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public decimal RABAT { get; set; }
        [XmlElement(ElementName = "WARTOSC_NETTO", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public decimal WARTOSC_NETTO { get; set; }
        [XmlElement(ElementName = "WARTOSC_BRUTTO", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public decimal WARTOSC_BRUTTO { get; set; }
        [XmlElement(ElementName = "WARTOSC_NETTO_WAL", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public decimal WARTOSC_NETTO_WAL { get; set; }
        [XmlElement(ElementName = "WARTOSC_BRUTTO_WAL", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public decimal WARTOSC_BRUTTO_WAL { get; set; }
        [XmlElement(ElementName = "ILOSC", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string ILOSC { get; set; }
        [XmlElement(ElementName = "JM", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string JM { get; set; }
        [XmlElement(ElementName = "JM_CALKOWITE", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string JM_CALKOWITE { get; set; }
        /// <summary>
        /// Null when the line has no JM_ZLOZONA element; its JMZ and the two JM_PRZELICZNIK values
        /// are strings.
        /// </summary>
        [XmlElement(ElementName = "JM_ZLOZONA", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public JM_ZLOZONA JM_ZLOZONA { get; set; }
    }

    [XmlRoot(ElementName = "POZYCJE", Namespace = "http://www.cdn.com.pl/optima/dokument")]
    public class POZYCJE
    {
        /// <summary>
        /// Because the list uses XmlElement rather than XmlArray, each POZYCJA sits directly under
        /// POZYCJE with no extra wrapper, and element order in the XML becomes list order.
        /// </summary>
        [XmlElement(ElementName = "POZYCJA", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public List<POZYCJA> POZYCJA { get; set; }
    }

    [XmlRoot(ElementName = "PLATNOSCI", Namespace = "http://www.cdn.com.pl/optima/dokument")]
    public class PLATNOSCI
    {
        /// <summary>
        /// Same flat layout as POZYCJE: every PLATNOSC child becomes one list entry, in document
        /// order.
        /// </summary>
        [XmlElement(ElementName = "PLATNOSC", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public List<PLATNOSC> PLATNOSC { get; set; }
    }

    /// <summary>
    /// LINIA_VAT stores its totals as read and checks nothing: with NETTO 100.00 and VAT 23.00, a
    /// BRUTTO of 122.00 is accepted unchanged.
    /// </summary>
    [XmlRoot(ElementName = "LINIA_VAT", Namespace = "http://www.cdn.com.pl/optima/dokument")]
    public class LINIA_VAT
    {
        [XmlElement(ElementName = "STAWKA_VAT", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public STAWKA_VAT STAWKA_VAT { get; set; }
        [XmlElement(ElementName = "NETTO", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public decimal NETTO { get; set; }
        [XmlElement(ElementName = "VAT", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public decimal VAT { get; set; }
        [XmlElement(ElementName = "BRUTTO", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public decimal BRUTTO { get; set; }
        [XmlElement(ElementName = "NETTO_WAL", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public decimal NETTO_WAL { get; set; }
        [XmlElement(ElementName = "VAT_WAL", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public decimal VAT_WAL { get; set; }
        [XmlElement(ElementName = "BRUTTO_WAL", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public decimal BRUTTO_WAL { get; set; }
    }

    /// <summary>
    /// This VAT table holds one LINIA_VAT for each VAT rate of the document.
    /// </summary>
    [XmlRoot(ElementName = "TABELKA_VAT", Namespace = "http://www.cdn.com.pl/optima/dokument")]
    public class TABELKA_VAT
    {
        /// <summary>
        /// Flat list of LINIA_VAT elements directly under TABELKA_VAT, one entry per element in
        /// document order.
        /// </summary>
        [XmlElement(ElementName = "LINIA_VAT", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public List<LINIA_VAT> LINIA_VAT { get; set; }
    }

    /// <summary>
    /// As an item of ATRYBUTY the element name comes from the XmlArrayItem on DOKUMENT, so the
    /// XmlRoot name here only applies when an ATRYBUT is serialized on its own.
    /// </summary>
    [XmlRoot(ElementName = "DOKUMENT", Namespace = "http://www.cdn.com.pl/optima/dokument")]
    public class ATRYBUT
    {
        /// <summary>
        /// Codes are not required to be unique: two ATRYBUT entries with the same KOD stay as two
        /// list entries, in document order.
        /// </summary>
        [XmlElement(ElementName = "KOD", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string KOD { get; set; }
        [XmlElement(ElementName = "WARTOSC", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string WARTOSC { get; set; }
    }

    [XmlRoot(ElementName = "DOKUMENT", Namespace = "http://www.cdn.com.pl/optima/dokument")]
    public class DOKUMENT
    {
        [XmlElement(ElementName = "NAGLOWEK", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public NAGLOWEK NAGLOWEK { get; set; }
        [XmlElement(ElementName = "POZYCJE", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public POZYCJE POZYCJE { get; set; }
        /// <summary>
        /// KAUCJE and PLATNOSCI_KAUCJE map to strings and therefore carry only the element's text,
        /// not a typed structure.
        /// </summary>
        [XmlElement(ElementName = "KAUCJE", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string KAUCJE { get; set; }
        [XmlElement(ElementName = "PLATNOSCI", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public PLATNOSCI PLATNOSCI { get; set; }
        [XmlElement(ElementName = "PLATNOSCI_KAUCJE", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public string PLATNOSCI_KAUCJE { get; set; }
        [XmlElement(ElementName = "TABELKA_VAT", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public TABELKA_VAT TABELKA_VAT { get; set; }
        /// <summary>
        /// The ATRYBUTY wrapper under DOKUMENT holds the ATRYBUT items, each with KOD and WARTOSC
        /// as its children.
        /// </summary>
        [XmlArray(ElementName = "ATRYBUTY", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        [XmlArrayItem(ElementName = "ATRYBUT", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public List<ATRYBUT> ATRYBUTY { get; set; }
    }

    /// <summary>
    /// Root type to pass to XmlSerializer: the document element must be ROOT in the shared
    /// namespace, and exactly one DOKUMENT property receives the content.
    /// </summary>
    [XmlRoot(ElementName = "ROOT", Namespace = "http://www.cdn.com.pl/optima/dokument")]
    public class ComarchOptima
    {
        [XmlElement(ElementName = "DOKUMENT", Namespace = "http://www.cdn.com.pl/optima/dokument")]
        public DOKUMENT DOKUMENT { get; set; }
        /// <summary>
        /// Elements are matched by the Namespace arguments on each attribute, not by the value held
        /// in this property.
        /// </summary>
        [XmlAttribute(AttributeName = "xmlns")]
        public string Xmlns { get; set; }
    }
}
