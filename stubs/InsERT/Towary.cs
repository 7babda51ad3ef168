// Stand-in programu ERP (InsERT): kartoteka towarów. Towar zapisuje się do tw__Towar, jednostkę
// podstawową do tw_JednMiary i ceny poziomów do tw_Cena, więc SQL kodu znajduje go tam.
using System;
using System.Collections;
using System.Collections.Generic;

namespace InsERT
{
    public enum OznaczenieTowJpkVatEnum
    {
        gtaOznaczTowJpkVat00_NieOznaczaj, gtaOznaczTowJpkVat01_NapojeAlk, gtaOznaczTowJpkVat02_Paliwa, gtaOznaczTowJpkVat03_OlejeOpal,
        gtaOznaczTowJpkVat04_Tyton, gtaOznaczTowJpkVat05_Odpady, gtaOznaczTowJpkVat06_UrzElektr, gtaOznaczTowJpkVat07_Pojazdy,
        gtaOznaczTowJpkVat08_MetSzla, gtaOznaczTowJpkVat09_Leki, gtaOznaczTowJpkVat10_Budynki, gtaOznaczTowJpkVat11_UslPrzenoUprGaz,
        gtaOznaczTowJpkVat12_UslNiemat, gtaOznaczTowJpkVat13_UslTransIMag
    }

    public class TowaryManager
    {
        readonly Baza baza;

        internal TowaryManager(Baza baza)
        {
            this.baza = baza;
        }

        public Towar DodajTowar() { return new Towar(baza, 1); }
        public Towar DodajUsluge() { return new Towar(baza, 2); }
        public Towar DodajOpakowanie() { return new Towar(baza, 4); }
        public Towar DodajKomplet() { return new Towar(baza, 8); }

        /// <summary>
        /// Liczba to identyfikator; tekst to symbol albo podstawowy kod kreskowy.
        /// </summary>
        public bool Istnieje(object Id)
        {
            return Znajdz(Id).HasValue;
        }

        public Towar Wczytaj(object Id)
        {
            int? id = Znajdz(Id);
            if (!id.HasValue)
                throw new ArgumentException("Towar " + Id + " nie istnieje.");
            return new Towar(baza, id.Value, true);
        }

        public TowaryLista Wybierz()
        {
            return new TowaryLista(baza);
        }

        int? Znajdz(object Id)
        {
            if (Id is string tekst)
                return Baza.Liczba(baza.Wartosc("SELECT tw_Id FROM tw__Towar WHERE tw_Symbol = ? UNION ALL SELECT tw_Id FROM tw__Towar WHERE tw_KodKreskowy = ? LIMIT 1", tekst, tekst));
            return Baza.Liczba(baza.Wartosc("SELECT tw_Id FROM tw__Towar WHERE tw_Id = ?", Convert.ToInt32(Id)));
        }
    }

    public class Towar
    {
        readonly Baza baza;
        int? id;
        int? vatId;

        internal Towar(Baza baza, int rodzaj)
        {
            this.baza = baza;
            Rodzaj = rodzaj;
            vatId = Baza.Liczba(baza.Wartosc("SELECT vat_Id FROM sl_StawkaVAT WHERE vat_Symbol = ?", "23"));
            Miary = new Miary { Podstawowa = "szt." };
            KodyKreskowe = new KodyKreskowe();
            Ceny = new Ceny(this);
        }

        internal Towar(Baza baza, int id, bool wczytaj) : this(baza, 1)
        {
            Dictionary<string, object> w = baza.Wiersz("SELECT * FROM tw__Towar WHERE tw_Id = ?", id);
            this.id = id;
            Rodzaj = (int)Baza.Liczba(w["tw_Rodzaj"]);
            Symbol = Baza.Tekst(w["tw_Symbol"]);
            Nazwa = Baza.Tekst(w["tw_Nazwa"]);
            Opis = Baza.Tekst(w["tw_Opis"]);
            Uwagi = Baza.Tekst(w["tw_Uwagi"]);
            WWW = Baza.Tekst(w["tw_WWW"]);
            Charakterystyka = Baza.Tekst(w["tw_Charakter"]);
            PKWiU = Baza.Tekst(w["tw_PKWiU"]);
            SymbolUDostawcy = Baza.Tekst(w["tw_DostSymbol"]);
            KodyKreskowe.Podstawowy = Baza.Tekst(w["tw_KodKreskowy"]);
            Miary.Podstawowa = Baza.Tekst(w["tw_JednMiary"]);
            vatId = Baza.Liczba(w["tw_IdVatSp"]);
            CenaKartotekowa = Baza.Kwota(w["tw_CenaKartotekowa"]);
            IntrastatKodWgCN = Baza.Tekst(w["tw_KodCN"]);
            OznaczenieJpkVat = (OznaczenieTowJpkVatEnum)Baza.Liczba(w["tw_JpkVat"]);
            Pole1 = Baza.Tekst(w["tw_Pole1"]); Pole2 = Baza.Tekst(w["tw_Pole2"]); Pole3 = Baza.Tekst(w["tw_Pole3"]); Pole4 = Baza.Tekst(w["tw_Pole4"]);
            Pole5 = Baza.Tekst(w["tw_Pole5"]); Pole6 = Baza.Tekst(w["tw_Pole6"]); Pole7 = Baza.Tekst(w["tw_Pole7"]); Pole8 = Baza.Tekst(w["tw_Pole8"]);
            foreach (Dictionary<string, object> c in baza.Wiersze("SELECT tc_Poziom, tc_CenaNetto FROM tw_Cena WHERE tc_IdTowar = ?", id))
                Ceny[(int)Baza.Liczba(c["tc_Poziom"])].Netto = Baza.Kwota(c["tc_CenaNetto"]);
        }

