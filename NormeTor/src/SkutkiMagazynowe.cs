/*
 * Gives the two ESkutekMagazynowy values, Wywolaj and Wycofaj, fixed labelled instances, and the
 * private constructor keeps these the only ones. ToString returns the label. PobierzListe returns
 * both, in that order, in a new list on each call, so callers can change the list without touching
 * the shared instances' set.
 */
using zenrilor.PreEncjeERP;
using System.Collections.Generic;

namespace NormeTor
{
    public sealed class SkutkiMagazynowe
    {
        public static readonly SkutkiMagazynowe Wywolaj = new SkutkiMagazynowe(ESkutekMagazynowy.Wywolaj, "Wywołaj skutek");
        public static readonly SkutkiMagazynowe Wycofaj = new SkutkiMagazynowe(ESkutekMagazynowy.Wycofaj, "Wycofaj skutek");
       
        public ESkutekMagazynowy Skutek { get; set; }
        public string Nazwa { get; set; }
        SkutkiMagazynowe(ESkutekMagazynowy skutek, string nazwa)
        {
            this.Skutek = skutek;
            this.Nazwa = nazwa;
        }

        public override string ToString()
        {
            return this.Nazwa;
        }

        public static List<SkutkiMagazynowe> PobierzListe()
        {
            List<SkutkiMagazynowe> lista = new List<SkutkiMagazynowe>
            {
                SkutkiMagazynowe.Wywolaj,
                SkutkiMagazynowe.Wycofaj
            };
            return lista;
        }
    }
}
