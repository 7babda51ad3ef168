/*
 * Holds the settings of one import scheme: document type and warehouse, currency and VAT kind, the
 * field mapping, where the source file comes from, and how goods and contractors are recognised,
 * added or updated. The constructor and property initialisers set the defaults. The two check
 * methods tell whether a goods or contractor symbol was picked by hand. WypelnijNaPodstawie copies
 * another scheme's settings into this one while keeping this scheme's name.
 */
using zenrilor.PreEncjeERP;
using NormeTor;
using System;
using System.Collections.Generic;
using System.Linq;


namespace zensatia
{
    public class SchematImportu
    {
        //Ogólne
        public String Nazwa { get; set; }
        public ETypPliku TypPliku { get; set; }
        public ETypZrodla TypZrodla { get; set; }
        public TypyDokumentow_HandloMag TypDokumentu { get; set; }
        public Boolean NadpisujTypDokumentu { get; set; }
        public Magazyn Magazyn { get; set; }
        public KategoriaDokumentu Kategoria { get; set; }
        public ESkutekMagazynowy SkutekMagazynowy { get; set; }
        public bool RezerwujStanyZK { get; set; }
        /// <summary>
        /// The initialiser runs before the constructor body, so every new scheme starts in PLN.
        /// </summary>
        public String Waluta { get; set; } = "PLN";
        /// <summary>
        /// Null leaves the VAT transaction kind unset; it lines up with the automatic choice whose
        /// value is null.
        /// </summary>
        public Nullable<ERodzajTransakcjiVAT> RodzajTransakcjiVat { get; set; } = null;
        //Mapowanie
        public List<ZmapowanePoleSchematu> ListaZmapowanychPolSchematu { get; set; }
        //CSV, XML
        public PolaczenieFTP DanePolaczeniaFTP { get; set; }
        public String Sciezka { get; set; }
        public CsvUstawienia CsvUstawienia { get; set; }
        //Excel
        public int NrArkuszaExcel { get; set; }
        //Towar
        public ERozpoznajTowarWg RozpoznawanieTowarow { get; set; }
        public string TowarWybrany_Symbol { get; set; }
        public bool TowarNieDodawajAutomatycznie { get; set; }
        public bool AktualizujTowary { get; set; }
        public bool ZapisujMimoBleduImportuPozycji { get; set; }
        public bool DopisujTransportGdyZerowy { get; set; }
        //Kontrahent
        public ERozpoznajKontrahentaWg RozpoznawanieKontrahentow { get; set; }
        public string KontrahentWybrany_Symbol { get; set; }
        public bool KontrahentNieDodawajAutomatycznie { get; set; }
        /// <summary>
        /// Starts true, unlike the other contractor flags, which default to false.
        /// </summary>
        public Boolean KontrahentAktualizujODaneZPliku { get; set; } = true;
        public Boolean KontrahentAktualizujZGus { get; set; }
        //inne
        public ELiczCenyWg LiczCenyWg { get; set; }
        public bool UsuwajPwPrzedImportem { get; set; }
        public bool PomijajRezerwacje { get; set; }
        public bool PomijajNumerDokumentuZPliku { get; set; }

        /// <summary>
        /// Defaults: an empty mapping list, document type FS, no CSV settings, sheet 1 and net
        /// prices. The mapping list is never null on a new scheme, which WypelnijNaPodstawie relies
        /// on when it copies from one.
        /// </summary>
        public SchematImportu()
        {
            ListaZmapowanychPolSchematu = new List<ZmapowanePoleSchematu>();
            TypDokumentu = TypyDokumentow_HandloMag.FS;
            CsvUstawienia = null;
            NrArkuszaExcel = 1;
            LiczCenyWg = ELiczCenyWg.Netto;
        }

        /// <summary>
        /// True only when the symbol is neither null nor empty. For example, " " counts as chosen,
        /// while "" does not.
        /// </summary>
        public bool TowarWybranyRecznie()
        {
            if (TowarWybrany_Symbol == null)
                return false;
            if ((TowarWybrany_Symbol != null) & (TowarWybrany_Symbol == ""))
                return false;
            return true;
        }

        /// <summary>
        /// Same rule as TowarWybranyRecznie, applied to the contractor symbol.
        /// </summary>
        public bool KontrahentyWybranyRecznie()
        {
            if (KontrahentWybrany_Symbol == null)
                return false;
            if ((KontrahentWybrany_Symbol != null) & (KontrahentWybrany_Symbol == ""))
                return false;
            return true;
        }

        /// <summary>
        /// Nazwa and PomijajNumerDokumentuZPliku are not copied, so they keep this scheme's own
        /// values. A null schemat, or a null mapping list in it, throws.
        /// </summary>
        public void WypelnijNaPodstawie(SchematImportu schemat)
        {
            TypPliku = schemat.TypPliku;
            TypZrodla = schemat.TypZrodla;
            TypDokumentu = schemat.TypDokumentu;
            NadpisujTypDokumentu = schemat.NadpisujTypDokumentu;
            Magazyn = schemat.Magazyn;
            Kategoria = schemat.Kategoria;
            SkutekMagazynowy = schemat.SkutekMagazynowy;
            RezerwujStanyZK = schemat.RezerwujStanyZK;
            Waluta = schemat.Waluta;
            RodzajTransakcjiVat = schemat.RodzajTransakcjiVat;
            // ToList makes a new list, so adding or removing mappings later does not touch the
            // source scheme; the mapping objects themselves are still shared.
            ListaZmapowanychPolSchematu = schemat.ListaZmapowanychPolSchematu.ToList();
            // Assigned directly, so the target and source share the same FTP connection and CSV
            // settings objects if these are reference types.
            DanePolaczeniaFTP = schemat.DanePolaczeniaFTP; 
            Sciezka = schemat.Sciezka;
            CsvUstawienia = schemat.CsvUstawienia;
            NrArkuszaExcel = schemat.NrArkuszaExcel;
            RozpoznawanieTowarow = schemat.RozpoznawanieTowarow;
            TowarWybrany_Symbol = schemat.TowarWybrany_Symbol;
            TowarNieDodawajAutomatycznie = schemat.TowarNieDodawajAutomatycznie;
            AktualizujTowary = schemat.AktualizujTowary;
            ZapisujMimoBleduImportuPozycji = schemat.ZapisujMimoBleduImportuPozycji;
            DopisujTransportGdyZerowy = schemat.DopisujTransportGdyZerowy;
            RozpoznawanieKontrahentow = schemat.RozpoznawanieKontrahentow;
            KontrahentWybrany_Symbol = schemat.KontrahentWybrany_Symbol;
            KontrahentNieDodawajAutomatycznie = schemat.KontrahentNieDodawajAutomatycznie;
            KontrahentAktualizujODaneZPliku = schemat.KontrahentAktualizujODaneZPliku;
            KontrahentAktualizujZGus = schemat.KontrahentAktualizujZGus;
            LiczCenyWg = schemat.LiczCenyWg;
            UsuwajPwPrzedImportem = schemat.UsuwajPwPrzedImportem;
            PomijajRezerwacje = schemat.PomijajRezerwacje;
        }
    }
}
