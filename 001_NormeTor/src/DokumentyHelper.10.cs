using InsERT;
using zenrilor.PreEncjeERP;
using System;

namespace NormeTor
{
    public partial class DokumentyHelper
    {
        /// <summary>
        /// Maps an internal document kind to the Subiekt document kind. The first match wins, so
        /// each kind is resolved by the earliest branch that tests it.
        /// </summary>
        private SubiektDokumentEnum PobierzTypDok(ETypDokumentu_HandloMag typDok)
        {
            if (typDok == ETypDokumentu_HandloMag.RW_Costam)
            {
                return SubiektDokumentEnum.gtaSubiektDokumentZK;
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
            else if (typDok == ETypDokumentu_HandloMag.PZ_z_FZ)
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
            else if (typDok == ETypDokumentu_HandloMag.WZ_z_FS)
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
            // Any kind not matched above falls back to an FS document instead of failing, so an
            // unmapped kind produces an FS document.
            return SubiektDokumentEnum.gtaSubiektDokumentFS;
        }

        private string PobierzBledyImporteraEpp(ImBledyWykonania bledy)
        {
            string bledy_do_zgloszenia = "";
            // Each message gets "; " after it, including the last, so messages "a" and "b" give
            // "a; b; ". An empty collection gives "".
            foreach (ImBladWykonania blad in bledy)
                bledy_do_zgloszenia = bledy_do_zgloszenia + blad.Opis + "; ";

            return bledy_do_zgloszenia;
        }

        /// <summary>
        /// Picks the creation routine from the document kind and returns that routine's response
        /// unchanged.
        /// </summary>
        public string Utworz(erpLinker_EDI_XML.EDocument preDokument)
        {
            string resp = "";

            // Checked first so a missing kind gets its own message; otherwise every comparison
            // below is false and it would be reported as an unsupported type with an empty name.
            if (!preDokument.Type.HasValue)
            {
                throw new Exception("Nie ustawiono typu dokumentu EDocument");
            }

            if (preDokument.Type == erpLinker_EDI_XML.EDocumentType.ZamowienieOdbiorcy ||
                preDokument.Type == erpLinker_EDI_XML.EDocumentType.Zamowienie)
            {
                resp = UtworzDokSprzedazowy(preDokument);
            }
            else if (preDokument.Type == erpLinker_EDI_XML.EDocumentType.ZamowienieOd ||
                         preDokument.Type == erpLinker_EDI_XML.EDocumentType.ZamowienieDo)
            {
                resp = UtworzZK(preDokument);
            }
            else if (preDokument.Type == erpLinker_EDI_XML.EDocumentType.ZamowienieOdDost)
            {
                resp = UtworzZD(preDokument);
            }
            else if (preDokument.Type == erpLinker_EDI_XML.EDocumentType.ZapytanieOfertowe)
            {
                resp = UtworzDokZakupu(preDokument);
            }

            else if (preDokument.Type == erpLinker_EDI_XML.EDocumentType.DostawaOdbiorcy ||
                         preDokument.Type == erpLinker_EDI_XML.EDocumentType.DostawaOd)
            {
                resp = UtworzMagazynowy(preDokument);
            }

            else
            {
                // Unlike PobierzTypDok, this dispatch never falls back to a default and throws for
                // any kind not listed.
                throw new Exception("Nieobsługiwany typ dokumentu: " + preDokument.Type);
            }

            return resp;
        }
    }
}
