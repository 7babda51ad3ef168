/*
 * PoleSchematu describes one target field of an import schema: the EPoleSchematu value to fill,
 * the name shown to the user, and the ERodzajPola object it belongs to (Klient, Dokument, Pozycja
 * or Towar). The static readonly fields form a fixed catalogue of these descriptors, built once
 * through the private constructor. Wszystkie gathers them into a freshly built list, sorted by
 * display name, with the Pomin entry always placed first. ZnajdzOdpowiednikZEksporteraDokumentow
 * translates a column header from the document exporter into the matching EPoleSchematu value. The
 * catalogue instances are shared by every caller and their properties have public setters, so
 * changing one instance changes it everywhere it is listed.
 */
namespace zensatia
{
    using System.Linq;
    using System.Collections.Generic;

    // to jest ustalone: 
    // nazwy zaczynające się od: Dokument - dotyczą tylko głowki dokumentu
    // nazwy zaczynające się od: Klient - dotyczą tylko głowki dokumentu, nie dotyczą kontrahenta na wydaniu zewnetrznym
    // nazwy zaczynające się od: Pozycja - dotyczą tylko pozycji dokumentu
    // nazwy zaczynające się od: Towar - dotyczą tylko pozycji dokumentu

    /// <summary>
    /// Reprezentuje pole schematow importu
    /// </summary>
    public sealed class PoleSchematu
    {
        /// <summary>
        /// Nazwa pokazywana w UI
        /// </summary>
        public string Nazwa { get; set; }
        /// <summary>
        /// Rzeczywiste pole dokumentu
        /// </summary>
        public EPoleSchematu Pole { get; set; }
        /// <summary>
        /// Na jakim obiekcie jest atrybut
        /// </summary>
        public ERodzajPola RodzajPola { get; set; }

        /// <summary>
        /// Inicjuje nowa instancje <see cref="PoleSchematu"/>
        /// </summary>
        public PoleSchematu()
        {
        }

        /// <summary>
        /// Inicjuje nowa instancje <see cref="PoleSchematu"/>
        /// </summary>
        private PoleSchematu(EPoleSchematu pole, string nazwa, ERodzajPola rodzajPola)
        {
            // Only the static catalogue fields below call this private constructor. The public
            // parameterless one leaves Nazwa null and both enums at their default values.
            this.Pole = pole;
            this.Nazwa = nazwa;
            this.RodzajPola = rodzajPola;
        }

        /// <summary>
        /// Zwaraca <see cref="Nazwa"/>
        /// </summary>
        public override string ToString()
        {
            // Any code that formats a descriptor as text shows its display name. For an instance
            // made with the parameterless constructor, this returns null unless Nazwa has been
            // set.
            return this.Nazwa;
        }

