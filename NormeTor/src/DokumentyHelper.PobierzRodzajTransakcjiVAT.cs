using InsERT;

using artoit;
using artoit.PreEncjeERP;
using artoit.ERPLinker;

using ERPLink.ECommerce;
using System.Data.Linq;

using SGT.Helper.Common;
using SGT.Helper.Extensions;
using System.Data.Common;
using System.Data.OleDb;

namespace NormeTor
{
    public partial class DokumentyHelper
    {

        /// <summary>
        /// Maps the numeric VAT operation kind stored on the document to the exchange library's
        /// transaction kind. Codes that match no branch give null rather than a default, so callers
        /// must decide what a missing kind means. The result depends on
        /// TransakcjaRodzajOperacjiVat and on whether the document is a correction (FSk, FZk).
        /// </summary>
        private ERodzajTransakcjiVAT? PobierzRodzajTransakcjiVAT(SuDokument dok)
        {
            // The conditions are tested from top to bottom and the first match wins, so the
            // position of a branch decides the result whenever a code appears more than once.
            // Reordering the chain can therefore change the output for existing documents. For
            // example, 0 gives Krajowa (KrajowaKorekta on a correction, whose codes 0, 1, 2, 3, 4
            // and 6 skip the plain branches), 1 gives WewnatrzwspolnotowaDostawa, 21 gives
            // ProceduraOSSUnijna, 23 gives ProceduraIOSS and 19 gives ProceduraMarzy. A code such
            // as 5, which no branch lists, falls through to the cast null at the end. Any new code
            // must be added before that final null, or it will still map to no value. The property
            // is read again in each comparison rather than once.
            bool korekta = dok.Typ == TypyDokumentow_HandloMag.FSk.Typ_GT || dok.Typ == TypyDokumentow_HandloMag.FZk.Typ_GT;
            return (
                !korekta && dok.TransakcjaRodzajOperacjiVat == 0 ? ERodzajTransakcjiVAT.Krajowa :
                (
                    !korekta && dok.TransakcjaRodzajOperacjiVat == 1 ? ERodzajTransakcjiVAT.WewnatrzwspolnotowaDostawa :
                    (
                        !korekta && dok.TransakcjaRodzajOperacjiVat == 4 ? ERodzajTransakcjiVAT.OdwrotneObciazenie :
                        (
                            !korekta && dok.TransakcjaRodzajOperacjiVat == 6 ? ERodzajTransakcjiVAT.PozaTerytoriumKraju :
                            (
                                dok.TransakcjaRodzajOperacjiVat == 21 ? ERodzajTransakcjiVAT.ProceduraOSSUnijna :
                                (
                                    dok.TransakcjaRodzajOperacjiVat == 22 ? ERodzajTransakcjiVAT.ProceduraOSSNieunijna :
                                    (
                                        dok.TransakcjaRodzajOperacjiVat == 23 ? ERodzajTransakcjiVAT.ProceduraIOSS :
                                        (
                                            dok.TransakcjaRodzajOperacjiVat == 12 ? ERodzajTransakcjiVAT.UslugiPozaTerytoriumKraju :
                                            (
                                                !korekta && dok.TransakcjaRodzajOperacjiVat == 2 ? ERodzajTransakcjiVAT.Eksport :
                                                (
                                                    !korekta && dok.TransakcjaRodzajOperacjiVat == 3 ? ERodzajTransakcjiVAT.TransakcjaTrojstronna :
                                                    (
                                                        dok.TransakcjaRodzajOperacjiVat == 1 ? ERodzajTransakcjiVAT.WewnatrzwspolnotowaDostawaKorekta :
                                                        (
                                                            dok.TransakcjaRodzajOperacjiVat == 4 ? ERodzajTransakcjiVAT.OdwrotneObciazenieKorekta :
                                                            (
                                                                dok.TransakcjaRodzajOperacjiVat == 7 ? ERodzajTransakcjiVAT.ImportUslug :
                                                                (
                                                                    dok.TransakcjaRodzajOperacjiVat == 0 ? ERodzajTransakcjiVAT.KrajowaKorekta :
                                                                    (
                                                                        dok.TransakcjaRodzajOperacjiVat == 8 ? ERodzajTransakcjiVAT.ImportTowarow :
                                                                        (
                                                                            dok.TransakcjaRodzajOperacjiVat == 6 ? ERodzajTransakcjiVAT.PozaTerytoriumKrajuKorekta :
                                                                            (
                                                                                dok.TransakcjaRodzajOperacjiVat == 2 ? ERodzajTransakcjiVAT.EksportKorekta :
                                                                                (
                                                                                    dok.TransakcjaRodzajOperacjiVat == 20 ? ERodzajTransakcjiVAT.SprzedazWysylkowa :
                                                                                    (
                                                                                        dok.TransakcjaRodzajOperacjiVat == 19 ? ERodzajTransakcjiVAT.ProceduraMarzy :
                                                                                        dok.TransakcjaRodzajOperacjiVat == 3 ? ERodzajTransakcjiVAT.TransakcjaTrojstronnaKorekta : (ERodzajTransakcjiVAT?)null
                                                                                    )
                                                                                )
                                                                            )
                                                                        )
                                                                    )
                                                                )
                                                            )
                                                        )
                                                    )
                                                )
                                            )
                                        )
                                    )
                                )
                            )
                        )
                    )
                )
            );
        }

    }
}
