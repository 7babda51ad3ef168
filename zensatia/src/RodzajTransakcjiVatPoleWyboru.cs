/*
 * Defines a fixed set of named choices, each pairing a display label with a VAT transaction kind
 * from ERodzajTransakcjiVAT, or null for the automatic choice. The static fields are shared,
 * single instances, and Wszystkie gathers them into a list in display order: the automatic choice
 * first, then sales, then purchases. The class does not override Equals, so a choice made with
 * either constructor never equals a static field by reference; compare RodzajTransakcjiVAT values
 * to match it against one.
 */
using zenrilor.PreEncjeERP;
using System.Collections.Generic;

namespace zensatia
{
    public sealed class RodzajTransakcjiVatPoleWyboru
    {
        /// <summary>
        /// Sales choices; the label text is what a user sees and the second argument is the value
        /// the choice stands for.
        /// </summary>
        public static readonly RodzajTransakcjiVatPoleWyboru SP_Krajowa = new RodzajTransakcjiVatPoleWyboru("Sprzedaż - krajowa (S)", ERodzajTransakcjiVAT.S);
        public static readonly RodzajTransakcjiVatPoleWyboru SP_WDT = new RodzajTransakcjiVatPoleWyboru("Sprzedaż - WDT", ERodzajTransakcjiVAT.WDT);
        public static readonly RodzajTransakcjiVatPoleWyboru SP_EX = new RodzajTransakcjiVatPoleWyboru("Sprzedaż - poza UE (EX)", ERodzajTransakcjiVAT.EX);
        public static readonly RodzajTransakcjiVatPoleWyboru SP_WTTD = new RodzajTransakcjiVatPoleWyboru("Sprzedaż - trójstronna dostawa (WTTD)", ERodzajTransakcjiVAT.WTTD);
        public static readonly RodzajTransakcjiVatPoleWyboru SP_EXU = new RodzajTransakcjiVatPoleWyboru("Sprzedaż - eksport usług (EXU)", ERodzajTransakcjiVAT.EXU);
        public static readonly RodzajTransakcjiVatPoleWyboru SP_SPTK = new RodzajTransakcjiVatPoleWyboru("Sprzedaż - poza terytorium kraju (SPTK)", ERodzajTransakcjiVAT.SPTK);
        /// <summary>
        /// The label shows OOs but the stored kind is ERodzajTransakcjiVAT.OO, so code matching on
        /// the value must use OO.
        /// </summary>
        public static readonly RodzajTransakcjiVatPoleWyboru SP_OOs = new RodzajTransakcjiVatPoleWyboru("Sprzedaż - odwrotne obciązenie (OOs)", ERodzajTransakcjiVAT.OO);
        public static readonly RodzajTransakcjiVatPoleWyboru SP_OOu = new RodzajTransakcjiVatPoleWyboru("Sprzedaż - odwrotne obciązenie dla usług (OOu)", ERodzajTransakcjiVAT.OOU);
        public static readonly RodzajTransakcjiVatPoleWyboru SP_WSTO = new RodzajTransakcjiVatPoleWyboru("Sprzedaż - WSTO-SK", ERodzajTransakcjiVAT.WSTO);
        public static readonly RodzajTransakcjiVatPoleWyboru SP_WSTOOSS = new RodzajTransakcjiVatPoleWyboru("Sprzedaż - WSTO-OSS", ERodzajTransakcjiVAT.WSTOOSS);