        /// <summary>
        /// Zwraca liste wszystkich dostepnych pol
        /// </summary>
        public static List<PoleSchematu> Wszystkie(bool pokazPwDok = false)
        {
            // Each call builds a new list, so a caller may reorder or trim it without affecting
            // other callers. The elements, however, are the shared static instances, not copies.
            // The order of the Add calls below does not matter, because the list is sorted by
            // Nazwa before it is returned.
            var ret = new List<PoleSchematu>();
            // Client fields come from the document header. Each display name starts with
            // "Klient-", so after sorting they appear together.
            ret.Add(Klient_Typ);
            ret.Add(Klient_Symbol);
            ret.Add(Klient_Nazwa);
            ret.Add(Klient_NazwaPelna);
            ret.Add(Klient_NIP);
            ret.Add(Klient_Email);
            ret.Add(Klient_Telefon);
            ret.Add(Klient_Ulica);
            ret.Add(Klient_Ulica2);
            ret.Add(Klient_Kod);
            ret.Add(Klient_Miasto);
            ret.Add(Klient_Panstwo);
            ret.Add(Klient_Dostawa_Nazwa);
            ret.Add(Klient_Dostawa_Ulica);
            ret.Add(Klient_Dostawa_Ulica2);
            ret.Add(Klient_Dostawa_Miasto);
            ret.Add(Klient_Dostawa_Kod);
            ret.Add(Klient_Dostawa_Panstwo);
            ret.Add(Klient_Dostawa_Telefon);
            ret.Add(Klient_NumerRachunku);
            ret.Add(Klient_NazwaBanku);
            // Document header fields. Their "Dokument-" prefix keeps them together after sorting,
            // and the transport fields group further under "Dokument-Transport-".
            ret.Add(Dokument_Numer);
            ret.Add(Dokument_NumerZewnetrzny);
            ret.Add(Dokument_Podtytul);
            ret.Add(Dokument_DataUtworzenia);
            ret.Add(Dokument_DataOtrzymania);
            ret.Add(Dokument_DataDostawy);
            ret.Add(Dokument_TerminRealizacji);
            ret.Add(Dokument_DataPlatnosci);
            ret.Add(Dokument_Uwagi);
            ret.Add(Dokument_Uwagi2);
            ret.Add(Dokument_FormaPlatnosci);
            ret.Add(Dokument_Waluta);
            ret.Add(Dokument_WalutaKurs);
            ret.Add(Dokument_WartoscNetto);
            ret.Add(Dokument_WartoscBrutto);
            ret.Add(Dokument_Magazyn);
            ret.Add(Dokument_MagazynDo);
            ret.Add(Dokument_Kategoria);
            ret.Add(Dokument_Typ);
            ret.Add(Dokument_UslugaTransportowa);
            ret.Add(Dokument_UslugaTransportowaCenaNetto);
            ret.Add(Dokument_UslugaTransportowaCenaBrutto);
            ret.Add(Dokument_UslugaTransportowaStawkaVat);
            ret.Add(Dokument_Rabat);
            ret.Add(Dokument_MPP);
            ret.Add(Dokument_MetodaKasowa);
            ret.Add(Dokument_RodzajTransVAT);
            ret.Add(Dokument_KodRodzajuTrans);
            ret.Add(Dokument_PanstwoRozpoczeciaWysylki);
            ret.Add(Dokument_PanstwoKonsumenta);
            ret.Add(Dokument_InformacjeDodatkowe);
            // With the default false, the five document PW fields are left out. The eight Towar PW
            // fields are added unconditionally. Counting the Adds, the result has 88 entries with
            // Pomin, or 93 when pokazPwDok is true.
            if (pokazPwDok)
            {
                ret.Add(Dokument_PW1);
                ret.Add(Dokument_PW2);
                ret.Add(Dokument_PW3);
                ret.Add(Dokument_PW4);
                ret.Add(Dokument_PW5);
            }
            // Line item fields. Price and value each come in four variants: net or gross, before
            // or after discount.
            ret.Add(Pozycja_CenaNettoPrzedRabatem);
            ret.Add(Pozycja_CenaNettoPoRabacie);
            ret.Add(Pozycja_CenaBruttoPrzedRabatem);
            ret.Add(Pozycja_CenaBruttoPoRabacie);
            ret.Add(Pozycja_Ilosc);
            ret.Add(Pozycja_JM);
            ret.Add(Pozycja_Opis);
            ret.Add(Pozycja_KodDostawy);
            ret.Add(Pozycja_StawkaVAT);
            ret.Add(Pozycja_WartoscNettoPrzedRabatem);
            ret.Add(Pozycja_WartoscNettoPoRabacie);
            ret.Add(Pozycja_WartoscBruttoPrzedRabatem);
            ret.Add(Pozycja_WartoscBruttoPoRabacie);

            // Product card fields, including Towar_JM, which sits alongside Pozycja_JM added
            // above.
            ret.Add(Towar_Rodzaj);
            ret.Add(Towar_Symbol);
            ret.Add(Towar_SymbolDostawcy);
            ret.Add(Towar_Nazwa);
            ret.Add(Towar_CenaKartotekowa);
            ret.Add(Towar_CenaNetto);
            ret.Add(Towar_CenaBrutto);
            ret.Add(Towar_JM);
            ret.Add(Towar_KodKreskowy);
            ret.Add(Towar_VAT);
            ret.Add(Towar_PKWiU);
            ret.Add(Towar_Opis);
            ret.Add(Towar_Uwagi);
            ret.Add(Towar_PW1);
            ret.Add(Towar_PW2);
            ret.Add(Towar_PW3);
            ret.Add(Towar_PW4);
            ret.Add(Towar_PW5);
            ret.Add(Towar_PW6);
            ret.Add(Towar_PW7);
            ret.Add(Towar_PW8);
            ret.Add(Towar_PoleIdentyfikacyjne);
            // OrderBy uses the default string comparer, which is culture-sensitive, so the sort
            // order of Polish letters depends on the current culture. The display names are
            // unique, so no two entries tie. For example, "Dokument-Data Dostawy" sorts before
            // "Dokument-Data Otrzymania", and "Dokument-Waluta" before "Dokument-Waluta Kurs".
            ret = ret.OrderBy(x => x.Nazwa).ToList();
            // Pomin is inserted after sorting so that it is always at index 0. If it were sorted
            // with the rest, the position of its "---" name would depend on how the culture
            // compares punctuation with letters.
            ret.Insert(0, PoleSchematu.Pomin);
            return ret;
        }

