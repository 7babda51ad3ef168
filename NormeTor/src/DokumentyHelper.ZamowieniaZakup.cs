/*
 * Builds three kinds of ERP order and purchase documents from a PreDokument, saves each one and
 * returns its full number. Every method follows the same order: PrzygotujDokument creates the
 * document, then positions, the transport service, the document value, the payment form and the
 * status are applied, a lookup by external number rejects duplicates, and the document is saved
 * and closed. A failure while setting the payment form (and, in UtworzZK, the completion date) is
 * only reported through Worker and does not stop the save. Any other exception closes the unsaved
 * document and is rethrown with its message passed through HResultTlumacz.ZnajdzBlad.
 */
using zenrilor.PreEncjeERP;
using InsERT;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace NormeTor
{
    /// <summary>
    /// Odpowiedzialny za tworzenie wszelkiego rodzaju obiektów w Subb
    /// </summary>
    public partial class DokumentyHelper
    {
        /// <summary>
        /// Returns NumerPelny of the saved document. A null preDokument is rejected outside the
        /// try, so that message is not wrapped.
        /// </summary>
        private string UtworzZK(PreDokument preDokument)
        {
            if (preDokument != null)
            {
                // Declared before the try so the catch block can close it. If PrzygotujDokument
                // throws, the variable stays null and the close attempt in the catch fails
                // silently.
                InsERT.SuDokument zamowienie = null;
                try
                {
                    //Stworzenie obiektu dokumentu zamówienia odbiorcy
                    zamowienie = PrzygotujDokument(preDokument);
                    //Ustawienie terminu realizacji (znacznika realizacji w dokumentach typu zamówienie)
                    try
                    {
                        // The date is set only when the nullable value is present. Any error here
                        // is logged with progress -1 and creation continues.
                        if (preDokument.TerminRealizacji != null)
                            zamowienie.TerminRealizacji = preDokument.TerminRealizacji.Value;
                    }
                    catch (Exception exZrealizowano)
                    {
                        Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania terminu realizacji: " + exZrealizowano.Message, ERodzajInfo.Blad));
                    }
                    // These steps run in the same order in all three methods. Keep them aligned
                    // when changing one.
                    DodajPozycje(zamowienie, preDokument);
                    DodajUslugeTransportu(zamowienie, preDokument);
                    UstawWartoscDokumentu(zamowienie, preDokument);
                    try
                    {
                        DodajFormePlatnosci(zamowienie, preDokument);
                    }
                    catch (Exception exFormaPlatnosci)
                    {
                        Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania formy płatności: " + exFormaPlatnosci.Message, ERodzajInfo.Blad));
                    }
                    UstawStatus(zamowienie, preDokument);
                    // Only an empty string skips the duplicate check, so a blank but non-empty
                    // number such as " " still goes to the lookup.
                    if (preDokument.NumerZewnetrzny != "")
                    {
                        // If no document type matches TypDokumentu, FirstOrDefault gives null and
                        // the duplicate check is skipped.
                        TypyDokumentow_HandloMag td = TypyDokumentow_HandloMag.Wszystkie().Where(t => t.Typ == preDokument.TypDokumentu)
                                                                                                                      .FirstOrDefault();
                        if(td != null)
                        {
                            // The lookup is scoped to the external number, the document type and
                            // the current warehouse. The contractor is not part of it here.
                            DbRetUni wg = ZnajdzWgNrOryg(preDokument.NumerZewnetrzny, td, Sub.MagazynId);
                            if (wg != null)
                            {
                                // This throw lands in the catch below, so the document is closed
                                // unsaved and the message gets the wrapper prefix.
                                throw new Exception("Istnieje już taki dokument na tym magazynie - " + wg.Numer);
                            }
                        } 
                        
                    }
                    zamowienie.Zapisz();
                    // NumerPelny is read after Zapisz and before Zamknij, while the document is
                    // still open.
                    string ret = zamowienie.NumerPelny;
                    zamowienie.Zamknij();                   
                    
                    return ret;
                }
                catch (Exception ex)
                {
                    // The close error is swallowed so that the original exception is the one
                    // reported.
                    try
                    {
                        zamowienie.Zamknij();
                    }
                    catch
                    {
                    }

                    //przerzucamy zeby w glownym odpowiednio sie zapisalo
                    throw new Exception("Błąd podczas tworzenia/zapisu dokumentu ZK: " + NormeTor.HResultTlumacz.ZnajdzBlad(ex.Message));
                }
            }
            else
            {
                throw new Exception("Nie podano danych dokumentu");
            }
        }

        /// <summary>
        /// Same flow as UtworzZK, except that no completion date is set.
        /// </summary>
        private string UtworzZD(PreDokument preDokument)
        {
            if (preDokument != null)
            {
                InsERT.SuDokument zamowienie = null;
                try
                {
                    //Stworzenie obiektu dokumentu zamówienia do dostawcy
                    zamowienie = PrzygotujDokument(preDokument);
                    DodajPozycje(zamowienie, preDokument);
                    DodajUslugeTransportu(zamowienie, preDokument);
                    UstawWartoscDokumentu(zamowienie, preDokument);
                    try
                    {
                        DodajFormePlatnosci(zamowienie, preDokument);
                    }
                    catch (Exception exFormaPlatnosci)
                    {
                        Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania formy płatności: " + exFormaPlatnosci.Message, ERodzajInfo.Blad));
                    }
                    UstawStatus(zamowienie, preDokument);
                    if (preDokument.NumerZewnetrzny != "")
                    {
                        TypyDokumentow_HandloMag td = TypyDokumentow_HandloMag.Wszystkie().Where(t => t.Typ == preDokument.TypDokumentu)
                                                                                                                      .FirstOrDefault();
                        if (td != null)
                        {
                            // As in UtworzZK, this check runs only when NumerZewnetrzny is not the
                            // empty string.
                            DbRetUni wg = ZnajdzWgNrOryg(preDokument.NumerZewnetrzny, td, Sub.MagazynId);
                            if (wg != null)
                            {
                                throw new Exception("Istnieje już taki dokument na tym magazynie - " + wg.Numer);
                            }
                        }

                    }

                    zamowienie.Zapisz();
                    string ret = zamowienie.NumerPelny;
                    zamowienie.Zamknij();

                    return ret;
                }
                catch (Exception ex)
                {
                    try
                    {
                        zamowienie.Zamknij();
                    }
                    catch
                    {
                    }

                    // The inner message is translated by HResultTlumacz before being wrapped with
                    // the prefix.
                    throw new Exception("Błąd podczas tworzenia/zapisu dokumentu ZD: " + NormeTor.HResultTlumacz.ZnajdzBlad(ex.Message));
                }
            }
            else
            {
                throw new Exception("Nie podano danych dokumentu");
            }
        }

        /// <summary>
        /// Unlike the order methods, this one requires an external number for FZ, runs the
        /// duplicate check before adding positions, and includes the contractor in the check.
        /// </summary>
        private string UtworzDokZakupu(PreDokument preDokument)
        {
            if (preDokument != null)
            {                
                InsERT.SuDokument dok = null;
                try
                {
                    // Falls back to the document's own full number. This changes the caller's
                    // preDokument object as well.
                    if (string.IsNullOrWhiteSpace(preDokument.NumerZewnetrzny))
                    {
                        preDokument.NumerZewnetrzny = preDokument.NumerPelny;
                    }

                    // Only FZ is rejected when no number is available. Example: NumerZewnetrzny "
                    // " and NumerPelny null still leave a blank value, so FZ throws, while other
                    // types continue with the blank number.
                    if (string.IsNullOrWhiteSpace(preDokument.NumerZewnetrzny))
                    {
                        if (preDokument.TypDokumentu == ETypDokumentu_HandloMag.FZ)
                        {
                            throw new Exception("Faktura zakupu musi posiadać numer oryginału");
                        }
                    }

                    // Must run before the duplicate check, because that check needs
                    // dok.KontrahentId.
                    dok = PrzygotujDokument(preDokument);


                    // Here the check runs regardless of whether the external number is empty,
                    // unlike the order methods.
                    TypyDokumentow_HandloMag td = TypyDokumentow_HandloMag.Wszystkie().Where(t => t.Typ == preDokument.TypDokumentu)
                                                                                                                  .FirstOrDefault();
                    if (td != null)
                    {
                        // Passing the contractor limits the match to documents of the same
                        // contractor on this warehouse.
                        DbRetUni wg = ZnajdzWgNrOryg(preDokument.NumerZewnetrzny, td, Sub.MagazynId, dok.KontrahentId);
                        // A returned record with ID 0 or less is not treated as a duplicate.
                        if (wg != null && wg.ID > 0)
                        {
                            throw new Exception("Istnieje już taki dokument na tym magazynie - " + wg.Numer);
                        }
                    }
                    DodajPozycje(dok, preDokument);
                    DodajUslugeTransportu(dok, preDokument);
                    UstawWartoscDokumentu(dok, preDokument);
                    try
                    {
                        DodajFormePlatnosci(dok, preDokument);
                    }
                    catch (Exception exFormaPlatnosci)
                    {
                        Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania formy płatności: " + exFormaPlatnosci.Message, ERodzajInfo.Blad));
                    }
                    UstawStatus(dok, preDokument);
                    dok.Zapisz();
                    string ret = dok.NumerPelny;
                    dok.Zamknij();

                    return ret;
                }
                catch (Exception ex)
                {
                    try
                    {
                        // dok is still null when the failure came before PrzygotujDokument, for
                        // example the FZ number check. That close error is swallowed.
                        dok.Zamknij();
                    }
                    catch
                    {
                    }
                    throw new Exception("Błąd podczas tworzenia/zapisu dokumentu zakupu: " + NormeTor.HResultTlumacz.ZnajdzBlad(ex.Message));
                }
            }
            else
            {
                // Thrown outside the try, so the message carries no purchase-document prefix.
                throw new Exception("Nie podano danych dokumentu");
            }
        }
    }
}
