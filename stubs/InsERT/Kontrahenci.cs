// Stand-in programu ERP (InsERT): kartoteka kontrahentów. Kontrahent zapisuje się do kh__Kontrahent,
// adres główny do adr__Ewid (adr_TypAdresu 1), telefony do tel__Ewid, rachunki do rb__RachBankowy,
// a dodane adresy dostaw do adr_Historia z powiązaniem w kh_AdresyDostawy.
using System;
using System.Collections;
using System.Collections.Generic;

namespace InsERT
{
    public enum KontrahentParamWyszukEnum { gtaKontrahentWgSymbolu = 1, gtaKontrahentWgNip = 2 }

    public class KontrahenciManager
    {
        readonly Baza baza;

        internal KontrahenciManager(Baza baza)
        {
            this.baza = baza;
        }

        public Kontrahent DodajKontrahenta()
        {
            return new Kontrahent(baza);
        }

        /// <summary>
        /// Liczba to identyfikator, tekst to symbol.
        /// </summary>
        public bool Istnieje(object vId)
        {
            return Znajdz(vId, KontrahentParamWyszukEnum.gtaKontrahentWgSymbolu).HasValue;
        }

        public bool IstniejeWg(object vId, KontrahentParamWyszukEnum eKhParamWyszukiwania)
        {
            return Znajdz(vId, eKhParamWyszukiwania).HasValue;
        }

        public Kontrahent Wczytaj(object Id)
        {
            return WczytajKontrahentaWg(Id, KontrahentParamWyszukEnum.gtaKontrahentWgSymbolu);
        }

        public Kontrahent WczytajKontrahentaWg(object Id, KontrahentParamWyszukEnum eKhParamWyszukiwania)
        {
            int? id = Znajdz(Id, eKhParamWyszukiwania);
            if (!id.HasValue)
                throw new ArgumentException("Kontrahent " + Id + " nie istnieje.");
            return new Kontrahent(baza, id.Value);
        }

        public KontrahenciLista Wybierz()
        {
            return new KontrahenciLista(baza);
        }

        int? Znajdz(object wartosc, KontrahentParamWyszukEnum wg)
        {
            if (!(wartosc is string tekst))
                return Baza.Liczba(baza.Wartosc("SELECT kh_Id FROM kh__Kontrahent WHERE kh_Id = ?", Convert.ToInt32(wartosc)));
            if (wg == KontrahentParamWyszukEnum.gtaKontrahentWgNip)
                return Baza.Liczba(baza.Wartosc("SELECT adr_IdObiektu FROM adr__Ewid WHERE adr_TypAdresu = 1 AND REPLACE(REPLACE(adr_NIP, '-', ''), ' ', '') = ? ORDER BY adr_IdObiektu LIMIT 1",
                    tekst.Replace("-", "").Replace(" ", "")));
            return Baza.Liczba(baza.Wartosc("SELECT kh_Id FROM kh__Kontrahent WHERE kh_Symbol = ?", tekst));
        }
    }

    public class Kontrahent
    {
        readonly Baza baza;
        int? id;
        int? wojewodztwo;
        int? terminKredytu;

        internal Kontrahent(Baza baza)
        {
            this.baza = baza;
            Panstwo = Baza.Liczba(baza.Wartosc("SELECT pa_Id FROM sl_Panstwo WHERE pa_KodPanstwaISO = ?", "PL")) ?? 0;
            Rachunki = new KhRachunki();
            Telefony = new KhTelefony();
            AdresyDostaw = new KhAdresyDostaw(this);
        }