        /// <summary>
        /// Maps an exporter column header to a schema field by exact, case-sensitive string
        /// equality. Every literal is distinct, so the order of the checks does not change the
        /// result. The exporter's headers differ from Nazwa ("Kupujący-Miejscowość" here versus
        /// "Klient-Miejscowość" in the catalogue), so matching by display name would fail. Only a
        /// subset of EPoleSchematu values can be returned.
        /// </summary>
        public static EPoleSchematu? ZnajdzOdpowiednikZEksporteraDokumentow(string nazwa)
        {
            // Header-level columns go to Dokument fields. "Data wystawienia" maps to
            // DataUtworzenia and "Data magazynowa" to DataDostawy, so the header wording and the
            // enum name differ.
            if (nazwa == "Typ") return EPoleSchematu.Dokument_Typ;
            if (nazwa == "Data wystawienia") return EPoleSchematu.Dokument_DataUtworzenia;
            if (nazwa == "Data magazynowa") return EPoleSchematu.Dokument_DataDostawy;
            if (nazwa == "Numer") return EPoleSchematu.Dokument_Numer;
            if (nazwa == "Numer zewnętrzny") return EPoleSchematu.Dokument_NumerZewnetrzny;
            if (nazwa == "Waluta") return EPoleSchematu.Dokument_Waluta;
            if (nazwa == "Płatność") return EPoleSchematu.Dokument_FormaPlatnosci;
            if (nazwa == "Termin płatności") return EPoleSchematu.Dokument_DataPlatnosci;
            if (nazwa == "Uwagi") return EPoleSchematu.Dokument_Uwagi;
            // Headers with the "Kupujący-" prefix map to the client's own Klient fields. Symbol,
            // name, NIP, address, email and phone are covered, but Klient_Typ, NazwaPelna and the
            // bank fields have no header here.
            if (nazwa == "Kupujący-Symbol") return EPoleSchematu.Klient_Symbol;
            if (nazwa == "Kupujący-Nazwa") return EPoleSchematu.Klient_Nazwa;
            if (nazwa == "Kupujący-NIP") return EPoleSchematu.Klient_NIP;
            if (nazwa == "Kupujący-Ulica") return EPoleSchematu.Klient_Ulica;
            if (nazwa == "Kupujący-Ulica 2") return EPoleSchematu.Klient_Ulica2;
            if (nazwa == "Kupujący-Kod pocztowy") return EPoleSchematu.Klient_Kod;
            if (nazwa == "Kupujący-Miejscowość") return EPoleSchematu.Klient_Miasto;
            if (nazwa == "Kupujący-Państwo") return EPoleSchematu.Klient_Panstwo;
            if (nazwa == "Kupujący-Email") return EPoleSchematu.Klient_Email;
            if (nazwa == "Kupujący-Telefon") return EPoleSchematu.Klient_Telefon;
            // Headers with the "Dostawa-" prefix map to the Klient_Dostawa fields. For example,
            // "Dostawa-Kod pocztowy" yields Klient_Dostawa_Kod, not Klient_Kod.
            if (nazwa == "Dostawa-Nazwa") return EPoleSchematu.Klient_Dostawa_Nazwa;
            if (nazwa == "Dostawa-Ulica") return EPoleSchematu.Klient_Dostawa_Ulica;
            if (nazwa == "Dostawa-Ulica 2") return EPoleSchematu.Klient_Dostawa_Ulica2;
            if (nazwa == "Dostawa-Kod pocztowy") return EPoleSchematu.Klient_Dostawa_Kod;
            if (nazwa == "Dostawa-Miejscowość") return EPoleSchematu.Klient_Dostawa_Miasto;
            if (nazwa == "Dostawa-Państwo") return EPoleSchematu.Klient_Dostawa_Panstwo;
            if (nazwa == "Dostawa-Telefon") return EPoleSchematu.Klient_Dostawa_Telefon;
            if (nazwa == "Wartość netto") return EPoleSchematu.Dokument_WartoscNetto;
            if (nazwa == "Wartość brutto") return EPoleSchematu.Dokument_WartoscBrutto;
            // Unprefixed item headers such as "Symbol" and "Nazwa" resolve to Towar fields. They
            // are distinct strings from "Kupujący-Symbol" and "Kupujący-Nazwa", so the two never
            // collide.
            if (nazwa == "Rodzaj kartoteki") return EPoleSchematu.Towar_Rodzaj;
            if (nazwa == "Symbol") return EPoleSchematu.Towar_Symbol;
            if (nazwa == "Kod kreskowy") return EPoleSchematu.Towar_KodKreskowy;
            if (nazwa == "Symbol u dostawcy") return EPoleSchematu.Towar_SymbolDostawcy;
            if (nazwa == "Nazwa") return EPoleSchematu.Towar_Nazwa;
            if (nazwa == "Opis kartoteki") return EPoleSchematu.Towar_Opis;
            if (nazwa == "Opis pozycji") return EPoleSchematu.Pozycja_Opis;
            if (nazwa == "Ilość") return EPoleSchematu.Pozycja_Ilosc;
            // "Jm" resolves to the product card's unit, Towar_JM, not the line item's unit,
            // Pozycja_JM.
            if (nazwa == "Jm") return EPoleSchematu.Towar_JM;
            if (nazwa == "Stawka VAT") return EPoleSchematu.Pozycja_StawkaVAT;
            // Price and value headers always map to the after-discount variants. The four
            // before-discount Pozycja fields are never returned from this lookup.
            if (nazwa == "Cena netto") return EPoleSchematu.Pozycja_CenaNettoPoRabacie;
            if (nazwa == "Cena brutto") return EPoleSchematu.Pozycja_CenaBruttoPoRabacie;
            if (nazwa == "Wartość pozycji netto") return EPoleSchematu.Pozycja_WartoscNettoPoRabacie;
            if (nazwa == "Wartość pozycji brutto") return EPoleSchematu.Pozycja_WartoscBruttoPoRabacie;
            // Any other header returns null, and the caller must handle it. This includes a
            // different letter case, surrounding spaces and a null argument, because the string
            // equality comparisons above are all false for null.
            return null;
        }

