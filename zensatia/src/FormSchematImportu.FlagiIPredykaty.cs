/*
 * Matches lookup entries against the schema being built and holds CSV reading settings. Each
 * predicate compares one field of a candidate item with the matching field of tworzonySchemat and
 * returns true on equality, so results follow whatever that schema holds at call time. Four static
 * flags hold form state, and CsvUstawienia bundles encoding, separators and header handling with
 * shared defaults.
 */
using System.Windows.Forms;
using System.Xml.Serialization;

using NormeTor;

using zenrilor.PreEncjeERP;


namespace zensatia
{
    public partial class FormSchematImportu : Form
    {
        /// <summary>
        /// Being static, these flags are shared by every instance of the form rather than kept per
        /// window.
        /// </summary>
        private static bool ZmianaCheckBoxa = false;
        private static bool WczytywanieArkusza = false;
        private static bool SchematZrobiony = false;
        private static bool NowySchemat = true;

        #region predicates
        private bool SprawdzWalute(NormeTor.Waluta x)
        {
            return x.Symbol == tworzonySchemat.Waluta;
        }

        private bool SprawdzRodzajTransakcjiVAT(RodzajTransakcjiVatPoleWyboru x)
        {
            return x.RodzajTransakcjiVAT == tworzonySchemat.RodzajTransakcjiVat;
        }

        /// <summary>
        /// Reads the nested Typ, so tworzonySchemat.TypDokumentu must be set before this runs; the
        /// same holds for Kategoria and Magazyn below.
        /// </summary>
        private bool SprawdzTypDokumentu(NormeTor.TypyDokumentow_HandloMag t)
        {
            return t.Typ == tworzonySchemat.TypDokumentu.Typ;
        }

        private bool SprawdzKategorieDokumentu(NormeTor.KategoriaDokumentu k)
        {
            return k.Nazwa == tworzonySchemat.Kategoria.Nazwa;
        }

        private bool SprawdzMagazyn(NormeTor.Magazyn m)
        {
            return m.Symbol == tworzonySchemat.Magazyn.Symbol;
        }

        private bool SprawdzSkutekMagazynowy(NormeTor.SkutkiMagazynowe s)
        {
            return s.Skutek == tworzonySchemat.SkutekMagazynowy;
        }

        private bool SprawdzRozpoznawanieTowarow(NormeTor.RozpoznawanieTowarow r)
        {
            return r.RozpoznawanieWg == tworzonySchemat.RozpoznawanieTowarow;
        }

        private bool SprawdzRozpoznawanieKlientow(NormeTor.RozpoznawanieKlientow r)
        {
            return r.RozpoznawanieWg == tworzonySchemat.RozpoznawanieKontrahentow;
        }
        #endregion
    }

    public class CsvUstawienia
    {
        public string Kodowanie { get; set; }
        public char SeparatorTekstu { get; set; }
        public char SeparatorKolumn { get; set; }
        public bool PierwszyWierszNaglowkiem { get; set; }

        /// <summary>
        /// Reflection sees the optional-parameter constructor as taking four arguments, so this is
        /// the only parameterless one; new CsvUstawienia() resolves here with the same defaults.
        /// </summary>
        public CsvUstawienia()
        {
            Kodowanie = "utf-8";
            SeparatorKolumn = ';';
            SeparatorTekstu = '\'';
            PierwszyWierszNaglowkiem = true;
        }

        /// <summary>
        /// Omitted arguments take the defaults, e.g. new CsvUstawienia(separatorKolumn: ',') keeps
        /// utf-8, apostrophe quoting and a header row.
        /// </summary>
        public CsvUstawienia(
            string kodowanie = "utf-8",
            char separatorKolumn = ';',
            char separatorTekstu = '\'',
            bool pierwszyWierszNaglowkiem = true)
        {
            Kodowanie = kodowanie;
            SeparatorKolumn = separatorKolumn;
            SeparatorTekstu = separatorTekstu;
            PierwszyWierszNaglowkiem = pierwszyWierszNaglowkiem;
        }
    }
}
