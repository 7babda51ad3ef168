/*
 * Routes an erpLinker EDocument to the creator for its type and returns that creator's string
 * result. ZamowienieOdbiorcy and Zamowienie go to UtworzDokSprzedazowy, ZamowienieOd and
 * ZamowienieDo to UtworzZK, ZamowienieOdDost to UtworzZD, ZapytanieOfertowe to UtworzDokZakupu,
 * and DostawaOdbiorcy and DostawaOd to UtworzMagazynowy. A missing or unlisted type throws before
 * anything is created.
 */
using InsERT;
using zenrilor.PreEncjeERP;
using System;

namespace NormeTor
{
    public partial class DokumentyHelper
    {
        public string Utworz(erpLinker_EDI_XML.EDocument preDokument)
        {
            string resp = "";

            // A null Type is rejected first; otherwise every comparison below would be false and
            // the error would name an empty type.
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
                throw new Exception("Nieobsługiwany typ dokumentu: " + preDokument.Type);
            }

            return resp;
        }
    }
}