        /// <summary>
        /// Jeżeli nie wskazano docelowego adresu to ta opcja pozwala go pominąć (np. mozna wpisac w innym miejscu wartosc stala i nie wypelniac tu nic)
        /// </summary>
        public static readonly PoleSchematu Pomin = new PoleSchematu(EPoleSchematu.Pomin, "---", ERodzajPola.Dokument);

        /// <summary>
        /// Client catalogue entries, all tagged ERodzajPola.Klient. Their display names are what
        /// the user sees and what Wszystkie sorts by.
        /// </summary>
        public static readonly PoleSchematu Klient_Typ = new PoleSchematu(EPoleSchematu.Klient_Typ, "Klient-Typ", ERodzajPola.Klient);
        public static readonly PoleSchematu Klient_Symbol = new PoleSchematu(EPoleSchematu.Klient_Symbol, "Klient-Symbol", ERodzajPola.Klient);
        public static readonly PoleSchematu Klient_Nazwa = new PoleSchematu(EPoleSchematu.Klient_Nazwa, "Klient-Nazwa", ERodzajPola.Klient);
        public static readonly PoleSchematu Klient_NazwaPelna = new PoleSchematu(EPoleSchematu.Klient_NazwaPelna, "Klient-Nazwa Pełna", ERodzajPola.Klient);
        public static readonly PoleSchematu Klient_NIP = new PoleSchematu(EPoleSchematu.Klient_NIP, "Klient-NIP", ERodzajPola.Klient);
        public static readonly PoleSchematu Klient_Email = new PoleSchematu(EPoleSchematu.Klient_Email, "Klient-Email", ERodzajPola.Klient);
        public static readonly PoleSchematu Klient_Telefon = new PoleSchematu(EPoleSchematu.Klient_Telefon, "Klient-Telefon", ERodzajPola.Klient);
        public static readonly PoleSchematu Klient_Ulica = new PoleSchematu(EPoleSchematu.Klient_Ulica, "Klient-Ulica", ERodzajPola.Klient);
        public static readonly PoleSchematu Klient_Ulica2 = new PoleSchematu(EPoleSchematu.Klient_Ulica2, "Klient-Ulica 2", ERodzajPola.Klient);
        public static readonly PoleSchematu Klient_Kod = new PoleSchematu(EPoleSchematu.Klient_Kod, "Klient-Kod pocztowy", ERodzajPola.Klient);
        public static readonly PoleSchematu Klient_Miasto = new PoleSchematu(EPoleSchematu.Klient_Miasto, "Klient-Miejscowość", ERodzajPola.Klient);
        /// <summary>
        /// The display name here is "Klient-Kraj", while the delivery counterpart below uses
        /// "Państwo". Code that matches on Nazwa must use this exact text.
        /// </summary>
        public static readonly PoleSchematu Klient_Panstwo = new PoleSchematu(EPoleSchematu.Klient_Panstwo, "Klient-Kraj", ERodzajPola.Klient);
        public static readonly PoleSchematu Klient_Dostawa_Nazwa = new PoleSchematu(EPoleSchematu.Klient_Dostawa_Nazwa, "Klient-Dostawa-Nazwa", ERodzajPola.Klient);
        public static readonly PoleSchematu Klient_Dostawa_Ulica = new PoleSchematu(EPoleSchematu.Klient_Dostawa_Ulica, "Klient-Dostawa-Ulica", ERodzajPola.Klient);
        public static readonly PoleSchematu Klient_Dostawa_Ulica2 = new PoleSchematu(EPoleSchematu.Klient_Dostawa_Ulica2, "Klient-Dostawa-Ulica 2", ERodzajPola.Klient);
        public static readonly PoleSchematu Klient_Dostawa_Miasto = new PoleSchematu(EPoleSchematu.Klient_Dostawa_Miasto, "Klient-Dostawa-Miejscowość", ERodzajPola.Klient);
        public static readonly PoleSchematu Klient_Dostawa_Kod = new PoleSchematu(EPoleSchematu.Klient_Dostawa_Kod, "Klient-Dostawa-Kod pocztowy", ERodzajPola.Klient);
        public static readonly PoleSchematu Klient_Dostawa_Panstwo = new PoleSchematu(EPoleSchematu.Klient_Dostawa_Panstwo, "Klient-Dostawa-Państwo", ERodzajPola.Klient);
        public static readonly PoleSchematu Klient_Dostawa_Telefon = new PoleSchematu(EPoleSchematu.Klient_Dostawa_Telefon, "Klient-Dostawa-Telefon", ERodzajPola.Klient);
        public static readonly PoleSchematu Klient_Platnik = new PoleSchematu(EPoleSchematu.Klient_Dostawa_Telefon, "Klient-Płatnik", ERodzajPola.Klient);
        public static readonly PoleSchematu Klient_NumerRachunku = new PoleSchematu(EPoleSchematu.Klient_NumerRachunku, "Klient-Numer Rachunku", ERodzajPola.Klient);
        public static readonly PoleSchematu Klient_NazwaBanku = new PoleSchematu(EPoleSchematu.Klinet_NazwaBanku, "Klient-Nazwa Banku", ERodzajPola.Klient);

