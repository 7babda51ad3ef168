// Stand-in programu ERP (InsERT): dokumenty handlowe i magazynowe. Nagłówek zapisuje się do
// dok__Dokument, pozycje do dok_Pozycja. Numer pełny: "SYMBOL numer/rok", numer kolejny w rodzaju i roku
// daty wystawienia. Ceny pozycji liczone od netto albo od brutto (LiczonyOdCenBrutto), wartości
// zaokrąglane do groszy; stany magazynowe nie są prowadzone (lista braków zawsze pusta).
using System;
using System.Collections;
using System.Collections.Generic;

namespace InsERT
{
    public enum SubiektDokumentStatusEnum
    {
        gtaSubiektDokumentStatusBezRezerwacji = 1, gtaSubiektDokumentStatusZarezerwowany = 2,
        gtaSubiektDokumentStatusWywolany = 3, gtaSubiektDokumentStatusWycofany = 4
    }

    public enum DokVatTransakcjaVATEnum
    {
        gtaDokVatTransZakupKrajowy = 0, gtaDokVatTransImportTowarowSpozaUE = 1, gtaDokVatTransWewnatrzwspolNabycieTowarow = 2,
        gtaDokVatTransTransakcjaTrojstronnaNabycie = 3, gtaDokVatTransImportUslug = 4, gtaDokVatTransOdwrotneObciazenie = 6,
        gtaDokVatTransSprzedazPozaTerytoriumKraju = 12
    }

    /// <summary>
    /// Rodzaj dokumentu: symbol w numerze, dok_Typ i dok_Podtyp, czy cena z poziomu cen sprzedaży
    /// (inaczej cena kartotekowa) i czy zapis wymaga kontrahenta.
    /// </summary>
    class RodzajDokumentu
    {
        internal string Symbol;
        internal int Typ, Podtyp;
        internal bool Sprzedaz, ZKontrahentem;

        internal static readonly List<RodzajDokumentu> Wszystkie = new List<RodzajDokumentu>
        {
            R("FS", 2, 0, true, true), R("KFS", 6, 0, true, true), R("FZ", 1, 0, false, true), R("KFZ", 5, 0, false, true),
            R("RR", 1, 1, false, true), R("MM", 9, 0, false, false), R("PA", 21, 0, true, false), R("PAi", 21, 1, true, true),
            R("PW", 12, 0, false, false), R("PZ", 10, 0, false, false), R("PZv", 10, 1, false, false), R("RW", 13, 0, false, false),
            R("WZ", 11, 0, true, false), R("WZv", 11, 1, true, false), R("ZK", 16, 0, true, true), R("ZD", 15, 0, false, true)
        };

        static RodzajDokumentu R(string symbol, int typ, int podtyp, bool sprzedaz, bool zKontrahentem)
        {
            return new RodzajDokumentu { Symbol = symbol, Typ = typ, Podtyp = podtyp, Sprzedaz = sprzedaz, ZKontrahentem = zKontrahentem };
        }

        internal static RodzajDokumentu Wg(string symbol)
        {
            return Wszystkie.Find(r => r.Symbol == symbol);
        }
    }

    public class SuDokumentyManager
    {
        readonly Subiekt sub;

        internal SuDokumentyManager(Subiekt sub)
        {
            this.sub = sub;
        }

        public SuDokument DodajFS() { return Dodaj("FS"); }
        public SuDokument DodajKFS() { return Dodaj("KFS"); }
        public SuDokument DodajFZ() { return Dodaj("FZ"); }
        public SuDokument DodajKFZ() { return Dodaj("KFZ"); }
        public SuDokument DodajRR() { return Dodaj("RR"); }
        public SuDokument DodajMM() { return Dodaj("MM"); }
        public SuDokument DodajPA() { return Dodaj("PA"); }
        public SuDokument DodajPAi() { return Dodaj("PAi"); }
        public SuDokument DodajPW() { return Dodaj("PW"); }
        public SuDokument DodajPZ() { return Dodaj("PZ"); }
        public SuDokument DodajPZv() { return Dodaj("PZv"); }
        public SuDokument DodajRW() { return Dodaj("RW"); }
        public SuDokument DodajWZ() { return Dodaj("WZ"); }
        public SuDokument DodajWZv() { return Dodaj("WZv"); }
        public SuDokument DodajZK() { return Dodaj("ZK"); }
        public SuDokument DodajZD() { return Dodaj("ZD"); }

