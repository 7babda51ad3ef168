/*
 * Wraps each ERozpoznajKontrahentaWg value in a fixed, labelled instance, so the ways of matching
 * a contractor can be offered as readable choices. The private constructor limits the set to the
 * five static fields. ToString returns Nazwa, so printing an item shows its label. PobierzListe
 * returns all five in a fixed order.
 */
using zenrilor.PreEncjeERP;
using System.Collections.Generic;

namespace NormeTor
{
    public sealed class RozpoznawanieKlientow
    {
        public static readonly RozpoznawanieKlientow SymbolKh = new RozpoznawanieKlientow(ERozpoznajKontrahentaWg.Symbol, "Symbol");
        public static readonly RozpoznawanieKlientow NazwaKh = new RozpoznawanieKlientow(ERozpoznajKontrahentaWg.Nazwa, "Nazwa");
        public static readonly RozpoznawanieKlientow NIPKh = new RozpoznawanieKlientow(ERozpoznajKontrahentaWg.NIP, "NIP");
        public static readonly RozpoznawanieKlientow EMailKh = new RozpoznawanieKlientow(ERozpoznajKontrahentaWg.EMail, "EMail");
        public static readonly RozpoznawanieKlientow Dowolne = new RozpoznawanieKlientow(ERozpoznajKontrahentaWg.Dowolne, "Dowolne");

        public ERozpoznajKontrahentaWg RozpoznawanieWg { get; set; }

        public string Nazwa { get; set; }
        /// <summary>
        /// Private, so no instances exist beyond the five static fields above.
        /// </summary>
        RozpoznawanieKlientow(ERozpoznajKontrahentaWg rozpoznawajWg, string nazwa)
        {
            this.RozpoznawanieWg = rozpoznawajWg;
            this.Nazwa = nazwa;
        }

        public override string ToString()
        {
            return this.Nazwa;
        }

        /// <summary>
        /// Builds a new list on each call, so a caller may add or remove items without affecting
        /// other callers, though the items themselves are the shared static instances.
        /// </summary>
        public static List<RozpoznawanieKlientow> PobierzListe()
        {
            List<RozpoznawanieKlientow> lista = new List<RozpoznawanieKlientow>
            {
                RozpoznawanieKlientow.SymbolKh,
                RozpoznawanieKlientow.NazwaKh,
                RozpoznawanieKlientow.NIPKh,
                RozpoznawanieKlientow.EMailKh,
                RozpoznawanieKlientow.Dowolne
            };
            return lista;
        }
    }
}