        /// <summary>
        /// Document header entries, all tagged ERodzajPola.Dokument. Wszystkie lists them together
        /// with the client entries.
        /// </summary>
        public static readonly PoleSchematu Dokument_Numer = new PoleSchematu(EPoleSchematu.Dokument_Numer, "Dokument-Numer", ERodzajPola.Dokument);
        public static readonly PoleSchematu Dokument_NumerZewnetrzny = new PoleSchematu(EPoleSchematu.Dokument_NumerZewnetrzny, "Dokument-Numer zewnętrzny", ERodzajPola.Dokument);
        public static readonly PoleSchematu Dokument_Podtytul = new PoleSchematu(EPoleSchematu.Dokument_Podtytul, "Dokument-Podtytuł", ERodzajPola.Dokument);
        public static readonly PoleSchematu Dokument_DataUtworzenia = new PoleSchematu(EPoleSchematu.Dokument_DataUtworzenia, "Dokument-Data Utworzenia", ERodzajPola.Dokument);
        public static readonly PoleSchematu Dokument_DataOtrzymania = new PoleSchematu(EPoleSchematu.Dokument_DataOtrzymania, "Dokument-Data Otrzymania", ERodzajPola.Dokument);
        public static readonly PoleSchematu Dokument_DataDostawy = new PoleSchematu(EPoleSchematu.Dokument_DataDostawy, "Dokument-Data Dostawy", ERodzajPola.Dokument);
        public static readonly PoleSchematu Dokument_TerminRealizacji = new PoleSchematu(EPoleSchematu.Dokument_TerminRealizacji, "Dokument-Termin realizacji", ERodzajPola.Dokument);
        public static readonly PoleSchematu Dokument_DataPlatnosci = new PoleSchematu(EPoleSchematu.Dokument_DataPlatnosci, "Dokument-Data Płatności", ERodzajPola.Dokument);
        public static readonly PoleSchematu Dokument_Uwagi = new PoleSchematu(EPoleSchematu.Dokument_Uwagi, "Dokument-Uwagi", ERodzajPola.Dokument);
        public static readonly PoleSchematu Dokument_Uwagi2 = new PoleSchematu(EPoleSchematu.Dokument_Uwagi2, "Dokument-Uwagi 2", ERodzajPola.Dokument);
        public static readonly PoleSchematu Dokument_FormaPlatnosci = new PoleSchematu(EPoleSchematu.Dokument_FormaPlatnosci, "Dokument-Forma Płatności", ERodzajPola.Dokument);
        public static readonly PoleSchematu Dokument_Waluta = new PoleSchematu(EPoleSchematu.Dokument_Waluta, "Dokument-Waluta", ERodzajPola.Dokument);
        public static readonly PoleSchematu Dokument_WalutaKurs = new PoleSchematu(EPoleSchematu.Dokument_WalutaKurs, "Dokument-Waluta Kurs", ERodzajPola.Dokument);
        public static readonly PoleSchematu Dokument_WartoscNetto = new PoleSchematu(EPoleSchematu.Dokument_WartoscNetto, "Dokument-Wartość netto", ERodzajPola.Dokument);
        public static readonly PoleSchematu Dokument_WartoscBrutto = new PoleSchematu(EPoleSchematu.Dokument_WartoscBrutto, "Dokument-Wartość brutto", ERodzajPola.Dokument);
        public static readonly PoleSchematu Dokument_Magazyn = new PoleSchematu(EPoleSchematu.Dokument_Magazyn, "Dokument-Magazyn", ERodzajPola.Dokument);
        /// <summary>
        /// The display name tells the user this target warehouse applies to MM documents.
        /// </summary>
        public static readonly PoleSchematu Dokument_MagazynDo = new PoleSchematu(EPoleSchematu.Dokument_MagazynDo, "Dokument-Magazyn do (dla MM)", ERodzajPola.Dokument);
        public static readonly PoleSchematu Dokument_Kategoria = new PoleSchematu(EPoleSchematu.Dokument_Kategoria, "Dokument-Kategoria", ERodzajPola.Dokument);
        public static readonly PoleSchematu Dokument_Typ = new PoleSchematu(EPoleSchematu.Dokument_Typ, "Dokument-Typ", ERodzajPola.Dokument);
        /// <summary>
        /// The transport symbol, its net and gross price and its VAT rate share the
        /// "Dokument-Transport-" prefix, so they sort next to each other.
        /// </summary>
        public static readonly PoleSchematu Dokument_UslugaTransportowa = new PoleSchematu(EPoleSchematu.Dokument_UslugaTransportowa, "Dokument-Transport-Symbol", ERodzajPola.Dokument);
        public static readonly PoleSchematu Dokument_UslugaTransportowaCenaNetto = new PoleSchematu(EPoleSchematu.Dokument_UslugaTransportowaCenaNetto, "Dokument-Transport-Cena netto", ERodzajPola.Dokument);
        public static readonly PoleSchematu Dokument_UslugaTransportowaCenaBrutto = new PoleSchematu(EPoleSchematu.Dokument_UslugaTransportowaCenaBrutto, "Dokument-Transport-Cena brutto", ERodzajPola.Dokument);
        public static readonly PoleSchematu Dokument_UslugaTransportowaStawkaVat = new PoleSchematu(EPoleSchematu.Dokument_UslugaTransportowaStawkaVat, "Dokument-Transport-Stawka VAT", ERodzajPola.Dokument);
        public static readonly PoleSchematu Dokument_Rabat = new PoleSchematu(EPoleSchematu.Dokument_Rabat, "Dokument-Rabat", ERodzajPola.Dokument);
        /// <summary>
        /// The display name reads "Podzielona Płatność", so the list shows it under P even though
        /// the field is named MPP.
        /// </summary>
        public static readonly PoleSchematu Dokument_MPP = new PoleSchematu(EPoleSchematu.Dokument_MPP, "Dokument-Podzielona Płatność", ERodzajPola.Dokument);
        public static readonly PoleSchematu Dokument_MetodaKasowa = new PoleSchematu(EPoleSchematu.Dokument_MetodaKasowa, "Dokument-Metoda kasowa", ERodzajPola.Dokument);
        public static readonly PoleSchematu Dokument_RodzajTransVAT = new PoleSchematu(EPoleSchematu.Dokument_RodzajTransVAT, "Dokument-Rodzaj Transakcji VAT", ERodzajPola.Dokument);
        public static readonly PoleSchematu Dokument_KodRodzajuTrans = new PoleSchematu(EPoleSchematu.Dokument_KodRodzajuTrans, "Dokument-Kod rodzaju Transakcji VAT", ERodzajPola.Dokument);
        public static readonly PoleSchematu Dokument_PanstwoRozpoczeciaWysylki = new PoleSchematu(EPoleSchematu.Dokument_PanstwoRozpoczeciaWysylki, "Dokument-Państwo rozpoczęcia wysyłki", ERodzajPola.Dokument);
        public static readonly PoleSchematu Dokument_PanstwoKonsumenta = new PoleSchematu(EPoleSchematu.Dokument_PanstwoKonsumenta, "Dokument-Państwo konsumenta", ERodzajPola.Dokument);
        public static readonly PoleSchematu Dokument_InformacjeDodatkowe = new PoleSchematu(EPoleSchematu.Dokument_InformacjeDodatkowe, "Dokument-Informacje dodatkowe", ERodzajPola.Dokument);
        /// <summary>
        /// These five document PW entries appear in Wszystkie only when it is called with
        /// pokazPwDok set to true.
        /// </summary>
        public static readonly PoleSchematu Dokument_PW1 = new PoleSchematu(EPoleSchematu.Dokument_PW1, "Dokument-PW1", ERodzajPola.Dokument);
        public static readonly PoleSchematu Dokument_PW2 = new PoleSchematu(EPoleSchematu.Dokument_PW2, "Dokument-PW2", ERodzajPola.Dokument);
        public static readonly PoleSchematu Dokument_PW3 = new PoleSchematu(EPoleSchematu.Dokument_PW3, "Dokument-PW3", ERodzajPola.Dokument);
        public static readonly PoleSchematu Dokument_PW4 = new PoleSchematu(EPoleSchematu.Dokument_PW4, "Dokument-PW4", ERodzajPola.Dokument);
        public static readonly PoleSchematu Dokument_PW5 = new PoleSchematu(EPoleSchematu.Dokument_PW5, "Dokument-PW5", ERodzajPola.Dokument);

