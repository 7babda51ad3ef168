/*
 * Builds and saves an internal document in the InsERT ERP from a PreDokument, and finds or creates
 * the contractor it refers to. UtworzWewnetrzny fills the document opened by PrzygotujDokument
 * with positions, transport, payment and status. It then rejects a duplicate external number,
 * saves, and returns the full number. UtworzDokument maps a document type to the matching
 * DokManager factory. PodajKontrahenta returns a contractor id and can create, GUS-enrich and
 * update the contractor, depending on NormeTor.Ustawienia flags. Progress and errors go through
 * the shared Worker with progress value -1.
 */
using zenrilor.PreEncjeERP;
using InsERT;
using System;
using System.Linq;
using GusGetterClient;

namespace NormeTor
{
    public partial class DokumentyHelper
    {
        #region Utwórz - wewnętrzny (Insert)

        /// <summary>
        /// Returns the saved document's full number. Every failure, including null input, is thrown
        /// as an Exception with a Polish message. The SuDokument is closed with Zamknij on both the
        /// success and the error path.
        /// </summary>
        string UtworzWewnetrzny(PreDokument preDokument)
        {
            if (preDokument != null)
            {
                SuDokument dokument = null;

                try
                {
                    dokument = PrzygotujDokument(preDokument);

                    // Prices are taken from the oldest existing delivery; the enum is cast to the
                    // int id the document property holds.
                    dokument.PoziomCenyId = (int)EPoziomCen.CenaNajstarszejIstniejącejDostawy;

                    // Pozycje
                    DodajPozycje(dokument, preDokument);

                    //Usługa transportu
                    DodajUslugeTransportu(dokument, preDokument);

                    // Forma płatności
                    try
                    {
                        // A payment-form error is only logged, so the document is still checked
                        // and saved without it.
                        DodajFormePlatnosci(dokument, preDokument);
                    }
                    catch (Exception ex)
                    {
                        // W przypadku problemu z przypisaniem formy płatności, nie przerywaj importu
                        Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania formy płatności: " + ex.Message, ERodzajInfo.Blad));
                    }

                    UstawStatus(dokument, preDokument);

                    // Sprawdzenie, czy już istnieje taki dokument z tym zewnętrznym numerem
                    if (preDokument.NumerZewnetrzny != "")
                    {
                        // The first API type whose Typ equals the pre-document's type is used; if
                        // none matches, the duplicate check is skipped.
                        var typApi = TypyDokumentow_HandloMag.Wszystkie().Where(t => t.Typ == preDokument.TypDokumentu).FirstOrDefault();

                        if (typApi != null)
                        {
                            // Searches by original number, document type and the warehouse in
                            // Sub.MagazynId. A hit is thrown before Zapisz, so nothing is saved,
                            // and the outer catch reports it with the generic prefix.
                            DbRetUni sprawdz = ZnajdzWgNrOryg(preDokument.NumerZewnetrzny, typApi, Sub.MagazynId);

                            if (sprawdz != null)
                            {
                                throw new Exception("Istnieje już taki dokument na tym magazynie - " + sprawdz.Numer);
                            }
                        }
                    }

                    if (!NormeTor.Ustawienia.Stany_UwzgledniajRezerwacje)
                    {
                        // With reservations not counted in stock settings, the shortage check on
                        // save ignores reservations.
                        dokument.PozycjeBrakujace.PomijanieRezerwacji = true;
                    }

                    dokument.Zapisz();

                    // The number is read while the document is still open, before Zamknij releases
                    // it.
                    string numer = dokument.NumerPelny;

                    dokument.Zamknij();

                    return numer;
                }
                catch (Exception ex)
                {
                    // Builds one entry per missing item, e.g. "[A1] Śruba - brakuje 3 | ". Any
                    // error while reading shortages is ignored so the original exception is still
                    // reported.
                    string brakujace = "";

                    try
                    {
                        foreach (SuBrak brak in dokument.PozycjeBrakujace)
                        {
                            brakujace += "[" + brak.TowarSymbol + "] " + brak.TowarNazwa + " - brakuje " + brak.Brak.ToString() + " | ";
                        }
                    }
                    catch (Exception)
                    {
                    }

                    try { dokument.Zamknij(); } catch { }

                    // The exception message goes through HResultTlumacz.ZnajdzBlad, and the
                    // shortage list is appended only when it is non-blank.
                    var bladInsert = NormeTor.HResultTlumacz.ZnajdzBlad(ex.Message);

                    if (!string.IsNullOrWhiteSpace(brakujace))
                    {
                        bladInsert += ". BRAKI: " + brakujace;
                    }

                    throw new Exception("Błąd podczas tworzenia/zapisu dokumentu wewnętrznego: " + bladInsert);
                }
            }
            else
            {
                throw new Exception("Nie podano danych dokumentu");
            }
        }

