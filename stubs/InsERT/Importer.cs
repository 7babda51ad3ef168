// Stand-in programu ERP (InsERT): import dokumentów z pliku EDI++ (.epp). Czyta sekcje [INFO],
// [NAGLOWEK] i [ZAWARTOSC]; z nagłówka dokumentu: typ (pole 1), numer pełny (7), kontrahenta (12-18) i datę
// wystawienia (22), z pozycji: symbol towaru (3), jednostkę (10), ilość (11), ceny netto/brutto (14/15) i
// stawkę VAT (16). Towary muszą być w kartotece; kontrahent nieznany z symbolu i NIP jest dodawany.
// Błędy trafiają do BledyWykonania.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace InsERT
{
    public enum WczytajEnum { gtaWczytajDokumenty = 1 }

    /// <summary>
    /// Nazwa wartości bez przedrostka gtaSubiektDokument to symbol rodzaju dokumentu.
    /// </summary>
    public enum SubiektDokumentEnum
    {
        gtaSubiektDokumentFS, gtaSubiektDokumentFZ, gtaSubiektDokumentPA, gtaSubiektDokumentPAi, gtaSubiektDokumentPW, gtaSubiektDokumentPZ,
        gtaSubiektDokumentPZv, gtaSubiektDokumentRR, gtaSubiektDokumentRW, gtaSubiektDokumentWZ, gtaSubiektDokumentWZv, gtaSubiektDokumentZD,
        gtaSubiektDokumentZK
    }

    public class Importer
    {
        readonly Subiekt sub;
        readonly ImBledyWykonania bledy = new ImBledyWykonania();
        readonly List<KeyValuePair<List<string>, List<List<string>>>> dokumenty = new List<KeyValuePair<List<string>, List<List<string>>>>();

        internal Importer(Subiekt sub)
        {
            this.sub = sub;
        }

        public ImBledyWykonania BledyWykonania { get { return bledy; } }

        public bool WczytajPlik(string Plik, WczytajEnum Typ)
        {
            bledy.Lista.Clear();
            dokumenty.Clear();
            if (!File.Exists(Plik))
                return bledy.Dodaj("Nie znaleziono pliku " + Plik + ".");
            string[] linie = File.ReadAllLines(Plik, Encoding.GetEncoding(1250));
            if (Array.FindIndex(linie, l => l.Trim() == "[INFO]") < 0)
                return bledy.Dodaj("Plik " + Path.GetFileName(Plik) + " nie jest plikiem EDI++ (brak sekcji [INFO]).");
            for (int i = 0; i < linie.Length; i++)
            {
                if (linie[i].Trim() != "[NAGLOWEK]" || i + 1 >= linie.Length)
                    continue;
                List<string> naglowek = Pola(linie[i + 1]);
                if (RodzajDokumentu.Wszystkie.Find(r => r.Symbol == naglowek[0]) == null)
                    continue;
                List<List<string>> pozycje = new List<List<string>>();
                int j = i + 2;
                while (j < linie.Length && linie[j].Trim() == "")
                    j++;
                if (j < linie.Length && linie[j].Trim() == "[ZAWARTOSC]")
                    for (j++; j < linie.Length && !linie[j].TrimStart().StartsWith("["); j++)
                        if (linie[j].Trim() != "")
                            pozycje.Add(Pola(linie[j]));
                if (pozycje.Count == 0)
                    return bledy.Dodaj("Dokument " + Pole(naglowek, 7) + " nie ma pozycji.");
                dokumenty.Add(new KeyValuePair<List<string>, List<List<string>>>(naglowek, pozycje));
            }
            if (dokumenty.Count == 0)
                return bledy.Dodaj("Plik nie zawiera dokumentów.");
            return true;
        }

        /// <summary>
        /// Zapisuje wczytane dokumenty podanego rodzaju na magazynie bieżącym programu.
        /// </summary>
        public bool ZapiszObiekt(int Zakres, SubiektDokumentEnum Typ)
        {
            bledy.Lista.Clear();
            string symbol = Typ.ToString().Substring("gtaSubiektDokument".Length);
            bool wynik = false;
            foreach (KeyValuePair<List<string>, List<List<string>>> d in dokumenty)
            {
                if (d.Key[0] != symbol)
                    continue;
                try
                {
                    Zapisz(d.Key, d.Value);
                    wynik = true;
                }
                catch (Exception ex)
                {
                    return bledy.Dodaj("Dokument " + Pole(d.Key, 7) + ": " + ex.Message);
                }
            }
            if (!wynik)
                bledy.Dodaj("Plik nie zawiera dokumentów " + symbol + ".");
            return wynik;
        }

        public void Zamknij()
        {
            dokumenty.Clear();
        }

        void Zapisz(List<string> n, List<List<string>> pozycje)
        {
            SuDokument dok = sub.SuDokumentyManager.Dodaj(n[0]);
            dok.NumerOryginalny = Pole(n, 7);
            if (Pole(n, 22).Length >= 8)
                dok.DataWystawienia = DateTime.ParseExact(Pole(n, 22).Substring(0, 8), "yyyyMMdd", CultureInfo.InvariantCulture);
            bool odNetto = Pole(n, 26) != "0";
            dok.LiczonyOdCenBrutto = !odNetto;
            if (Pole(n, 12) != "")
                dok.KontrahentId = Kontrahent(n);
            foreach (List<string> p in pozycje)
            {
                if (!sub.TowaryManager.Istnieje(Pole(p, 3)))
                    throw new InvalidOperationException("Nie znaleziono towaru o symbolu " + Pole(p, 3) + ".");
                Towar towar = sub.TowaryManager.Wczytaj(Pole(p, 3));
                SuPozycja poz = dok.Pozycje.Dodaj(towar.Identyfikator);
                poz.IloscJm = Liczba(Pole(p, 11));
                if (Pole(p, 10) != "")
                    poz.Jm = Pole(p, 10);
                object idVat = sub.Baza.Wartosc("SELECT vat_Id FROM sl_StawkaVAT WHERE vat_Stawka = ? ORDER BY vat_Id", Liczba(Pole(p, 16)));
                if (idVat != null)
                    poz.VatId = Convert.ToInt32(idVat);
                if (odNetto)
                    poz.CenaNettoPrzedRabatem = Liczba(Pole(p, 14));
                else
                    poz.CenaBruttoPrzedRabatem = Liczba(Pole(p, 15));
            }
            dok.Zapisz();
        }

        int Kontrahent(List<string> n)
        {
            KontrahenciManager khManager = sub.KontrahenciManager;
            if (khManager.IstniejeWg(Pole(n, 12), KontrahentParamWyszukEnum.gtaKontrahentWgSymbolu))
                return khManager.Wczytaj(Pole(n, 12)).Identyfikator;
            if (Pole(n, 18) != "" && khManager.IstniejeWg(Pole(n, 18), KontrahentParamWyszukEnum.gtaKontrahentWgNip))
                return khManager.WczytajKontrahentaWg(Pole(n, 18), KontrahentParamWyszukEnum.gtaKontrahentWgNip).Identyfikator;
            Kontrahent kh = khManager.DodajKontrahenta();
            kh.Symbol = Pole(n, 12);
            kh.Nazwa = Pole(n, 13);
            kh.NazwaPelna = Pole(n, 14);
            kh.Miejscowosc = Pole(n, 15);
            kh.KodPocztowy = Pole(n, 16);
            kh.Ulica = Pole(n, 17);
            kh.NIP = Pole(n, 18);
            kh.Zapisz();
            return kh.Identyfikator;
        }

        static string Pole(List<string> pola, int nr)
        {
            return nr <= pola.Count ? pola[nr - 1] : "";
        }

        static decimal Liczba(string tekst)
        {
            return tekst == "" ? 0 : decimal.Parse(tekst, NumberStyles.Number, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Pola wiersza rozdzielone przecinkami, teksty w cudzysłowach ("" to cudzysłów).
        /// </summary>
        static List<string> Pola(string linia)
        {
            List<string> pola = new List<string>();
            StringBuilder pole = new StringBuilder();
            bool wCudzyslowie = false;
            for (int i = 0; i < linia.Length; i++)
            {
                char c = linia[i];
                if (wCudzyslowie && c == '"' && i + 1 < linia.Length && linia[i + 1] == '"')
                {
                    pole.Append('"');
                    i++;
                }
                else if (c == '"')
                    wCudzyslowie = !wCudzyslowie;
                else if (c == ',' && !wCudzyslowie)
                {
                    pola.Add(pole.ToString());
                    pole.Clear();
                }
                else
                    pole.Append(c);
            }
            pola.Add(pole.ToString());
            return pola;
        }
    }

    public class ImBledyWykonania : IEnumerable
    {
        internal readonly List<ImBladWykonania> Lista = new List<ImBladWykonania>();

        internal bool Dodaj(string opis)
        {
            Lista.Add(new ImBladWykonania(opis));
            return false;
        }

        public IEnumerator GetEnumerator()
        {
            return Lista.GetEnumerator();
        }
    }

    public class ImBladWykonania
    {
        internal ImBladWykonania(string opis)
        {
            Opis = opis;
        }

        public string Opis { get; }
    }
}