        public SuDokument Wczytaj(int Id)
        {
            Dictionary<string, object> w = sub.Baza.Wiersz("SELECT * FROM dok__Dokument WHERE dok_Id = ?", Id);
            if (w == null)
                throw new ArgumentException("Dokument o identyfikatorze " + Id + " nie istnieje.");
            return new SuDokument(sub, w);
        }

        internal SuDokument Dodaj(string symbol)
        {
            return new SuDokument(sub, RodzajDokumentu.Wg(symbol));
        }
    }

    public class SuDokument
    {
        readonly Baza baza;
        internal readonly RodzajDokumentu Rodzaj;
        int? id, numer, kontrahentId, odbiorcaId, adresDostawyId, kategoriaId, kartaId, kredytId, ratyId;
        DateTime dataWystawienia = DateTime.Today, dataOtrzymania = DateTime.Today, dataZakonczeniaDostawy = DateTime.Today;
        DateTime? terminRealizacji, platnoscKredytTermin;
        int magazynId, poziomCenyId = 1, transakcjaVat;
        int? magazynOdbiorczyId;
        decimal rabat, kurs = 1;
        string waluta = "PLN", numerPelny = "";
        internal bool Brutto;

        internal SuDokument(Subiekt sub, RodzajDokumentu rodzaj)
        {
            baza = sub.Baza;
            Rodzaj = rodzaj;
            magazynId = sub.MagazynId;
            Pozycje = new SuPozycje(this);
            PozycjeBrakujace = new SuBraki();
        }

        internal SuDokument(Subiekt sub, Dictionary<string, object> w)
            : this(sub, RodzajDokumentu.Wszystkie.Find(r => r.Typ == Baza.Liczba(w["dok_Typ"]) && r.Podtyp == Baza.Liczba(w["dok_Podtyp"])))
        {
            id = Baza.Liczba(w["dok_Id"]);
            numer = Baza.Liczba(w["dok_Nr"]);
            numerPelny = Baza.Tekst(w["dok_NrPelny"]);
            NumerOryginalny = Baza.Tekst(w["dok_NrPelnyOryg"]);
            magazynId = Baza.Liczba(w["dok_MagId"]) ?? magazynId;
            magazynOdbiorczyId = Baza.Liczba(w["dok_MagDocId"]);
            kontrahentId = Baza.Liczba(w["dok_PlatnikId"]);
            odbiorcaId = Baza.Liczba(w["dok_OdbiorcaId"]);
            adresDostawyId = Baza.Liczba(w["dok_AdresDostawyId"]);
            kategoriaId = Baza.Liczba(w["dok_KatId"]);
            dataWystawienia = Baza.Dzien(w["dok_DataWyst"]) ?? dataWystawienia;
            dataOtrzymania = Baza.Dzien(w["dok_DataOtrzym"]) ?? dataWystawienia;
            dataZakonczeniaDostawy = Baza.Dzien(w["dok_DataZakDostawy"]) ?? dataWystawienia;
            terminRealizacji = Baza.Dzien(w["dok_TerminRealizacji"]);
            Uwagi = Baza.Tekst(w["dok_Uwagi"]);
            Brutto = Baza.Flaga(w["dok_CenyBrutto"]);
            poziomCenyId = Baza.Liczba(w["dok_CenyPoziom"]) ?? poziomCenyId;
            rabat = Baza.Kwota(w["dok_Rabat"]);
            waluta = Baza.Tekst(w["dok_Waluta"]);
            kurs = Baza.Kwota(w["dok_WalutaKurs"]);
            StatusDokumentu = (SubiektDokumentStatusEnum)Baza.Liczba(w["dok_Status"]);
            transakcjaVat = Baza.Liczba(w["dok_TransakcjaVat"]) ?? 0;
            PlatnoscGotowkaKwota = Baza.Kwota(w["dok_KwGotowka"]);
            PlatnoscKartaKwota = Baza.Kwota(w["dok_KwKarta"]);
            PlatnoscKredytKwota = Baza.Kwota(w["dok_KwKredyt"]);
            PlatnoscPrzelewKwota = Baza.Kwota(w["dok_KwPrzelew"]);
            PlatnoscRatyKwota = Baza.Kwota(w["dok_KwRaty"]);
            kartaId = Baza.Liczba(w["dok_KartaId"]);
            kredytId = Baza.Liczba(w["dok_KredytId"]);
            ratyId = Baza.Liczba(w["dok_RatyId"]);
            platnoscKredytTermin = Baza.Dzien(w["dok_PlatTermin"]);
            foreach (Dictionary<string, object> p in baza.Wiersze("SELECT * FROM dok_Pozycja WHERE ob_DokId = ? ORDER BY ob_Lp", id))
                Pozycje.Lista.Add(new SuPozycja(this, p));
        }