        /// <summary>
        /// Each listed type calls its own DokManager factory. Any other enum value leaves the
        /// result null.
        /// </summary>
        private SuDokument UtworzDokument(ETypDokumentu_HandloMag typDokumentu)
        {
            SuDokument dokument = null;

            switch (typDokumentu)
            {
                case ETypDokumentu_HandloMag.FS:
                    dokument = DokManager.DodajFS();
                    break;
                case ETypDokumentu_HandloMag.FS_k:
                    dokument = DokManager.DodajKFS();
                    break;
                case ETypDokumentu_HandloMag.FZ:
                    dokument = DokManager.DodajFZ();
                    break;
                case ETypDokumentu_HandloMag.FZ_k:
                    dokument = DokManager.DodajKFZ();
                    break;
                case ETypDokumentu_HandloMag.MM:
                    dokument = DokManager.DodajMM();
                    break;
                case ETypDokumentu_HandloMag.PA:
                    dokument = DokManager.DodajPA();
                    break;
                case ETypDokumentu_HandloMag.PAi:
                    dokument = DokManager.DodajPAi();
                    break;
                case ETypDokumentu_HandloMag.PW:
                    dokument = DokManager.DodajPW();
                    break;
                case ETypDokumentu_HandloMag.PZ:
                    dokument = DokManager.DodajPZ();
                    break;
                case ETypDokumentu_HandloMag.PZv:
                    dokument = DokManager.DodajPZv();
                    break;
                case ETypDokumentu_HandloMag.RW:
                    dokument = DokManager.DodajRW();
                    break;
                case ETypDokumentu_HandloMag.WZ:
                    dokument = DokManager.DodajWZ();
                    break;
                case ETypDokumentu_HandloMag.WZv:
                    dokument = DokManager.DodajWZv();
                    break;
                case ETypDokumentu_HandloMag.ZK:
                    dokument = DokManager.DodajZK();
                    break;
                case ETypDokumentu_HandloMag.ZD:
                    dokument = DokManager.DodajZD();
                    break;
                case ETypDokumentu_HandloMag.RR:
                    dokument = DokManager.DodajRR();
                    break;
            }

            return dokument;
        }

