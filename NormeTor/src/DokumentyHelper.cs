/*
 * Creates a document in the Subiekt session held by NormeTorCore from a PreDokument, choosing the
 * creation routine by the document's type. The constructor copies the session, its database
 * connection and the document manager from the core object. It also builds a GusGetter client from
 * the URL and token in the core's settings.
 */
using zenrilor.PreEncjeERP;
using InsERT;
using System;
using System.Linq;
using System.ComponentModel;
using GusGetterClient;

namespace NormeTor
{
    public partial class DokumentyHelper
    {

        private Subiekt Sub;
        private ADODB.Connection SubConn;
        public SuDokumentyManager DokManager;
        public BackgroundWorker Worker { get; set; }

        public PostepPrac OnPostepPrac;
        public PostepPracZOpisem OnPostepPracZOpisem;

        //Konstruktor
        public DokumentyHelper(NormeTorCore core)
        {
            SubConn = core.Sub.Baza.Polaczenie;
            Sub = core.Sub;
            DokManager = Sub.SuDokumentyManager;
            NormeTor = core;

            // The client is built once per helper from the settings current at construction.
            GusGetter = new Executor(core.Ustawienia.GusGetterUrl, core.Ustawienia.GusGetterToken);
        }

        NormeTorCore NormeTor;
        Executor GusGetter;

        /// <summary>
        /// Type checks run in this order and the first match wins, so ZK and ZD are tested before
        /// the purchase group. A type matching no group throws instead of returning an id.
        /// </summary>
        public string Utworz(PreDokument preDokument)
        {
            var id = "";

            if (TypyDokumentow_HandloMag.Sprzedazowe().Any(t => t.Typ == preDokument.TypDokumentu))
                id = UtworzDokSprzedazowy(preDokument);
            else if (preDokument.TypDokumentu == ETypDokumentu_HandloMag.ZK)
                id = UtworzZK(preDokument);
            else if (preDokument.TypDokumentu == ETypDokumentu_HandloMag.ZD)
                id = UtworzZD(preDokument);
            else if (TypyDokumentow_HandloMag.Zakupowe().Any(t => t.Typ == preDokument.TypDokumentu))
                id = UtworzDokZakupu(preDokument);
            else if (TypyDokumentow_HandloMag.Wewnetrzne().Any(t => t.Typ == preDokument.TypDokumentu))
                id = UtworzWewnetrzny(preDokument);
            else if (TypyDokumentow_HandloMag.Magazynowe().Any(t => t.Typ == preDokument.TypDokumentu))
                id = UtworzMagazynowy(preDokument);
            else
                throw new Exception("Nieobsługiwany typ dokumentu: "+preDokument.TypDokumentu.Value.ToString());

            return id;
        }
    }
}