        internal Kontrahent(Baza baza, int id) : this(baza)
        {
            this.id = id;
            Dictionary<string, object> k = baza.Wiersz("SELECT * FROM kh__Kontrahent WHERE kh_Id = ?", id);
            Symbol = Baza.Tekst(k["kh_Symbol"]);
            Osoba = Baza.Flaga(k["kh_Osoba"]);
            OsobaImie = Baza.Tekst(k["kh_Imie"]);
            OsobaNazwisko = Baza.Tekst(k["kh_Nazwisko"]);
            Email = Baza.Tekst(k["kh_EMail"]);
            PodatnikVatUE = Baza.Flaga(k["kh_PodatnikVatUE"]);
            terminKredytu = Baza.Liczba(k["kh_IdFormaPlatKredyt"]);
            AdresDostawy = Baza.Flaga(k["kh_AdresDostawy"]);
            Dictionary<string, object> a = baza.Wiersz("SELECT * FROM adr__Ewid WHERE adr_IdObiektu = ? AND adr_TypAdresu = 1", id);
            if (a != null)
            {
                Nazwa = Baza.Tekst(a["adr_Nazwa"]);
                NazwaPelna = Baza.Tekst(a["adr_NazwaPelna"]);
                NIP = Baza.Tekst(a["adr_NIP"]);
                Ulica = Baza.Tekst(a["adr_Ulica"]);
                NrDomu = Baza.Tekst(a["adr_NrDomu"]);
                NrLokalu = Baza.Tekst(a["adr_NrLokalu"]);
                KodPocztowy = Baza.Tekst(a["adr_Kod"]);
                Miejscowosc = Baza.Tekst(a["adr_Miejscowosc"]);
                Panstwo = Baza.Liczba(a["adr_IdPanstwo"]) ?? Panstwo;
                wojewodztwo = Baza.Liczba(a["adr_IdWojewodztwo"]);
            }
            Dictionary<string, object> d = baza.Wiersz("SELECT * FROM adr__Ewid WHERE adr_IdObiektu = ? AND adr_TypAdresu = 11", id);
            if (d != null)
            {
                AdrDostNazwa = Baza.Tekst(d["adr_Nazwa"]);
                AdrDostUlica = Baza.Tekst(d["adr_Ulica"]);
                AdrDostKodPocztowy = Baza.Tekst(d["adr_Kod"]);
                AdrDostMiejscowosc = Baza.Tekst(d["adr_Miejscowosc"]);
            }
            foreach (Dictionary<string, object> t in baza.Wiersze("SELECT tel_Numer, tel_Podstawowy FROM tel__Ewid WHERE tel_IdObiektu = ? ORDER BY tel_Id", id))
                Telefony.Dodaj(Baza.Tekst(t["tel_Numer"])).Podstawowy = Baza.Flaga(t["tel_Podstawowy"]);
            foreach (Dictionary<string, object> r in baza.Wiersze("SELECT rb_Numer, rb_Nazwa, rb_Podstawowy FROM rb__RachBankowy WHERE rb_TypObiektu = 1 AND rb_IdObiektu = ? ORDER BY rb_Id", id))
            {
                KhRachunek rachunek = Rachunki.Dodaj(Baza.Tekst(r["rb_Numer"]));
                rachunek.Bank = Baza.Tekst(r["rb_Nazwa"]);
                rachunek.Podstawowy = Baza.Flaga(r["rb_Podstawowy"]);
            }
        }

        /// <summary>
        /// DBNull do pierwszego zapisu, potem identyfikator (int).
        /// </summary>
        public dynamic Identyfikator { get { return Baza.DoWariantu(id); } }

        public string Symbol { get; set; }
        public bool Osoba { get; set; }
        public string OsobaImie { get; set; }
        public string OsobaNazwisko { get; set; }
        public string Nazwa { get; set; }
        public string NazwaPelna { get; set; }
        public string NIP { get; set; }
        public bool PodatnikVatUE { get; set; }
        public string Email { get; set; }
        public string Ulica { get; set; }
        public string NrDomu { get; set; }
        public string NrLokalu { get; set; }
        public string KodPocztowy { get; set; }
        public string Miejscowosc { get; set; }
        public int Panstwo { get; set; }
        public string AdrDostNazwa { get; set; }
        public string AdrDostUlica { get; set; }
        public string AdrDostKodPocztowy { get; set; }
        public string AdrDostMiejscowosc { get; set; }
        public bool AdresDostawy { get; set; }
        public KhRachunki Rachunki { get; }
        public KhTelefony Telefony { get; }
        public KhAdresyDostaw AdresyDostaw { get; }

        public int Wojewodztwo
        {
            get { return wojewodztwo ?? 0; }
            set { wojewodztwo = value > 0 ? value : (int?)null; }
        }

        /// <summary>
        /// Forma płatności z terminem kredytu kupieckiego (sl_FormaPlatnosci) albo DBNull.
        /// </summary>
        public dynamic KredytKupieckiTerminId { get { return Baza.DoWariantu(terminKredytu); } }

        internal int? Id { get { return id; } }

