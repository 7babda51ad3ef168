/*
 * Pairs each EStatusDokKSeF value with a display name in fixed shared instances; ToString returns
 * that name, so the objects can be listed directly as labels.
 */
using System.Collections.Generic;

namespace NormeTor
{
    public sealed class StatusyDokKSeF
    {
        public EStatusDokKSeF StatusDoKSeF { get; set; }

        public string Nazwa { get; set; }
        private StatusyDokKSeF(EStatusDokKSeF status, string nazwa)
        {
            this.StatusDoKSeF = status;
            this.Nazwa = nazwa;
        }
        /// <summary>
        /// The private constructor makes these three fields the only instances of the class.
        /// </summary>
        public static readonly StatusyDokKSeF
            Domyslny = new StatusyDokKSeF(EStatusDokKSeF.Domyslny, "Domyślny"),
            Tradycyjna = new StatusyDokKSeF(EStatusDokKSeF.FakturaTradycyjna, "Tradycyjna"),
            DoKSeF = new StatusyDokKSeF(EStatusDokKSeF.FakturaDoKSeF, "Do KSeF");
        public override string ToString()
        {
            return this.Nazwa;
        }
        /// <summary>
        /// A new list is built on each call, in enum value order.
        /// </summary>
        public static List<StatusyDokKSeF> PobierzListe()
        {
            return new List<StatusyDokKSeF>() { Domyslny, Tradycyjna, DoKSeF };
        }
    }
    public enum EStatusDokKSeF
    {
        Domyslny = 0, FakturaTradycyjna = 1, FakturaDoKSeF = 2
    }
}