        /// <summary>
        /// Pobiera id kontrahenta na podstawie obiektu. Jeśli nie istnieje, będzie utworzony.
        /// </summary>
        /// <param name="preKlient"></param>
        /// <returns></returns>
        private int PodajKontrahenta(PreKlient preKlient)
        {
            // Stays -1 when no contractor is found and automatic adding is blocked; that case is
            // only logged, not thrown.
            var kontrahentId = -1;

            Kontrahent kontrahent = null;

            try
            {
                kontrahent = NormeTor.Klienci.Znajdz(preKlient);

                if (kontrahent == null)
                {
                    if (NormeTor.Ustawienia.Kontrahenci_NieDodawajAutomatycznie)
                    {
                        Worker?.ReportProgress(-1, new WiadomoscLoga("Zaznaczono blokadę automatycznego dodawania kontrahenta, więc nie został dodany", ERodzajInfo.Blad));
                    }
                    else
                    {
                        // GUS data is loaded before adding, so the new contractor is created with
                        // the GUS name and address.
                        if (NormeTor.Ustawienia.Kontrahenci_PobierajDaneZGus)
                        {
                            UzupelniDaneZGus(preKlient);
                        }

                        kontrahentId = NormeTor.Klienci.Dodaj(preKlient);

                        // An id below 1 from Dodaj counts as a failed insert.
                        if (kontrahentId < 1)
                        {
                            throw new Exception("Wystąpił błąd podczas dodawania kontrahenta.");
                        }
                        else
                        {
                            Worker?.ReportProgress(-1, new WiadomoscLoga("Dodano kontrahenta " + preKlient.Nazwa, ERodzajInfo.Dodano));
                        }
                    }

                }
                else
                {
                    kontrahentId = kontrahent.Identyfikator;
                }

                // This second GUS load runs for every contractor. For a newly added one, GUS is
                // therefore queried twice.
                if (NormeTor.Ustawienia.Kontrahenci_PobierajDaneZGus)
                {
                    UzupelniDaneZGus(preKlient);
                }

                // Updating needs a positive id, so a contractor that was blocked from being added
                // is never updated.
                if (NormeTor.Ustawienia.Kontrahenci_Aktualizuj && kontrahentId > 0)
                {
                    NormeTor.Klienci.Aktualizuj(preKlient, kontrahentId);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Only a contractor object returned by Znajdz is closed here; errors while closing
                // are ignored.
                try
                {
                    if (kontrahent != null)
                    {
                        kontrahent.Zamknij();
                    }
                }
                catch (Exception)
                {
                }
            }

            return kontrahentId;
        }

        #endregion


        private void UzupelniDaneZGus(PreKlient preKlient)
        {
            // Skipped when NipCzysty is blank. Any exception, including one from the awaited
            // lookup, is logged and not rethrown. Fields assigned before the failure stay changed.
            if (!string.IsNullOrWhiteSpace(preKlient.NipCzysty))
            {
                try
                {
                    // The asynchronous GUS lookup is blocked on with .Result, so the import thread
                    // waits for the reply.
                    var danePodmiotu = GusGetter.GetByNIP(preKlient.NipCzysty).Result;

                    if (danePodmiotu != null)
                    {
                        // Name, full name and main address are overwritten with GUS values, and
                        // the country is set to "Polska".
                        preKlient.Nazwa = danePodmiotu.Nazwa;
                        preKlient.NazwaPelna = danePodmiotu.Nazwa;
                        preKlient.AdresGlowny.Wojewodztwo = danePodmiotu.Wojewodztwo;
                        preKlient.AdresGlowny.Powiat = danePodmiotu.Powiat;
                        preKlient.AdresGlowny.Miasto = danePodmiotu.MiejscowoscPoczty;
                        preKlient.AdresGlowny.Kod = danePodmiotu.KodPocztowy;
                        preKlient.AdresGlowny.Panstwo = "Polska";

                        // The street is built as "street building/unit" and then trimmed. For
                        // "Długa", "5", "" it gives "Długa 5/", and the "/" check yields "Długa
                        // 5". For "Długa", "", "" it gives "Długa /", and the " /" check yields
                        // "Długa". For "Długa", "5", "2" it stays "Długa 5/2".
                        var ulica = danePodmiotu.Ulica + " " + danePodmiotu.NrNieruchomosci + "/" + danePodmiotu.NrLokalu;

                        if (ulica.EndsWith(" /"))
                        {
                            ulica = ulica.Substring(0, ulica.Length - 2);
                        }

                        if (ulica.EndsWith(" "))
                        {
                            ulica = ulica.Substring(0, ulica.Length - 1);
                        }

                        if (ulica.EndsWith("/"))
                        {
                            ulica = ulica.Substring(0, ulica.Length - 1);
                        }

                        preKlient.AdresGlowny.Ulica = ulica;

                        Worker?.ReportProgress(-1, new WiadomoscLoga("Pobrano dane z GUS", ERodzajInfo.Dodano));
                    }
                }
                catch (Exception ex)
                {
                    Worker?.ReportProgress(-1, new WiadomoscLoga("Wystąpił błąd podczas pobierania/ustawiania danych z GUS: " + ex.Message, ERodzajInfo.Blad));
                }
            }
        }
    }
}