        public void Zapisz()
        {
            if (Osoba && string.IsNullOrWhiteSpace(OsobaNazwisko))
                throw new InvalidOperationException("Nazwisko kontrahenta (osoby) nie może być puste.");
            string nazwa = Osoba && string.IsNullOrWhiteSpace(Nazwa) ? ((OsobaImie ?? "") + " " + OsobaNazwisko).Trim() : Nazwa;
            if (string.IsNullOrWhiteSpace(nazwa))
                throw new InvalidOperationException("Nazwa kontrahenta nie może być pusta.");
            bool autoSymbol = Baza.Flaga(baza.Wartosc("SELECT khp_SymbolAuto FROM kh_Parametr"));
            if (string.IsNullOrWhiteSpace(Symbol) && !autoSymbol)
                throw new InvalidOperationException("Symbol kontrahenta nie może być pusty.");
            if (!string.IsNullOrWhiteSpace(Symbol) && baza.Wartosc("SELECT kh_Id FROM kh__Kontrahent WHERE kh_Symbol = ? AND kh_Id <> ?", Symbol, id ?? 0) != null)
                throw new InvalidOperationException("Kontrahent o symbolu " + Symbol + " już istnieje.");
            Nazwa = nazwa;

            id = baza.Zapisz("kh__Kontrahent", "kh_Id", id, new Dictionary<string, object>
            {
                ["kh_Symbol"] = Symbol, ["kh_Osoba"] = Osoba, ["kh_Imie"] = OsobaImie, ["kh_Nazwisko"] = OsobaNazwisko, ["kh_EMail"] = Email,
                ["kh_PodatnikVatUE"] = PodatnikVatUE, ["kh_IdFormaPlatKredyt"] = terminKredytu, ["kh_AdresDostawy"] = AdresDostawy
            });
            if (string.IsNullOrWhiteSpace(Symbol))
            {
                // Automatyczny symbol: kolejny identyfikator, z przyrostkiem gdy już zajęty.
                string symbol = id.ToString();
                for (int n = 1; baza.Wartosc("SELECT kh_Id FROM kh__Kontrahent WHERE kh_Symbol = ?", symbol) != null; n++)
                    symbol = id + "-" + n;
                Symbol = symbol;
                baza.Wykonaj("UPDATE kh__Kontrahent SET kh_Symbol = ? WHERE kh_Id = ?", Symbol, id);
            }
            ZapiszAdres(1, new Dictionary<string, object>
            {
                ["adr_Nazwa"] = Nazwa, ["adr_NazwaPelna"] = string.IsNullOrWhiteSpace(NazwaPelna) ? Nazwa : NazwaPelna, ["adr_NIP"] = NIP,
                ["adr_Ulica"] = Ulica, ["adr_NrDomu"] = NrDomu, ["adr_NrLokalu"] = NrLokalu, ["adr_Kod"] = KodPocztowy,
                ["adr_Miejscowosc"] = Miejscowosc, ["adr_IdPanstwo"] = Panstwo, ["adr_IdWojewodztwo"] = wojewodztwo
            });
            if (AdresDostawy)
                ZapiszAdres(11, new Dictionary<string, object>
                {
                    ["adr_Nazwa"] = AdrDostNazwa, ["adr_Ulica"] = AdrDostUlica, ["adr_Kod"] = AdrDostKodPocztowy,
                    ["adr_Miejscowosc"] = AdrDostMiejscowosc, ["adr_IdPanstwo"] = Panstwo
                });

            baza.Wykonaj("DELETE FROM tel__Ewid WHERE tel_IdObiektu = ?", id);
            foreach (KhTelefon t in Telefony)
                baza.Wykonaj("INSERT INTO tel__Ewid (tel_IdObiektu, tel_Numer, tel_Podstawowy) VALUES (?, ?, ?)", id, t.Numer, t.Podstawowy);
            baza.Wykonaj("DELETE FROM rb__RachBankowy WHERE rb_TypObiektu = 1 AND rb_IdObiektu = ?", id);
            foreach (KhRachunek r in Rachunki)
                baza.Wykonaj("INSERT INTO rb__RachBankowy (rb_Nazwa, rb_Numer, rb_Podstawowy, rb_TypObiektu, rb_IdObiektu) VALUES (?, ?, ?, 1, ?)", r.Bank, r.Numer, r.Podstawowy, id);
        }

        void ZapiszAdres(int typ, Dictionary<string, object> pola)
        {
            pola["adr_IdObiektu"] = id;
            pola["adr_TypAdresu"] = typ;
            baza.Zapisz("adr__Ewid", "adr_Id", Baza.Liczba(baza.Wartosc("SELECT adr_Id FROM adr__Ewid WHERE adr_IdObiektu = ? AND adr_TypAdresu = ?", id, typ)), pola);
        }

        internal Baza BazaFirmy { get { return baza; } }

        /// <summary>
        /// This does nothing in this stub. Sfera's Zamknij closes the opened object.
        /// </summary>
        public void Zamknij() { }
    }

    public class KhRachunki : IEnumerable
    {
        readonly List<KhRachunek> lista = new List<KhRachunek>();

        public KhRachunek Dodaj(object Val)
        {
            KhRachunek r = new KhRachunek(lista) { Numer = Convert.ToString(Val) };
            lista.Add(r);
            return r;
        }

        public IEnumerator GetEnumerator()
        {
            return lista.GetEnumerator();
        }
    }

    public class KhRachunek
    {
        readonly List<KhRachunek> wszystkie;
        bool podstawowy;