        /// <summary>
        /// Line item entries, tagged ERodzajPola.Pozycja. Before- and after-discount variants are
        /// separate targets, so a schema can fill either one independently.
        /// </summary>
        public static readonly PoleSchematu Pozycja_CenaNettoPrzedRabatem = new PoleSchematu(EPoleSchematu.Pozycja_CenaNettoPrzedRabatem, "Pozycja-Cena netto przed rabatem", ERodzajPola.Pozycja);
        public static readonly PoleSchematu Pozycja_CenaNettoPoRabacie = new PoleSchematu(EPoleSchematu.Pozycja_CenaNettoPoRabacie, "Pozycja-Cena netto po rabacie", ERodzajPola.Pozycja);
        public static readonly PoleSchematu Pozycja_CenaBruttoPrzedRabatem = new PoleSchematu(EPoleSchematu.Pozycja_CenaBruttoPrzedRabatem, "Pozycja-Cena brutto przed rabatem", ERodzajPola.Pozycja);
        public static readonly PoleSchematu Pozycja_CenaBruttoPoRabacie = new PoleSchematu(EPoleSchematu.Pozycja_CenaBruttoPoRabacie, "Pozycja-Cena brutto po rabacie", ERodzajPola.Pozycja);
        public static readonly PoleSchematu Pozycja_Ilosc = new PoleSchematu(EPoleSchematu.Pozycja_Ilosc, "Pozycja-Ilość", ERodzajPola.Pozycja);
        /// <summary>
        /// The line item's unit, kept separate from Towar_JM below. The exporter lookup resolves
        /// "Jm" to the Towar one.
        /// </summary>
        public static readonly PoleSchematu Pozycja_JM = new PoleSchematu(EPoleSchematu.Pozycja_JM, "Pozycja-JM", ERodzajPola.Pozycja);
        public static readonly PoleSchematu Pozycja_Opis = new PoleSchematu(EPoleSchematu.Pozycja_Opis, "Pozycja-Opis", ERodzajPola.Pozycja);
        public static readonly PoleSchematu Pozycja_KodDostawy = new PoleSchematu(EPoleSchematu.Pozycja_KodDostawy, "Pozycja-Kod Dostawy", ERodzajPola.Pozycja);
        /// <summary>
        /// Points to EPoleSchematu.Pozycja_StawkaVAT, the same value the export lookup returns for
        /// "Stawka VAT".
        /// </summary>
        public static readonly PoleSchematu Pozycja_StawkaVAT = new PoleSchematu(EPoleSchematu.Pozycja_StawkaVAT, "Pozycja-Stawka VAT", ERodzajPola.Pozycja);
        /// <summary>
        /// Line item values in the same four variants as the prices. Only the after-discount net
        /// and gross values are reachable from exporter headers.
        /// </summary>
        public static readonly PoleSchematu Pozycja_WartoscNettoPrzedRabatem = new PoleSchematu(EPoleSchematu.Pozycja_WartoscNettoPrzedRabatem, "Pozycja-Wartość netto przed rabatem", ERodzajPola.Pozycja);
        public static readonly PoleSchematu Pozycja_WartoscNettoPoRabacie = new PoleSchematu(EPoleSchematu.Pozycja_WartoscNettoPoRabacie, "Pozycja-Wartość netto po rabacie", ERodzajPola.Pozycja);
        public static readonly PoleSchematu Pozycja_WartoscBruttoPrzedRabatem = new PoleSchematu(EPoleSchematu.Pozycja_WartoscBruttoPrzedRabatem, "Pozycja-Wartość brutto przed rabatem", ERodzajPola.Pozycja);
        public static readonly PoleSchematu Pozycja_WartoscBruttoPoRabacie = new PoleSchematu(EPoleSchematu.Pozycja_WartoscBruttoPoRabacie, "Pozycja-Wartość brutto po rabacie", ERodzajPola.Pozycja);