        /// <summary>
        /// DBNull do pierwszego zapisu, potem identyfikator (int).
        /// </summary>
        public dynamic Identyfikator { get { return Baza.DoWariantu(id); } }

        /// <summary>
        /// 1 towar, 2 usługa, 4 opakowanie, 8 komplet.
        /// </summary>
        public int Rodzaj { get; private set; }

        public string Symbol { get; set; }
        public string Nazwa { get; set; }
        public string Opis { get; set; }
        public string Uwagi { get; set; }
        public string WWW { get; set; }
        public string Charakterystyka { get; set; }
        public string PKWiU { get; set; }
        public string SymbolUDostawcy { get; set; }
        public string IntrastatKodWgCN { get; set; }
        public string Pole1 { get; set; }
        public string Pole2 { get; set; }
        public string Pole3 { get; set; }
        public string Pole4 { get; set; }
        public string Pole5 { get; set; }
        public string Pole6 { get; set; }
        public string Pole7 { get; set; }
        public string Pole8 { get; set; }
        public decimal CenaKartotekowa { get; set; }
        public OznaczenieTowJpkVatEnum OznaczenieJpkVat { get; set; }
        public Miary Miary { get; }
        public KodyKreskowe KodyKreskowe { get; }
        public Ceny Ceny { get; }

        public dynamic SprzedazVatId
        {
            get { return Baza.DoWariantu(vatId); }
            set
            {
                int idVat = Convert.ToInt32((object)value);
                if (baza.Wartosc("SELECT vat_Id FROM sl_StawkaVAT WHERE vat_Id = ?", idVat) == null)
                    throw new ArgumentException("Stawka VAT o identyfikatorze " + idVat + " nie istnieje.");
                vatId = idVat;
            }
        }

        public string SprzedazJm { get { return Miary.Podstawowa; } }

        internal decimal StawkaVat { get { return baza.StawkaVat(vatId); } }

        /// <summary>
        /// Netto każdego poziomu cen równe cenie kartotekowej (brutto wg stawki VAT).
        /// </summary>
        public void PrzeliczCenyWgCenyKartotekowej()
        {
            for (int poziom = 1; poziom <= 10; poziom++)
                Ceny[poziom].Netto = CenaKartotekowa;
        }

        public void Zapisz()
        {
            if (string.IsNullOrWhiteSpace(Nazwa))
                throw new InvalidOperationException("Nazwa towaru nie może być pusta.");
            bool autoSymbol = Baza.Flaga(baza.Wartosc("SELECT twp_SymbolAuto FROM tw_Parametr"));
            if (string.IsNullOrWhiteSpace(Symbol) && !autoSymbol)
                throw new InvalidOperationException("Symbol towaru nie może być pusty.");
            if (!string.IsNullOrWhiteSpace(Symbol) && baza.Wartosc("SELECT tw_Id FROM tw__Towar WHERE tw_Symbol = ? AND tw_Id <> ?", Symbol, id ?? 0) != null)
                throw new InvalidOperationException("Towar o symbolu " + Symbol + " już istnieje.");
            if (string.IsNullOrWhiteSpace(Miary.Podstawowa))
                throw new InvalidOperationException("Towar musi mieć jednostkę miary.");

            Dictionary<string, object> pola = new Dictionary<string, object>
            {
                ["tw_Rodzaj"] = Rodzaj, ["tw_Symbol"] = Symbol, ["tw_Nazwa"] = Nazwa, ["tw_Opis"] = Opis, ["tw_Uwagi"] = Uwagi,
                ["tw_WWW"] = WWW, ["tw_Charakter"] = Charakterystyka, ["tw_PKWiU"] = PKWiU, ["tw_DostSymbol"] = SymbolUDostawcy,
                ["tw_KodKreskowy"] = KodyKreskowe.Podstawowy, ["tw_JednMiary"] = Miary.Podstawowa, ["tw_IdVatSp"] = vatId,
                ["tw_CenaKartotekowa"] = CenaKartotekowa, ["tw_KodCN"] = IntrastatKodWgCN, ["tw_JpkVat"] = (int)OznaczenieJpkVat,
                ["tw_Pole1"] = Pole1, ["tw_Pole2"] = Pole2, ["tw_Pole3"] = Pole3, ["tw_Pole4"] = Pole4,
                ["tw_Pole5"] = Pole5, ["tw_Pole6"] = Pole6, ["tw_Pole7"] = Pole7, ["tw_Pole8"] = Pole8
            };
            id = baza.Zapisz("tw__Towar", "tw_Id", id, pola);
            if (string.IsNullOrWhiteSpace(Symbol))
            {
                // Automatyczny symbol: kolejny identyfikator, z przyrostkiem gdy już zajęty.
                string symbol = id.ToString();
                for (int n = 1; baza.Wartosc("SELECT tw_Id FROM tw__Towar WHERE tw_Symbol = ?", symbol) != null; n++)
                    symbol = id + "-" + n;
                Symbol = symbol;
                baza.Wykonaj("UPDATE tw__Towar SET tw_Symbol = ? WHERE tw_Id = ?", Symbol, id);
            }
            if (baza.Wartosc("SELECT jm_Id FROM tw_JednMiary WHERE jm_IdTowar = ? AND jm_IdJednMiary = ?", id, Miary.Podstawowa) == null)
                baza.Wykonaj("INSERT INTO tw_JednMiary (jm_IdTowar, jm_IdJednMiary, jm_Przelicznik) VALUES (?, ?, 1)", id, Miary.Podstawowa);
            baza.Wykonaj("DELETE FROM tw_Cena WHERE tc_IdTowar = ?", id);
            for (int poziom = 1; poziom <= 10; poziom++)
                baza.Wykonaj("INSERT INTO tw_Cena (tc_IdTowar, tc_Poziom, tc_CenaNetto, tc_CenaBrutto) VALUES (?, ?, ?, ?)", id, poziom, Ceny[poziom].Netto, Ceny[poziom].Brutto);
        }