        internal KhRachunek(List<KhRachunek> wszystkie)
        {
            this.wszystkie = wszystkie;
        }

        public string Numer { get; set; }
        public string Bank { get; set; }

        /// <summary>
        /// Podstawowy może być tylko jeden rachunek kontrahenta.
        /// </summary>
        public bool Podstawowy
        {
            get { return podstawowy; }
            set
            {
                if (value)
                    wszystkie.ForEach(r => r.podstawowy = false);
                podstawowy = value;
            }
        }
    }

    /// <summary>
    /// Telefony kontrahenta, numerowane od 1.
    /// </summary>
    public class KhTelefony : IEnumerable
    {
        readonly List<KhTelefon> lista = new List<KhTelefon>();

        public KhTelefon this[int idx] { get { return lista[idx - 1]; } }

        public int Liczba { get { return lista.Count; } }

        public KhTelefon Dodaj(object Val)
        {
            KhTelefon t = new KhTelefon { Numer = Convert.ToString(Val), Podstawowy = lista.Count == 0 };
            lista.Add(t);
            return t;
        }

        public IEnumerator GetEnumerator()
        {
            return lista.GetEnumerator();
        }
    }

    public class KhTelefon
    {
        public string Numer { get; set; }
        public bool Podstawowy { get; set; }
    }

    /// <summary>
    /// Dodane adresy dostaw trafiają do bazy przy Zapisz (kontrahent musi być już zapisany).
    /// </summary>
    public class KhAdresyDostaw
    {
        readonly Kontrahent kontrahent;
        readonly List<KhAdresDostawy> nowe = new List<KhAdresDostawy>();

        internal KhAdresyDostaw(Kontrahent kontrahent)
        {
            this.kontrahent = kontrahent;
        }

        public dynamic Dodaj(object Val)
        {
            KhAdresDostawy adres = new KhAdresDostawy();
            nowe.Add(adres);
            return adres;
        }

        public void Zapisz()
        {
            if (!kontrahent.Id.HasValue)
                throw new InvalidOperationException("Adresy dostaw można zapisać dopiero po zapisaniu kontrahenta.");
            Baza baza = kontrahent.BazaFirmy;
            foreach (KhAdresDostawy a in nowe)
            {
                int idHist = baza.Zapisz("adr_Historia", "adrh_Id", null, new Dictionary<string, object>
                {
                    ["adrh_Nazwa"] = a.Nazwa ?? "", ["adrh_Ulica"] = a.Ulica ?? "", ["adrh_NrDomu"] = "", ["adrh_NrLokalu"] = "",
                    ["adrh_Kod"] = a.KodPocztowy ?? "", ["adrh_Miejscowosc"] = a.Miejscowosc ?? "", ["adrh_IdPanstwo"] = a.Panstwo, ["adrh_Telefon"] = a.Telefon ?? ""
                });
                if (a.Domyslny)
                    baza.Wykonaj("UPDATE kh_AdresyDostawy SET adk_Domyslny = 0 WHERE adk_IdKhnt = ?", kontrahent.Id);
                baza.Wykonaj("INSERT INTO kh_AdresyDostawy (adk_IdKhnt, adk_IdAdresuHist, adk_Domyslny) VALUES (?, ?, ?)", kontrahent.Id, idHist, a.Domyslny);
            }
            nowe.Clear();
        }
    }

    public class KhAdresDostawy
    {
        internal bool Domyslny;

        public string Nazwa { get; set; }
        public string Ulica { get; set; }
        public string KodPocztowy { get; set; }
        public string Miejscowosc { get; set; }
        public string Telefon { get; set; }
        public int Panstwo { get; set; }

        public bool UstawJakoDomyslny { set { Domyslny = value; } }
    }

    /// <summary>
    /// Lista kontrahentów do wyboru (okno programu).
    /// </summary>
    public class KontrahenciLista
    {
        readonly Baza baza;
        List<int> zaznaczeni = new List<int>();

        internal KontrahenciLista(Baza baza)
        {
            this.baza = baza;
        }

        public bool MultiSelekcja { get; set; }

        public void Wyswietl()
        {
            zaznaczeni = OknoWyboru.Wybierz(baza, "Kontrahenci", "SELECT kh_Id AS Id, kh_Symbol AS Symbol, adr_Nazwa AS Nazwa FROM kh__Kontrahent LEFT JOIN adr__Ewid ON adr_IdObiektu = kh_Id AND adr_TypAdresu = 1 ORDER BY kh_Symbol", MultiSelekcja);
        }

        public Iterator ZaznaczeniKontrahenci()
        {
            return new Iterator(zaznaczeni.ConvertAll(id => (object)new Kontrahent(baza, id)));
        }
    }
}