        /// <summary>
        /// Product card entries, tagged ERodzajPola.Towar.
        /// </summary>
        public static readonly PoleSchematu Towar_Rodzaj = new PoleSchematu(EPoleSchematu.Towar_Rodzaj, "Towar-Rodzaj", ERodzajPola.Towar);
        public static readonly PoleSchematu Towar_Symbol = new PoleSchematu(EPoleSchematu.Towar_Symbol, "Towar-Symbol", ERodzajPola.Towar);
        public static readonly PoleSchematu Towar_SymbolDostawcy = new PoleSchematu(EPoleSchematu.Towar_SymbolDostawcy, "Towar-Symbol u Dostawcy", ERodzajPola.Towar);
        public static readonly PoleSchematu Towar_Nazwa = new PoleSchematu(EPoleSchematu.Towar_Nazwa, "Towar-Nazwa", ERodzajPola.Towar);
        /// <summary>
        /// The display name marks the card price as net, unlike the sales prices that follow, which
        /// come in both net and gross.
        /// </summary>
        public static readonly PoleSchematu Towar_CenaKartotekowa = new PoleSchematu(EPoleSchematu.Towar_CenaKartotekowa, "Towar-Cena kartotekowa netto", ERodzajPola.Towar);
        public static readonly PoleSchematu Towar_CenaNetto = new PoleSchematu(EPoleSchematu.Towar_CenaNetto, "Towar-Cena sprzedaży netto", ERodzajPola.Towar);
        public static readonly PoleSchematu Towar_CenaBrutto = new PoleSchematu(EPoleSchematu.Towar_CenaBrutto, "Towar-Cena sprzedaży brutto", ERodzajPola.Towar);
        public static readonly PoleSchematu Towar_JM = new PoleSchematu(EPoleSchematu.Towar_JM, "Towar-JM", ERodzajPola.Towar);
        public static readonly PoleSchematu Towar_KodKreskowy = new PoleSchematu(EPoleSchematu.Towar_KodKreskowy, "Towar-Kod kreskowy", ERodzajPola.Towar);
        public static readonly PoleSchematu Towar_VAT = new PoleSchematu(EPoleSchematu.Towar_VAT, "Towar-VAT", ERodzajPola.Towar);
        public static readonly PoleSchematu Towar_PKWiU = new PoleSchematu(EPoleSchematu.Towar_PKWiU, "Towar-PKWiU", ERodzajPola.Towar);
        public static readonly PoleSchematu Towar_Opis = new PoleSchematu(EPoleSchematu.Towar_Opis, "Towar-Opis", ERodzajPola.Towar);
        public static readonly PoleSchematu Towar_Uwagi = new PoleSchematu(EPoleSchematu.Towar_Uwagi, "Towar-Uwagi", ERodzajPola.Towar);
        /// <summary>
        /// Eight product PW entries, shown as "Pole Własne 1" to "Pole Własne 8". Unlike the
        /// document PW fields, Wszystkie always includes them.
        /// </summary>
        public static readonly PoleSchematu Towar_PW1 = new PoleSchematu(EPoleSchematu.Towar_PW1, "Towar-Pole Własne 1", ERodzajPola.Towar);
        public static readonly PoleSchematu Towar_PW2 = new PoleSchematu(EPoleSchematu.Towar_PW2, "Towar-Pole Własne 2", ERodzajPola.Towar);
        public static readonly PoleSchematu Towar_PW3 = new PoleSchematu(EPoleSchematu.Towar_PW3, "Towar-Pole Własne 3", ERodzajPola.Towar);
        public static readonly PoleSchematu Towar_PW4 = new PoleSchematu(EPoleSchematu.Towar_PW4, "Towar-Pole Własne 4", ERodzajPola.Towar);
        public static readonly PoleSchematu Towar_PW5 = new PoleSchematu(EPoleSchematu.Towar_PW5, "Towar-Pole Własne 5", ERodzajPola.Towar);
        public static readonly PoleSchematu Towar_PW6 = new PoleSchematu(EPoleSchematu.Towar_PW6, "Towar-Pole Własne 6", ERodzajPola.Towar);
        public static readonly PoleSchematu Towar_PW7 = new PoleSchematu(EPoleSchematu.Towar_PW7, "Towar-Pole Własne 7", ERodzajPola.Towar);
        public static readonly PoleSchematu Towar_PW8 = new PoleSchematu(EPoleSchematu.Towar_PW8, "Towar-Pole Własne 8", ERodzajPola.Towar);
        /// <summary>
        /// Listed last in Wszystkie's Add sequence, but after sorting it lands among the other
        /// "Towar-P" names.
        /// </summary>
        public static readonly PoleSchematu Towar_PoleIdentyfikacyjne = new PoleSchematu(EPoleSchematu.Towar_PoleIdentyfikacyjne, "Towar-Pole identyfikacyjne", ERodzajPola.Towar);
    }
}