        internal Baza BazaFirmy { get { return baza; } }

        public string NumerPelny { get { return numerPelny; } }

        /// <summary>
        /// Numer w rodzaju i roku; zajęty numer nie jest przyjmowany.
        /// </summary>
        public dynamic Numer
        {
            get { return Baza.DoWariantu(numer); }
            set
            {
                int n = Convert.ToInt32((object)value);
                if (n < 1 || baza.Wartosc("SELECT dok_Id FROM dok__Dokument WHERE dok_Typ = ? AND dok_Podtyp = ? AND substr(dok_DataWyst, 1, 4) = ? AND dok_Nr = ? AND dok_Id <> ?",
                    Rodzaj.Typ, Rodzaj.Podtyp, dataWystawienia.Year.ToString("0000"), n, id ?? 0) != null)
                    throw new ArgumentException("Numer " + n + " dokumentu " + Rodzaj.Symbol + " jest już zajęty.");
                numer = n;
            }
        }

        public string NumerOryginalny { get; set; }

        public string Uwagi { get; set; }

        public dynamic KontrahentId
        {
            get { return Baza.DoWariantu(kontrahentId); }
            set { kontrahentId = Istniejacy((object)value, "SELECT kh_Id FROM kh__Kontrahent WHERE kh_Id = ?", "Kontrahent"); }
        }

        /// <summary>
        /// Odbiorca; gdy nie ustawiony, jest nim kontrahent dokumentu.
        /// </summary>
        public dynamic OdbiorcaId
        {
            get { return Baza.DoWariantu(odbiorcaId ?? kontrahentId); }
            set { odbiorcaId = Istniejacy((object)value, "SELECT kh_Id FROM kh__Kontrahent WHERE kh_Id = ?", "Kontrahent"); }
        }

        public dynamic AdresDostawyId
        {
            get { return Baza.DoWariantu(adresDostawyId); }
            set { adresDostawyId = Istniejacy((object)value, "SELECT adrh_Id FROM adr_Historia WHERE adrh_Id = ?", "Adres dostawy"); }
        }

        /// <summary>
        /// Magazyn docelowy przesunięcia MM.
        /// </summary>
        public dynamic MagazynOdbiorczyId
        {
            get { return Baza.DoWariantu(magazynOdbiorczyId); }
            set { magazynOdbiorczyId = Istniejacy((object)value, "SELECT mag_Id FROM sl_Magazyn WHERE mag_Id = ?", "Magazyn"); }
        }

        public dynamic KategoriaId
        {
            get { return Baza.DoWariantu(kategoriaId); }
            set { kategoriaId = Istniejacy((object)value, "SELECT kat_Id FROM sl_Kategoria WHERE kat_Id = ?", "Kategoria"); }
        }

        public dynamic DataWystawienia
        {
            get { return dataWystawienia; }
            set { dataWystawienia = Convert.ToDateTime((object)value).Date; }
        }

        public dynamic DataOtrzymania
        {
            get { return dataOtrzymania; }
            set { dataOtrzymania = Convert.ToDateTime((object)value).Date; }
        }

        public dynamic DataZakonczeniaDostawy
        {
            get { return dataZakonczeniaDostawy; }
            set { dataZakonczeniaDostawy = Convert.ToDateTime((object)value).Date; }
        }

