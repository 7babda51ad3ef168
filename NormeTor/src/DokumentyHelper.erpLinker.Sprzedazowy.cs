/*
 * Builds and saves a sales document in the ERP from an EDI document, returning its full number.
 * Header, items, transport service, totals, payment form and status are applied in order to one
 * open document object. Before saving, it is checked against existing documents by original number
 * and by full number plus creation date. A found duplicate or any other error is routed through
 * one catch, which lists missing stock, closes the unsaved document and rethrows with a translated
 * message.
 */
using zenrilor.ConfigWpf.Ustawienia;
using zenrilor.PreEncjeERP;
using erpLinker_EDI_XML;
using InsERT;
using Microsoft.Win32;
using System;
using System.Windows;
using EUwagaType = MELRATRA_Welratix_Lib.Magazyny.EUwagaType;

namespace NormeTor
{
    public partial class DokumentyHelper
    {
        #region Sprzedaż

        /// <summary>
        /// Tworzy dokument sprzedażowy
        /// </summary>
        /// <param name="eDocument">Dokument z edi</param>
        /// <returns>Pełny numer dokumentu sprzedaży w Subiekcie</returns>
        private string UtworzDokSprzedazowy(EDocument eDocument)
        {
            // A null document skips all ERP work and goes straight to the exception in the else
            // branch.
            if (eDocument != null)
            {
                // Declared outside the try so the catch can read its shortages and close it; if
                // PrzygotujDokument throws, it stays null and the cleanup calls fail silently.
                SuDokument dokSprzedazowy = null;
                try
                {
                    dokSprzedazowy = PrzygotujDokument(eDocument);


                    DodajPozycje(dokSprzedazowy, eDocument);


                    DodajUslugeTransportu(dokSprzedazowy, eDocument);

                    UstawWartoscDokumentu(dokSprzedazowy, eDocument.Summary);

                    // A payment-form failure is only logged, so the document is still saved
                    // without it.
                    try
                    {
                        DodajFormePlatnosci(dokSprzedazowy, eDocument);

                    }
                    catch (Exception Exception)
                    {
                        Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania formy płatności: " + Exception.Message, ERodzajInfo.Blad));
                    }
                    UstawStatus(dokSprzedazowy, eDocument);


                    // Duplicates are checked after the document is built but before saving, so a
                    // match throws into the catch below and the document is closed unsaved.
                    if (!string.IsNullOrWhiteSpace(eDocument.NumberExternal))
                    {
                        // Stays 0 when the document has no contractor (DBNull), and that 0 is
                        // passed to the lookup.
                        int kontrahentId = 0;
                        if (DBNull.Value.Equals(dokSprzedazowy.KontrahentId) == false)
                        {
                            kontrahentId = (int)dokSprzedazowy.KontrahentId;
                        }

                        dynamic dok = ZnajdzWgNrOryg(eDocument.NumberExternal, PobierzTypDokumentu(eDocument.Type.Value), Sub.MagazynId, kontrahentId);

                        if (dok != null)
                        {
                            throw new Exception("Istnieje już taki dokument na tym magazynie - " + dok.Numer);
                        }
                    }

                    // This check runs only when there is both a full number and a contractor.
                    if (!string.IsNullOrWhiteSpace(eDocument.NumberFull) && DBNull.Value.Equals(dokSprzedazowy.KontrahentId) == false)
                    {
                        var dok = ZnajdzDuplikatFs(eDocument.NumberFull, eDocument.CreationDateField, Sub.MagazynId, dokSprzedazowy.KontrahentId);
                        if (dok != null)
                        {
                            throw new Exception("Istnieje już taki dokument na tym magazynie - " + dok.Numer);
                        }
                    }


                    // Only a positive number is forced; if it is rejected, the error is logged and
                    // the number the ERP assigned is kept.
                    if (eDocument.Number > 0)
                        try
                        {
                            dokSprzedazowy.Numer = (int)eDocument.Number;
                        }
                        catch (Exception)
                        {
                            Worker?.ReportProgress(-1, new WiadomoscLoga("Subiekt nie przyjął numeru dokumentu: " + eDocument.Number + ". Być może numer jest już zajęty przez inny dokument.", ERodzajInfo.Blad));
                        }

                    if (!Ustawienia.Stany_UwzgledniajRezerwacje)
                    {
                        dokSprzedazowy.PozycjeBrakujace.PomijanieRezerwacji = true;
                    }
                    dokSprzedazowy.Zapisz();
                    // Read after Zapisz and before Zamknij, while the saved document is still
                    // open.
                    string numerPelny = dokSprzedazowy.NumerPelny;

                    dokSprzedazowy.Zamknij();

                    return numerPelny;
                }
                catch (Exception e)
                {
                    // Two shortages give, e.g., "[A1] Name - brakuje 3 | [B2] Other - brakuje 1 |
                    // ".
                    var brak = "";
                    try
                    {
                        foreach (SuBrak uBrak in dokSprzedazowy.PozycjeBrakujace)
                        {
                            brak += "[" + uBrak.TowarSymbol + "] " + uBrak.TowarNazwa + " - brakuje " + uBrak.Brak.ToString() +
                                    " | ";
                        }
                    }
                    catch (Exception)
                    {
                    }

                    try
                    {
                        dokSprzedazowy.Zamknij();
                    }
                    catch { }

                    // The raw message is translated first, and any shortage list is then appended
                    // to it.
                    var blad = HResultTlumacz.ZnajdzBlad(e.Message);

                    if (!string.IsNullOrWhiteSpace(brak))
                    {
                        blad += ". BRAKI: " + brak;
                    }


                    // Only the message text is passed on; the caught exception is not attached as
                    // the inner exception.
                    throw new Exception("Błąd podczas tworzenia/zapisu dokumentu sprzedaży: " + blad);
                }
            }
            else
            {
                throw new Exception("Nie podano danych dokumentu");
            }
        }




        #endregion
    }
}
