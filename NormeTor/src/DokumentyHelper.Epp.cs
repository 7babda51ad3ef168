/*
 * Maps the program's trade and warehouse document types onto the `SubiektDokumentEnum` values of
 * the InsERT library, and folds an importer's error collection into one text string. The two
 * methods share no state and can be called in any order.
 */
using InsERT;
using zenrilor.PreEncjeERP;
using System;

namespace NormeTor
{
    public partial class DokumentyHelper
    {
        /// <summary>
        /// Each listed type returns the Subiekt value with the same suffix, so
        /// `ETypDokumentu_HandloMag.PZv` gives `gtaSubiektDokumentPZv`. Branches are tested top to
        /// bottom and the first match returns.
        /// </summary>
        private SubiektDokumentEnum PobierzTypDok(ETypDokumentu_HandloMag typDok)
        {
            if (typDok == ETypDokumentu_HandloMag.RW)
            {
                return SubiektDokumentEnum.gtaSubiektDokumentRW;
            }
            else if (typDok == ETypDokumentu_HandloMag.FS)
            {
                return SubiektDokumentEnum.gtaSubiektDokumentFS;
            }
            else if (typDok == ETypDokumentu_HandloMag.FZ)
            {
                return SubiektDokumentEnum.gtaSubiektDokumentFZ;
            }
            else if (typDok == ETypDokumentu_HandloMag.PA)
            {
                return SubiektDokumentEnum.gtaSubiektDokumentPA;
            }
            else if (typDok == ETypDokumentu_HandloMag.PAi)
            {
                return SubiektDokumentEnum.gtaSubiektDokumentPAi;
            }
            else if (typDok == ETypDokumentu_HandloMag.PW)
            {
                return SubiektDokumentEnum.gtaSubiektDokumentPW;
            }
            else if (typDok == ETypDokumentu_HandloMag.PZ)
            {
                return SubiektDokumentEnum.gtaSubiektDokumentPZ;
            }
            else if (typDok == ETypDokumentu_HandloMag.PZv)
            {
                return SubiektDokumentEnum.gtaSubiektDokumentPZv;
            }
            else if (typDok == ETypDokumentu_HandloMag.RR)
            {
                return SubiektDokumentEnum.gtaSubiektDokumentRR;
            }
            else if (typDok == ETypDokumentu_HandloMag.RW)
            {
                return SubiektDokumentEnum.gtaSubiektDokumentRW;
            }
            else if (typDok == ETypDokumentu_HandloMag.WZ)
            {
                return SubiektDokumentEnum.gtaSubiektDokumentWZ;
            }
            else if (typDok == ETypDokumentu_HandloMag.WZv)
            {
                return SubiektDokumentEnum.gtaSubiektDokumentWZv;
            }
            else if (typDok == ETypDokumentu_HandloMag.ZD)
            {
                return SubiektDokumentEnum.gtaSubiektDokumentZD;
            }
            else if (typDok == ETypDokumentu_HandloMag.ZK)
            {
                return SubiektDokumentEnum.gtaSubiektDokumentZK;
            }
            // A value with no branch above falls through to `gtaSubiektDokumentFS` rather than
            // throwing, so a caller cannot tell an unmapped type from a real FS.
            return SubiektDokumentEnum.gtaSubiektDokumentFS;
        }

        /// <summary>
        /// Appends every error's `Opis` followed by "; ", so errors "A" and "B" give "A; B; " with
        /// a trailing separator. An empty collection returns an empty string.
        /// </summary>
        private string PobierzBledyImporteraEpp(ImBledyWykonania bledy)
        {
            string bledy_do_zgloszenia = "";
            foreach (ImBladWykonania blad in bledy)
                bledy_do_zgloszenia = bledy_do_zgloszenia + blad.Opis + "; ";

            return bledy_do_zgloszenia;
        }
    }
}