        public dynamic TerminRealizacji
        {
            get { return Baza.DoWariantu(terminRealizacji); }
            set { terminRealizacji = Baza.Wariant((object)value) == null ? (DateTime?)null : Convert.ToDateTime((object)value); }
        }

        /// <summary>
        /// Poziom cen sprzedaży 1..10 dla nowych pozycji; inne wartości: cena kartotekowa.
        /// </summary>
        public dynamic PoziomCenyId
        {
            get { return poziomCenyId; }
            set { poziomCenyId = Convert.ToInt32((object)value); }
        }

        public dynamic LiczonyOdCenBrutto
        {
            get { return Brutto; }
            set { UstawBrutto(Convert.ToBoolean((object)value)); }
        }

        public dynamic LiczonyOdCenNetto
        {
            get { return !Brutto; }
            set { UstawBrutto(!Convert.ToBoolean((object)value)); }
        }

        public bool AutoPrzeliczanie { get; set; } = true;

        public SuPozycje Pozycje { get; }

        public SuBraki PozycjeBrakujace { get; }

        public dynamic RabatProcent
        {
            get { return rabat; }
            set { rabat = Convert.ToDecimal((object)value); }
        }

        public string WalutaSymbol
        {
            get { return waluta; }
            set
            {
                if (baza.Wartosc("SELECT wl_Id FROM sl_Waluta WHERE wl_Symbol = ?", value) == null)
                    throw new ArgumentException("Waluta " + value + " nie istnieje.");
                waluta = value.ToUpperInvariant();
                kurs = waluta == "PLN" ? 1 : 0;
            }
        }

        /// <summary>
        /// Kurs waluty: baza nie ma tabeli kursów, więc poza PLN kursu brak.
        /// </summary>
        public void PobierzKursWalutyWgParametrow()
        {
            if (waluta != "PLN")
                throw new InvalidOperationException("Brak kursu waluty " + waluta + " na dzień " + dataWystawienia.ToShortDateString() + ".");
            kurs = 1;
        }

        public decimal PlatnoscGotowkaKwota { get; set; }
        public decimal PlatnoscKartaKwota { get; set; }
        public decimal PlatnoscKredytKwota { get; set; }
        public decimal PlatnoscPrzelewKwota { get; set; }
        public decimal PlatnoscRatyKwota { get; set; }

        public dynamic PlatnoscKartaId
        {
            get { return Baza.DoWariantu(kartaId); }
            set { kartaId = Istniejacy((object)value, "SELECT fp_Id FROM sl_FormaPlatnosci WHERE fp_Id = ?", "Forma płatności"); }
        }

        public dynamic PlatnoscKredytId
        {
            get { return Baza.DoWariantu(kredytId); }
            set { kredytId = Istniejacy((object)value, "SELECT fp_Id FROM sl_FormaPlatnosci WHERE fp_Id = ?", "Forma płatności"); }
        }

        public dynamic PlatnoscRatyId
        {
            get { return Baza.DoWariantu(ratyId); }
            set { ratyId = Istniejacy((object)value, "SELECT fp_Id FROM sl_FormaPlatnosci WHERE fp_Id = ?", "Forma płatności"); }
        }

        public dynamic PlatnoscKredytTermin
        {
            get { return Baza.DoWariantu(platnoscKredytTermin); }
            set { platnoscKredytTermin = Baza.Wariant((object)value) == null ? (DateTime?)null : Convert.ToDateTime((object)value).Date; }
        }

        /// <summary>
        /// Wartość brutto dokumentu.
        /// </summary>
        public decimal KwotaDoZaplaty { get { return WartoscBrutto; } }

        public SubiektDokumentStatusEnum StatusDokumentu { get; set; }

        /// <summary>
        /// Rodzaj transakcji VAT: wartość DokVatTransakcjaVATEnum albo sam numer.
        /// </summary>
        public dynamic TransakcjaRodzajOperacjiVat
        {
            get { return transakcjaVat; }
            set { transakcjaVat = Convert.ToInt32((object)value); }
        }

        internal decimal WartoscNetto
        {
            get { decimal s = 0; Pozycje.Lista.ForEach(p => s += p.Wartosc(true, false)); return s; }
        }

