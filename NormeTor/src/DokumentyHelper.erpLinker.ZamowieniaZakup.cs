/*
 * Turns an EDocument into a new document through the SuDokument API and returns the full number it
 * got on saving; the ZK, ZD and purchase-document methods run the same pipeline. Each one prepares
 * the document, then adds items, the transport service, the document value, the payment form and
 * the status. It checks for a duplicate by external number, saves, reads the number and closes.
 * Any failure closes the document and turns into a new Exception whose message is passed through
 * HResultTlumacz.ZnajdzBlad.
 */
using System;
using zenrilor.PreEncjeERP;
using erpLinker_EDI_XML;
using InsERT;

namespace NormeTor
{
    public partial class DokumentyHelper
    {
        /// <summary>
        /// Creates a ZK document. A null eDocument is rejected at once with a plain Exception, and
        /// nothing is built.
        /// </summary>
        string UtworzZK(EDocument eDocument)
        {
            if (eDocument != null)
            {
                SuDokument dokumentSubiekta = null;


                try
                {
                    // The input is changed in place: with NumberExternal blank and NumberFull "ZK
                    // 5/2", NumberExternal becomes "ZK 5/2". The duplicate check below therefore
                    // uses that number, and it is skipped only when both fields are blank.
                    if (String.IsNullOrWhiteSpace(eDocument.NumberExternal))
                        eDocument.NumberExternal = eDocument.NumberFull;

                    dokumentSubiekta = PrzygotujDokument(eDocument);

                    DodajPozycje(dokumentSubiekta, eDocument);

                    DodajUslugeTransportu(dokumentSubiekta, eDocument);

                    UstawWartoscDokumentu(dokumentSubiekta, eDocument.Summary);

                    // Of all the steps, only the payment form is treated as optional. Its failure
                    // is reported as a warning, and only when Worker is set. The document is still
                    // saved without it.
                    try
                    {
                        DodajFormePlatnosci(dokumentSubiekta, eDocument);
                    }
                    catch (Exception exp)
                    {
                        Worker?.ReportProgress(-1, new WiadomoscLoga($"Błąd podczas ustawiania formy płatności: {exp.Message}", ERodzajInfo.Warning));
                    }

                    UstawStatus(dokumentSubiekta, eDocument);

                    // The check runs after the whole document is built but before Zapisz. A match
                    // throws, so nothing is written. It falls through to the catch below, which
                    // closes the document and wraps the message.
                    if (!String.IsNullOrWhiteSpace(eDocument.NumberExternal))
                    {
                        DbRetUni dok = ZnajdzWgNrOryg(eDocument.NumberExternal, PobierzTypDokumentu(eDocument.Type.Value), Sub.MagazynId);

                        if (dok != null)
                            throw new Exception($"Istnieje już taki dokument na tym magazynie - {dok.Numer}");
                    }

                    dokumentSubiekta.Zapisz();

                    // The full number is captured while the document is still open, and this
                    // string is the method's result.
                    string numer = dokumentSubiekta.NumerPelny;

                    dokumentSubiekta.Zamknij();
                    return numer;
                }
                catch (Exception exp)
                {
                    // The document is closed even on failure. If PrzygotujDokument itself threw,
                    // dokumentSubiekta is still null. The exception that close then raises is
                    // swallowed here, along with any other close error, so the original error is
                    // what gets reported.
                    try
                    {
                        dokumentSubiekta.Zamknij();
                    }
                    catch
                    {

                    }

                    // The new exception carries only the prefixed, translated text of the original
                    // message.
                    throw new Exception($"Błąd podczas tworzenia/zapisu dokumentu ZK: {NormeTor.HResultTlumacz.ZnajdzBlad(exp.Message)}");
                }
            }
            else
                throw new Exception("Nie podano danych dokumentu");
        }