        /// <summary>
        /// The body is empty in this stub, so nothing is released and the object stays usable. In
        /// InsERT, Zamknij closes the object.
        /// </summary>
        public void Zamknij() { }
    }

    public class Miary
    {
        public string Podstawowa { get; set; }
    }

    public class KodyKreskowe
    {
        public string Podstawowy { get; set; }
    }

    /// <summary>
    /// Ceny poziomów 1..10.
    /// </summary>
    public class Ceny
    {
        readonly TwCena[] poziomy = new TwCena[10];

        internal Ceny(Towar towar)
        {
            for (int i = 0; i < poziomy.Length; i++)
                poziomy[i] = new TwCena(towar);
        }

        public TwCena this[int poziom]
        {
            get
            {
                if (poziom < 1 || poziom > poziomy.Length)
                    throw new ArgumentOutOfRangeException(nameof(poziom), "Poziom cen musi być od 1 do 10.");
                return poziomy[poziom - 1];
            }
        }

        public TwCena Wczytaj(int poziom)
        {
            return this[poziom];
        }
    }

    /// <summary>
    /// Cena poziomu: ostatnio ustawiona strona (netto albo brutto), druga liczona wg stawki VAT towaru.
    /// </summary>
    public class TwCena
    {
        readonly Towar towar;
        decimal cena;
        bool odBrutto;

        internal TwCena(Towar towar)
        {
            this.towar = towar;
        }

        public decimal Netto
        {
            get { return odBrutto ? Math.Round(cena / (1 + towar.StawkaVat / 100), 2) : cena; }
            set { cena = value; odBrutto = false; }
        }

        public decimal Brutto
        {
            get { return odBrutto ? cena : Math.Round(cena * (1 + towar.StawkaVat / 100), 2); }
            set { cena = value; odBrutto = true; }
        }
    }

    /// <summary>
    /// Lista towarów do wyboru (okno programu).
    /// </summary>
    public class TowaryLista
    {
        readonly Baza baza;
        List<int> zaznaczone = new List<int>();

        internal TowaryLista(Baza baza)
        {
            this.baza = baza;
        }

        public bool MultiSelekcja { get; set; }

        public void Wyswietl()
        {
            zaznaczone = OknoWyboru.Wybierz(baza, "Towary", "SELECT tw_Id AS Id, tw_Symbol AS Symbol, tw_Nazwa AS Nazwa FROM tw__Towar WHERE tw_Zablokowany = 0 ORDER BY tw_Symbol", MultiSelekcja);
        }

        public Iterator ZaznaczoneTowary()
        {
            return new Iterator(zaznaczone.ConvertAll(id => (object)new Towar(baza, id, true)));
        }
    }

    /// <summary>
    /// Obiekty zaznaczone na liście.
    /// </summary>
    public class Iterator : IEnumerable
    {
        readonly List<object> elementy;

        internal Iterator(List<object> elementy)
        {
            this.elementy = elementy;
        }

        public int LiczbaElementow { get { return elementy.Count; } }

        public IEnumerator GetEnumerator()
        {
            return elementy.GetEnumerator();
        }
    }
}