        internal decimal WartoscBrutto
        {
            get { decimal s = 0; Pozycje.Lista.ForEach(p => s += p.Wartosc(true, true)); return s; }
        }

        /// <summary>
        /// Sumy dokumentu liczone są na bieżąco z pozycji.
        /// </summary>
        public void Przelicz() { }

        /// <summary>
        /// Rabat na pozycjach taki, by wartość brutto dokumentu była równa podanej (reszta groszy na ostatniej pozycji).
        /// </summary>
        public void NadajRabatDoWartosci(decimal wartosc)
        {
            decimal suma = WartoscBrutto;
            if (suma == 0)
                throw new InvalidOperationException("Nie można nadać rabatu do wartości dokumentu o zerowej wartości.");
            decimal reszta = wartosc;
            for (int i = 0; i < Pozycje.Lista.Count; i++)
            {
                SuPozycja p = Pozycje.Lista[i];
                p.WartoscBruttoPoRabacie = i == Pozycje.Lista.Count - 1 ? reszta : Math.Round(p.Wartosc(true, true) * wartosc / suma, 2, MidpointRounding.AwayFromZero);
                reszta -= p.Wartosc(true, true);
            }
        }

        public void Zapisz()
        {
            if (Pozycje.Liczba == 0)
                throw new InvalidOperationException("Dokument " + Rodzaj.Symbol + " nie zawiera pozycji.");
            if (Rodzaj.ZKontrahentem && !kontrahentId.HasValue)
                throw new InvalidOperationException("Dokument " + Rodzaj.Symbol + " wymaga wskazania kontrahenta.");
            if (Rodzaj.Symbol == "MM" && (!magazynOdbiorczyId.HasValue || magazynOdbiorczyId == magazynId))
                throw new InvalidOperationException("Przesunięcie MM wymaga magazynu docelowego innego niż magazyn dokumentu.");
            if (!numer.HasValue)
                numer = Convert.ToInt32(baza.Wartosc("SELECT IFNULL(MAX(dok_Nr), 0) + 1 FROM dok__Dokument WHERE dok_Typ = ? AND dok_Podtyp = ? AND substr(dok_DataWyst, 1, 4) = ?",
                    Rodzaj.Typ, Rodzaj.Podtyp, dataWystawienia.Year.ToString("0000")));
            numerPelny = Rodzaj.Symbol + " " + numer + "/" + dataWystawienia.Year;
            id = baza.Zapisz("dok__Dokument", "dok_Id", id, new Dictionary<string, object>
            {
                ["dok_Typ"] = Rodzaj.Typ, ["dok_Podtyp"] = Rodzaj.Podtyp, ["dok_Nr"] = numer, ["dok_NrPelny"] = numerPelny,
                ["dok_NrPelnyOryg"] = NumerOryginalny, ["dok_MagId"] = magazynId, ["dok_MagDocId"] = magazynOdbiorczyId, ["dok_PlatnikId"] = kontrahentId, ["dok_OdbiorcaId"] = odbiorcaId ?? kontrahentId,
                ["dok_AdresDostawyId"] = adresDostawyId, ["dok_KatId"] = kategoriaId, ["dok_DataWyst"] = dataWystawienia, ["dok_DataOtrzym"] = dataOtrzymania,
                ["dok_DataZakDostawy"] = dataZakonczeniaDostawy, ["dok_TerminRealizacji"] = terminRealizacji, ["dok_Uwagi"] = Uwagi,
                ["dok_CenyBrutto"] = Brutto, ["dok_CenyPoziom"] = poziomCenyId, ["dok_Rabat"] = rabat, ["dok_Waluta"] = waluta, ["dok_WalutaKurs"] = kurs,
                ["dok_Status"] = (int)StatusDokumentu, ["dok_TransakcjaVat"] = transakcjaVat, ["dok_WartNetto"] = WartoscNetto,
                ["dok_WartBrutto"] = WartoscBrutto, ["dok_KwDoZaplaty"] = KwotaDoZaplaty, ["dok_KwGotowka"] = PlatnoscGotowkaKwota,
                ["dok_KwKarta"] = PlatnoscKartaKwota, ["dok_KwKredyt"] = PlatnoscKredytKwota, ["dok_KwPrzelew"] = PlatnoscPrzelewKwota,
                ["dok_KwRaty"] = PlatnoscRatyKwota, ["dok_KartaId"] = kartaId, ["dok_KredytId"] = kredytId, ["dok_RatyId"] = ratyId,
                ["dok_PlatTermin"] = platnoscKredytTermin
            });
            baza.Wykonaj("DELETE FROM dok_Pozycja WHERE ob_DokId = ?", id);
            for (int i = 0; i < Pozycje.Lista.Count; i++)
                Pozycje.Lista[i].Zapisz(id.Value, i + 1);
        }

