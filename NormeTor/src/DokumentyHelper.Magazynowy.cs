/*
 * Builds and saves a warehouse document from a PreDokument and returns its full number. The
 * helpers run in a fixed order: prepare, add positions, add transport service, set value, set
 * payment form, set status, check for duplicates, then save and close. If the payment form fails,
 * the error is only logged. Any other failure closes the document and is rethrown with a
 * translated message and a list of shortages.
 */
using zenrilor.PreEncjeERP;
using System;
using System.Linq;

namespace NormeTor
{
	public partial class DokumentyHelper
    {
        string UtworzMagazynowy(PreDokument preDokument)
        {
            if (preDokument != null)
            {
                // d is declared outside the try so the catch can read its shortages and close it.
                // If PrzygotujDokument throws, d stays null and both cleanup calls fail silently
                // inside their own catches.
                InsERT.SuDokument d = null;
                try
                {
                    d = PrzygotujDokument(preDokument);
                    DodajPozycje(d, preDokument);
                    DodajUslugeTransportu(d, preDokument);
                    UstawWartoscDokumentu(d, preDokument);
                    // A failure here is reported through Worker with progress -1 and does not stop
                    // the save.
                    try
                    {
                        DodajFormePlatnosci(d, preDokument);
                    }
                    catch (Exception ex)
                    {
                        if (Worker != null)
                            Worker.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania formy płatności: " + ex.Message, ERodzajInfo.Blad));
                    }
                    UstawStatus(d, preDokument);
                    if (preDokument.NumerZewnetrzny != "")
                    {
                        // The duplicate check runs only when a type matches
                        // TypyDokumentow_HandloMag. A DBNull contractor id is passed as 0.
                        var typ = TypyDokumentow_HandloMag.Wszystkie().Where(t => t.Typ == preDokument.TypDokumentu).FirstOrDefault();
                        if (typ != null)
                        {
                            DbRetUni istniejacy = ZnajdzWgNrOryg(preDokument.NumerZewnetrzny, typ, Sub.MagazynId, DBNull.Value.Equals(d.KontrahentId) ? 0 : (int)d.KontrahentId);
                            if (istniejacy != null)
                                throw new Exception("Istnieje już taki dokument na tym magazynie - " + istniejacy.Numer);
                        }
                    }
                    if (!NormeTor.Ustawienia.Stany_UwzgledniajRezerwacje)
                        d.PozycjeBrakujace.PomijanieRezerwacji = true;
                    d.Zapisz();
                    // The number is read before Zamknij, while the document is still open.
                    string n = d.NumerPelny;
                    d.Zamknij();
                    return n;
                }
                catch (Exception ex)
                {
                    string braki = "";
                    try
                    {
                        foreach (InsERT.SuBrak brak in d.PozycjeBrakujace)
                        {
                            // For example, it builds "[A1] Bolt - brakuje 3 | " for each shortage
                            // entry.
                            braki += "[" + brak.TowarSymbol + "] " + brak.TowarNazwa + " - brakuje " + brak.Brak.ToString() + " | ";
                        }
                    }
                    catch (Exception) { }
                    try { d.Zamknij(); } catch { }
                    string blad = NormeTor.HResultTlumacz.ZnajdzBlad(ex.Message);
                    if (!string.IsNullOrWhiteSpace(braki))
                        blad = blad + ". BRAKI: " + braki;
                    throw new Exception("Błąd podczas tworzenia/zapisu dokumentu magazynowego: " + blad);
                }
            }
            else throw new Exception("Nie podano danych dokumentu");
        }
    }
}
