/*
 * Builds and saves one warehouse document in the ERP from an incoming EDocument and returns its
 * full number. The steps fill a single SuDokument in a fixed order, then a duplicate check runs by
 * external number before saving. Any failure closes the document and rethrows with a translated
 * message and a list of missing stock.
 */
using zenrilor.PreEncjeERP;
using erpLinker_EDI_XML;
using InsERT;
using Microsoft.CSharp.RuntimeBinder;
using SGT_Helpers;
using NormeTor.Properties;

using System;
using System.Runtime.CompilerServices;

namespace NormeTor
{
    public partial class DokumentyHelper
    {
        #region Magazynowe

        private string UtworzMagazynowy(EDocument eDocument)
        {
            if (eDocument != null)
            {
                SuDokument SuDok = null;
                try
                {
                    SuDok = PrzygotujDokument(eDocument);

                    DodajPozycje(SuDok, eDocument);

                    DodajUslugeTransportu(SuDok, eDocument);

                    UstawWartoscDokumentu(SuDok, eDocument.Summary);

                    // A payment-form error is only logged through Worker, so the document is still
                    // saved without it.
                    try
                    {
                        DodajFormePlatnosci(SuDok, eDocument);
                    }
                    catch (Exception ex)
                    {
                        Worker?.ReportProgress(-1, new WiadomoscLoga($"Błąd podczas ustawiania formy płatności: {ex.Message}", ERodzajInfo.Blad));
                    }

                    UstawStatus(SuDok, eDocument);
                    
                    // The duplicate check runs only when an external number is given; it searches
                    // by document type, warehouse and contractor, and throws before saving if a
                    // match exists.
                    if (!string.IsNullOrWhiteSpace(eDocument.NumberExternal))
                    {
                        DbRetUni db = ZnajdzWgNrOryg(eDocument.NumberExternal, PobierzTypDokumentu(eDocument.Type.Value), Sub.MagazynId, SuDok.KontrahentId);
                        if (db != null)
                            throw new Exception($"Istnieje już taki dokument na tym magazynie - {db.Numer}");
                    }

                    // When the settings exclude reservations, the shortage check ignores reserved
                    // stock.
                    if (!NormeTor.Ustawienia.Stany_UwzgledniajRezerwacje)
                        SuDok.PozycjeBrakujace.PomijanieRezerwacji = true;

                    SuDok.Zapisz();

                    string result = SuDok.NumerPelny;

                    SuDok.Zamknij();

                    return result;
                }
                catch (Exception ex)
                {
                    // Shortage collection and closing are both wrapped in empty catches, so an
                    // error there, such as SuDok still being null after PrzygotujDokument failed,
                    // cannot hide the original exception.
                    var braki = "";
                    try
                    {
                        foreach (SuBrak b in SuDok.PozycjeBrakujace)
                        {
                            braki += $"[{b.TowarSymbol}] {b.TowarNazwa} - brakuje {b.Brak.ToString()} | ";
                        }
                    }
                    catch (Exception)
                    { }

                    try
                    {
                        SuDok.Zamknij();
                    }
                    catch
                    {
                    }

                    // The translated message gets the shortages appended after "BRAKI:" only when
                    // at least one was found.
                    var sgtError = NormeTor.HResultTlumacz.ZnajdzBlad(ex.Message);
                    if (!String.IsNullOrWhiteSpace(braki))
                    {
                        sgtError = $"{sgtError}. BRAKI: {braki}";
                    }
                    throw new Exception($"Błąd podczas tworzenia/zapisu dokumentu magazynowego: {sgtError}");
                }
            }
            else
                throw new Exception("Nie podano danych dokumentu");
        }

        #endregion
    }
}