        /// <summary>
        /// In this stub the bezPytania argument is ignored and the document is always deleted
        /// without any prompt, whereas in Sfera the flag decides whether a confirmation question is
        /// shown first.
        /// </summary>
        public void Usun(bool bezPytania)
        {
            if (!id.HasValue)
                throw new InvalidOperationException("Nie można usunąć niezapisanego dokumentu.");
            baza.Wykonaj("DELETE FROM dok_Pozycja WHERE ob_DokId = ?", id);
            baza.Wykonaj("DELETE FROM dok__Dokument WHERE dok_Id = ?", id);
            id = null;
        }

        /// <summary>
        /// An empty body in this stub: nothing is released, so the object stays fully usable
        /// afterwards, whereas Sfera's Zamknij closes the document object.
        /// </summary>
        public void Zamknij() { }

        void UstawBrutto(bool brutto)
        {
            if (brutto != Brutto)
                Pozycje.Lista.ForEach(p => p.ZmienPodstawe(brutto));
            Brutto = brutto;
        }

        int? Istniejacy(object wartosc, string sql, string co)
        {
            if (Baza.Wariant(wartosc) == null)
                return null;
            int idObiektu = Convert.ToInt32(wartosc);
            if (baza.Wartosc(sql, idObiektu) == null)
                throw new ArgumentException(co + " o identyfikatorze " + idObiektu + " nie istnieje.");
            return idObiektu;
        }
    }

    /// <summary>
    /// Pozycje dokumentu, numerowane od 1.
    /// </summary>
    public class SuPozycje
    {
        readonly SuDokument dokument;
        internal readonly List<SuPozycja> Lista = new List<SuPozycja>();

        internal SuPozycje(SuDokument dokument)
        {
            this.dokument = dokument;
        }

        public int Liczba { get { return Lista.Count; } }

        public SuPozycja this[int idx] { get { return Lista[idx - 1]; } }

        /// <summary>
        /// Dodaje pozycję towaru o podanym identyfikatorze (ilość 1, cena i stawka VAT z kartoteki).
        /// </summary>
        public SuPozycja Dodaj(object Val)
        {
            int idTowaru = Convert.ToInt32(Val);
            if (dokument.BazaFirmy.Wartosc("SELECT tw_Id FROM tw__Towar WHERE tw_Id = ?", idTowaru) == null)
                throw new ArgumentException("Towar o identyfikatorze " + idTowaru + " nie istnieje.");
            SuPozycja p = new SuPozycja(dokument, new Towar(dokument.BazaFirmy, idTowaru, true));
            Lista.Add(p);
            return p;
        }

        /// <summary>
        /// Rabat dokumentu przenoszony na każdą pozycję.
        /// </summary>
        public void PrzeliczWedlugRabatu()
        {
            Lista.ForEach(p => p.RabatProcent = (decimal)dokument.RabatProcent);
        }
    }

    /// <summary>
    /// Pozycja: cena przed rabatem w podstawie dokumentu (netto albo brutto) i rabat; pozostałe ceny
    /// i wartości liczone z nich wg stawki VAT, wartości zaokrąglane do groszy.
    /// </summary>
    public class SuPozycja
    {
        readonly SuDokument dokument;
        readonly int towarId;
        int vatId;
        decimal procentVat, cena, rabat, ilosc = 1;
        string jm;

