/*
 * Wraps each ERozpoznajTowarWg value in a fixed, labelled instance, for choosing how a product is
 * matched. The private constructor keeps the set to the sixteen static fields, and ToString
 * returns each one's Nazwa. Two static methods build fresh lists from those shared instances: a
 * full one holding every option, and a basic one limited to five of them.
 */
using zenrilor.PreEncjeERP;
using System.Collections.Generic;

namespace NormeTor
{
    public sealed class RozpoznawanieTowarow
    {
        public static readonly RozpoznawanieTowarow Symbol = new RozpoznawanieTowarow(ERozpoznajTowarWg.Symbol, "Symbol");
        public static readonly RozpoznawanieTowarow SymbolDostawcy = new RozpoznawanieTowarow(ERozpoznajTowarWg.SymbolDostawcy, "Symbol u Dostawcy");
        /// <summary>
        /// NazwaTw wraps NazwaTowaru, so field names, enum names and labels do not always match;
        /// map by RozpoznawanieWg rather than by any name.
        /// </summary>
        public static readonly RozpoznawanieTowarow NazwaTw = new RozpoznawanieTowarow(ERozpoznajTowarWg.NazwaTowaru, "Nazwa");
        public static readonly RozpoznawanieTowarow KodKreskowy = new RozpoznawanieTowarow(ERozpoznajTowarWg.KodKreskowy, "Kod kreskowy");
        public static readonly RozpoznawanieTowarow Uwagi = new RozpoznawanieTowarow(ERozpoznajTowarWg.Uwagi, "Uwagi");
        public static readonly RozpoznawanieTowarow Opis = new RozpoznawanieTowarow(ERozpoznajTowarWg.Opis, "Opis");
        /// <summary>
        /// PW1 to PW8 each wrap the enum value of the same name, and the number is repeated in the
        /// label, e.g. PW3 shows as "Pole własne 3".
        /// </summary>
        public static readonly RozpoznawanieTowarow PW1 = new RozpoznawanieTowarow(ERozpoznajTowarWg.PW1, "Pole własne 1");
        public static readonly RozpoznawanieTowarow PW2 = new RozpoznawanieTowarow(ERozpoznajTowarWg.PW2, "Pole własne 2");
        public static readonly RozpoznawanieTowarow PW3 = new RozpoznawanieTowarow(ERozpoznajTowarWg.PW3, "Pole własne 3");
        public static readonly RozpoznawanieTowarow PW4 = new RozpoznawanieTowarow(ERozpoznajTowarWg.PW4, "Pole własne 4");
        public static readonly RozpoznawanieTowarow PW5 = new RozpoznawanieTowarow(ERozpoznajTowarWg.PW5, "Pole własne 5");
        public static readonly RozpoznawanieTowarow PW6 = new RozpoznawanieTowarow(ERozpoznajTowarWg.PW6, "Pole własne 6");
        public static readonly RozpoznawanieTowarow PW7 = new RozpoznawanieTowarow(ERozpoznajTowarWg.PW7, "Pole własne 7");
        public static readonly RozpoznawanieTowarow PW8 = new RozpoznawanieTowarow(ERozpoznajTowarWg.PW8, "Pole własne 8");
        /// <summary>
        /// PW_Dowolne wraps PW_dowolne and Dowolne wraps Dowolne; they are two separate options
        /// with separate labels.
        /// </summary>
        public static readonly RozpoznawanieTowarow PW_Dowolne = new RozpoznawanieTowarow(ERozpoznajTowarWg.PW_dowolne, "Pole własne dowolne");
        public static readonly RozpoznawanieTowarow Dowolne = new RozpoznawanieTowarow(ERozpoznajTowarWg.Dowolne, "Dowolne pole");

        public ERozpoznajTowarWg RozpoznawanieWg { get; set; }

        public string Nazwa { get; set; }
        /// <summary>
        /// Private, so no instances exist beyond the static fields above.
        /// </summary>
        RozpoznawanieTowarow(ERozpoznajTowarWg rozpoznawajWg, string nazwa)
        {
            this.RozpoznawanieWg = rozpoznawajWg;
            this.Nazwa = nazwa;
        }

        public override string ToString()
        {
            return this.Nazwa;
        }

        /// <summary>
        /// Returns all sixteen instances in declaration order; a new static field appears in this
        /// list only once it is added here as well.
        /// </summary>
        public static List<RozpoznawanieTowarow> PobierzListePelna()
        {
            List<RozpoznawanieTowarow> lista = new List<RozpoznawanieTowarow>
            {
                RozpoznawanieTowarow.Symbol,
                RozpoznawanieTowarow.SymbolDostawcy,
                RozpoznawanieTowarow.NazwaTw,
                RozpoznawanieTowarow.KodKreskowy,
                RozpoznawanieTowarow.Uwagi,
                RozpoznawanieTowarow.Opis,
                RozpoznawanieTowarow.PW1,
                RozpoznawanieTowarow.PW2,
                RozpoznawanieTowarow.PW3,
                RozpoznawanieTowarow.PW4,
                RozpoznawanieTowarow.PW5,
                RozpoznawanieTowarow.PW6,
                RozpoznawanieTowarow.PW7,
                RozpoznawanieTowarow.PW8,
                RozpoznawanieTowarow.PW_Dowolne,
                RozpoznawanieTowarow.Dowolne
            };
                return lista;
        }
        /// <summary>
        /// Returns five instances, Symbol, SymbolDostawcy, NazwaTw, KodKreskowy and Opis, in their
        /// full-list order. Uwagi, the PW options and both Dowolne options are absent, so searching
        /// this list for a setting such as PW2 finds nothing.
        /// </summary>
        public static List<RozpoznawanieTowarow> PobierzListePodstawowa()
        {
            List<RozpoznawanieTowarow> lista = new List<RozpoznawanieTowarow>
            {
                RozpoznawanieTowarow.Symbol,
                RozpoznawanieTowarow.SymbolDostawcy,
                RozpoznawanieTowarow.NazwaTw,
                RozpoznawanieTowarow.KodKreskowy,
                RozpoznawanieTowarow.Opis
            };
            return lista;
        }
    }
}