        /// <summary>
        /// Creates a ZD document using the same steps, checks and error handling as UtworzZK. Only
        /// the prefix of the wrapped error message differs.
        /// </summary>
        string UtworzZD(EDocument eDocument)
        {
            if (eDocument != null)
            {
                SuDokument dokumentSubiekta = null;


                try
                {
                    if (String.IsNullOrWhiteSpace(eDocument.NumberExternal))
                        eDocument.NumberExternal = eDocument.NumberFull;

                    dokumentSubiekta = PrzygotujDokument(eDocument);

                    DodajPozycje(dokumentSubiekta, eDocument);

                    DodajUslugeTransportu(dokumentSubiekta, eDocument);

                    UstawWartoscDokumentu(dokumentSubiekta, eDocument.Summary);

                    try
                    {
                        DodajFormePlatnosci(dokumentSubiekta, eDocument);
                    }
                    catch (Exception exp)
                    {
                        Worker?.ReportProgress(-1, new WiadomoscLoga($"Błąd podczas ustawiania formy płatności: {exp.Message}", ERodzajInfo.Warning));
                    }

                    UstawStatus(dokumentSubiekta, eDocument);

                    if (!String.IsNullOrWhiteSpace(eDocument.NumberExternal))
                    {
                        DbRetUni dok = ZnajdzWgNrOryg(eDocument.NumberExternal, PobierzTypDokumentu(eDocument.Type.Value), Sub.MagazynId);

                        if (dok != null)
                            throw new Exception($"Istnieje już taki dokument na tym magazynie - {dok.Numer}");
                    }

                    dokumentSubiekta.Zapisz();

                    string numer = dokumentSubiekta.NumerPelny;

                    dokumentSubiekta.Zamknij();
                    return numer;
                }
                catch (Exception exp)
                {
                    try
                    {
                        dokumentSubiekta.Zamknij();
                    }
                    catch
                    {

                    }

                    throw new Exception($"Błąd podczas tworzenia/zapisu dokumentu ZD: {NormeTor.HResultTlumacz.ZnajdzBlad(exp.Message)}");
                }
            }
            else
                throw new Exception("Nie podano danych dokumentu");
        }

        /// <summary>
        /// Creates a purchase document. It differs from UtworzZK and UtworzZD only in its duplicate
        /// check and its error prefix.
        /// </summary>
        string UtworzDokZakupu(EDocument eDocument)
        {
            if (eDocument != null)
            {
                SuDokument dokumentSubiekta = null;


                try
                {
                    if (String.IsNullOrWhiteSpace(eDocument.NumberExternal))
                        eDocument.NumberExternal = eDocument.NumberFull;

                    dokumentSubiekta = PrzygotujDokument(eDocument);

                    DodajPozycje(dokumentSubiekta, eDocument);

                    DodajUslugeTransportu(dokumentSubiekta, eDocument);

                    UstawWartoscDokumentu(dokumentSubiekta, eDocument.Summary);

                    try
                    {
                        DodajFormePlatnosci(dokumentSubiekta, eDocument);
                    }
                    catch (Exception exp)
                    {
                        Worker?.ReportProgress(-1, new WiadomoscLoga($"Błąd podczas ustawiania formy płatności: {exp.Message}", ERodzajInfo.Warning));
                    }

                    UstawStatus(dokumentSubiekta, eDocument);

                    if (!String.IsNullOrWhiteSpace(eDocument.NumberExternal))
                    {
                        // The lookup here also passes the contractor already set on the prepared
                        // document. The same external number can therefore exist for different
                        // contractors in one warehouse without counting as a duplicate.
                        DbRetUni dok = ZnajdzWgNrOryg(eDocument.NumberExternal, PobierzTypDokumentu(eDocument.Type.Value), Sub.MagazynId, dokumentSubiekta.KontrahentId);

                        // A record returned with an ID of zero or less is not treated as a
                        // duplicate, so the document is saved.
                        if (dok != null && dok.ID > 0)
                            throw new Exception($"Istnieje już taki dokument na tym magazynie - {dok.Numer}");
                    }

                    dokumentSubiekta.Zapisz();

                    string numer = dokumentSubiekta.NumerPelny;

                    dokumentSubiekta.Zamknij();
                    return numer;
                }
                catch (Exception exp)
                {
                    try
                    {
                        dokumentSubiekta.Zamknij();
                    }
                    catch
                    {

                    }

                    throw new Exception($"Błąd podczas tworzenia/zapisu dokumentu zakupu: {NormeTor.HResultTlumacz.ZnajdzBlad(exp.Message)}");
                }
            }
            else
                throw new Exception("Nie podano danych dokumentu");
        }
    }
}