        internal SuPozycja(SuDokument dokument, Towar towar)
        {
            this.dokument = dokument;
            towarId = (int)towar.Identyfikator;
            TowarSymbol = towar.Symbol;
            TowarNazwa = towar.Nazwa;
            jm = towar.Miary.Podstawowa;
            object idVat = towar.SprzedazVatId;
            if (!(idVat is DBNull))
                VatId = (int)idVat;
            int poziom = (int)dokument.PoziomCenyId;
            if (dokument.Rodzaj.Sprzedaz && poziom >= 1 && poziom <= 10)
                cena = dokument.Brutto ? towar.Ceny[poziom].Brutto : towar.Ceny[poziom].Netto;
            else
                cena = WPodstawie(towar.CenaKartotekowa, false);
        }

        internal SuPozycja(SuDokument dokument, Dictionary<string, object> w)
        {
            this.dokument = dokument;
            towarId = (int)Baza.Liczba(w["ob_TowId"]);
            Dictionary<string, object> tw = dokument.BazaFirmy.Wiersz("SELECT tw_Symbol, tw_Nazwa FROM tw__Towar WHERE tw_Id = ?", towarId);
            TowarSymbol = tw == null ? "" : Baza.Tekst(tw["tw_Symbol"]);
            TowarNazwa = tw == null ? "" : Baza.Tekst(tw["tw_Nazwa"]);
            jm = Baza.Tekst(w["ob_Jm"]);
            ilosc = Baza.Kwota(w["ob_Ilosc"]);
            vatId = Baza.Liczba(w["ob_VatId"]) ?? 0;
            procentVat = Baza.Kwota(w["ob_VatProcent"]);
            cena = Baza.Kwota(w[dokument.Brutto ? "ob_CenaBruttoPrzed" : "ob_CenaNettoPrzed"]);
            rabat = Baza.Kwota(w["ob_Rabat"]);
            Opis = Baza.Tekst(w["ob_Opis"]);
            KodDostawy = Baza.Tekst(w["ob_KodDostawy"]);
        }

        public string TowarSymbol { get; }
        public string TowarNazwa { get; }
        public string Opis { get; set; }
        public string KodDostawy { get; set; }

        public decimal IloscJm
        {
            get { return ilosc; }
            set { ilosc = value; }
        }

        public int VatId
        {
            get { return vatId; }
            set
            {
                object stawka = dokument.BazaFirmy.Wartosc("SELECT vat_Stawka FROM sl_StawkaVAT WHERE vat_Id = ?", value);
                if (stawka == null)
                    throw new ArgumentException("Stawka VAT o identyfikatorze " + value + " nie istnieje.");
                vatId = value;
                procentVat = Convert.ToDecimal(stawka);
            }
        }

        /// <summary>
        /// Jednostka podstawowa towaru albo inna z jego jednostek (tw_JednMiary).
        /// </summary>
        public string Jm
        {
            get { return jm; }
            set
            {
                if (!string.Equals(value, jm, StringComparison.OrdinalIgnoreCase)
                    && dokument.BazaFirmy.Wartosc("SELECT jm_Id FROM tw_JednMiary WHERE jm_IdTowar = ? AND jm_IdJednMiary = ?", towarId, value) == null)
                    throw new ArgumentException("Towar " + TowarSymbol + " nie ma jednostki miary " + value + ".");
                jm = value;
            }
        }

        public decimal RabatProcent
        {
            get { return rabat; }
            set { rabat = value; }
        }

        public decimal CenaNettoPrzedRabatem
        {
            get { return Grosze(ZPodstawy(cena, false)); }
            set { cena = WPodstawie(value, false); }
        }

        public decimal CenaBruttoPrzedRabatem
        {
            get { return Grosze(ZPodstawy(cena, true)); }
            set { cena = WPodstawie(value, true); }
        }

        public decimal CenaNettoPoRabacie
        {
            get { return Grosze(ZPodstawy(CenaPoRabacie, false)); }
            set { UstawPoRabacie(WPodstawie(value, false)); }
        }

        public decimal CenaBruttoPoRabacie
        {
            get { return Grosze(ZPodstawy(CenaPoRabacie, true)); }
            set { UstawPoRabacie(WPodstawie(value, true)); }
        }

        public decimal WartoscNettoPrzedRabatem
        {
            get { return Wartosc(false, false); }
            set { if (ilosc != 0) cena = WPodstawie(value, false) / ilosc; }
        }