        /// <summary>
        /// Purchase choices; this one's label shows Z while the stored kind is
        /// ERodzajTransakcjiVAT.K.
        /// </summary>
        public static readonly RodzajTransakcjiVatPoleWyboru ZAK_Krajowy = new RodzajTransakcjiVatPoleWyboru("Zakup - krajowy (Z)", ERodzajTransakcjiVAT.K);
        public static readonly RodzajTransakcjiVatPoleWyboru ZAK_WNT = new RodzajTransakcjiVatPoleWyboru("Zakup - WNT", ERodzajTransakcjiVAT.WNT);
        public static readonly RodzajTransakcjiVatPoleWyboru ZAK_IM = new RodzajTransakcjiVatPoleWyboru("Zakup - import towarów spoza UE (IM)", ERodzajTransakcjiVAT.IM);
        public static readonly RodzajTransakcjiVatPoleWyboru ZAK_WTTN = new RodzajTransakcjiVatPoleWyboru("Zakup - trójstronne nabycie (WTTN)", ERodzajTransakcjiVAT.WTTN);
        public static readonly RodzajTransakcjiVatPoleWyboru ZAK_IMU = new RodzajTransakcjiVatPoleWyboru("Zakup - import usług (IMU)", ERodzajTransakcjiVAT.IMU);
        public static readonly RodzajTransakcjiVatPoleWyboru ZAK_OOz = new RodzajTransakcjiVatPoleWyboru("Zakup - odwrotne obciązenie (OOz)", ERodzajTransakcjiVAT.OOZ);
        public static readonly RodzajTransakcjiVatPoleWyboru ZAK_ITPU = new RodzajTransakcjiVatPoleWyboru("Zakup - ITPU", ERodzajTransakcjiVAT.ITPU);
        public static readonly RodzajTransakcjiVatPoleWyboru ZAK_OODT = new RodzajTransakcjiVatPoleWyboru("Zakup - odwrotne obciązenie (OODT)", ERodzajTransakcjiVAT.OODT);
        public static readonly RodzajTransakcjiVatPoleWyboru ZAK_WNTST = new RodzajTransakcjiVatPoleWyboru("Zakup - WNTST", ERodzajTransakcjiVAT.WNTST);
        public static readonly RodzajTransakcjiVatPoleWyboru ZAK_WNTPS = new RodzajTransakcjiVatPoleWyboru("Zakup - WNTPS", ERodzajTransakcjiVAT.WNTPS);

        /// <summary>
        /// The only choice with a null kind, matching the null default of
        /// SchematImportu.RodzajTransakcjiVat.
        /// </summary>
        public static readonly RodzajTransakcjiVatPoleWyboru Automatyczny = new RodzajTransakcjiVatPoleWyboru("Automatyczna", null);

        /// <summary>
        /// Nullable so that the automatic choice can carry no kind at all.
        /// </summary>
        public ERodzajTransakcjiVAT? RodzajTransakcjiVAT { get; set; }

        public string Nazwa { get; set; }

        /// <summary>
        /// Leaves both Nazwa and RodzajTransakcjiVAT null until they are set.
        /// </summary>
        public RodzajTransakcjiVatPoleWyboru() {
        }

        public RodzajTransakcjiVatPoleWyboru(string nazwa, ERodzajTransakcjiVAT? rodzajTransakcjiVAT)
        {
            this.RodzajTransakcjiVAT = rodzajTransakcjiVAT;
            this.Nazwa = nazwa;
        }

        /// <summary>
        /// Builds a new list on each call with 21 entries (1 automatic, 10 sales, 10 purchases).
        /// Callers may add to or reorder it freely, but the entries are the shared static
        /// instances, so setting Nazwa or RodzajTransakcjiVAT on one changes it everywhere.
        /// </summary>
        public static System.Collections.Generic.List<RodzajTransakcjiVatPoleWyboru> Wszystkie()
        {
            return new System.Collections.Generic.List<RodzajTransakcjiVatPoleWyboru>
            {
                Automatyczny,

				// sprzedaz
                SP_Krajowa,
                SP_WDT,
                SP_EX,
                SP_WTTD,
                SP_EXU,
                SP_SPTK,
                SP_OOs,
                SP_OOu,
                SP_WSTO,
                SP_WSTOOSS,

				// zakup
                ZAK_Krajowy,
                ZAK_WNT,
                ZAK_IM,
                ZAK_WTTN,
                ZAK_IMU,
                ZAK_OOz,
                ZAK_ITPU,
                ZAK_OODT,
                ZAK_WNTST,
                ZAK_WNTPS
            };
        }
    }
}