        public decimal WartoscBruttoPrzedRabatem
        {
            get { return Wartosc(false, true); }
            set { if (ilosc != 0) cena = WPodstawie(value, true) / ilosc; }
        }

        public dynamic WartoscNettoPoRabacie
        {
            get { return Wartosc(true, false); }
            set { if (ilosc != 0) UstawPoRabacie(WPodstawie(Convert.ToDecimal((object)value), false) / ilosc); }
        }

        public dynamic WartoscBruttoPoRabacie
        {
            get { return Wartosc(true, true); }
            set { if (ilosc != 0) UstawPoRabacie(WPodstawie(Convert.ToDecimal((object)value), true) / ilosc); }
        }

        decimal Czynnik { get { return 1 + procentVat / 100; } }

        decimal CenaPoRabacie { get { return cena * (1 - rabat / 100); } }

        static decimal Grosze(decimal kwota)
        {
            return Math.Round(kwota, 2, MidpointRounding.AwayFromZero);
        }

        decimal WPodstawie(decimal kwota, bool brutto)
        {
            return brutto == dokument.Brutto ? kwota : brutto ? kwota / Czynnik : kwota * Czynnik;
        }

        decimal ZPodstawy(decimal kwota, bool brutto)
        {
            return brutto == dokument.Brutto ? kwota : brutto ? kwota * Czynnik : kwota / Czynnik;
        }

        /// <summary>
        /// Wartość w podstawie dokumentu z ceny razy ilość, druga strona z niej wg stawki VAT.
        /// </summary>
        internal decimal Wartosc(bool poRabacie, bool brutto)
        {
            decimal wartosc = Grosze((poRabacie ? CenaPoRabacie : cena) * ilosc);
            return brutto == dokument.Brutto ? wartosc : Grosze(brutto ? wartosc * Czynnik : wartosc / Czynnik);
        }

        /// <summary>
        /// Cena po rabacie: bez ceny przed rabatem staje się nią (rabat 0), inaczej wyznacza rabat.
        /// </summary>
        void UstawPoRabacie(decimal cenaPo)
        {
            if (cena == 0)
            {
                cena = cenaPo;
                rabat = 0;
            }
            else
                rabat = (1 - cenaPo / cena) * 100;
        }

        internal void ZmienPodstawe(bool brutto)
        {
            cena = brutto ? cena * Czynnik : cena / Czynnik;
        }

        internal void Zapisz(int idDokumentu, int lp)
        {
            dokument.BazaFirmy.Zapisz("dok_Pozycja", "ob_Id", null, new Dictionary<string, object>
            {
                ["ob_DokId"] = idDokumentu, ["ob_Lp"] = lp, ["ob_TowId"] = towarId, ["ob_Jm"] = jm, ["ob_Ilosc"] = ilosc,
                ["ob_VatId"] = vatId, ["ob_VatProcent"] = procentVat, ["ob_CenaNettoPrzed"] = CenaNettoPrzedRabatem,
                ["ob_CenaBruttoPrzed"] = CenaBruttoPrzedRabatem, ["ob_Rabat"] = rabat, ["ob_CenaNetto"] = CenaNettoPoRabacie,
                ["ob_CenaBrutto"] = CenaBruttoPoRabacie, ["ob_WartNetto"] = Wartosc(true, false), ["ob_WartBrutto"] = Wartosc(true, true),
                ["ob_Opis"] = Opis, ["ob_KodDostawy"] = KodDostawy
            });
        }
    }

    /// <summary>
    /// Braki towarów na magazynie przy zapisie; stand-in nie prowadzi stanów, więc lista jest pusta.
    /// </summary>
    public class SuBraki : IEnumerable
    {
        readonly List<SuBrak> lista = new List<SuBrak>();

        public bool PomijanieRezerwacji { get; set; }

        public IEnumerator GetEnumerator()
        {
            return lista.GetEnumerator();
        }
    }

    public class SuBrak
    {
        public string TowarSymbol { get; }
        public string TowarNazwa { get; }
        public decimal Brak { get; }
        public string Jm { get; }
    }
}
