/*
 * Finds or creates the trading partner behind a document's address data and returns its
 * identifier. Settings decide whether a missing partner may be added automatically, whether name
 * and address are first filled from the GUS registry by tax ID, and whether an existing partner is
 * updated. Progress and warnings go through Worker, and any partner object that was found is
 * closed before returning.
 */
using zenrilor.PreEncjeERP;
using GusGetterClient;
using InsERT;
using System;
using erpLinker_EDI_XML;

namespace NormeTor
{
    public partial class DokumentyHelper
    {
        /// <summary>
        /// Returns the partner identifier, or -1 when no partner is found and automatic adding is
        /// blocked. Throws when adding yields an identifier below 1.
        /// </summary>
        private int PodajKontrahenta(AddressData preKlient)
        {
            int nKh = -1;
            Kontrahent kh = null;
            try
            {
                kh = NormeTor.Klienci.Znajdz(preKlient);
                if (kh == null)
                {

                    if (NormeTor.Ustawienia.Kontrahenci_NieDodawajAutomatycznie)
                    {
                        Worker?.ReportProgress(-1, new WiadomoscLoga($"Zaznaczono blokadę automatycznego dodawania kontrahenta, więc nie został dodany", ERodzajInfo.Ostrzezenie));
                    }
                    else
                    {
                        if (NormeTor.Ustawienia.Kontrahenci_PobierajDaneZGus)
                        {
                            // The registry data is merged into preKlient before Dodaj, so the new
                            // record is created with the registry's name and address.
                            UzupelniDaneZGus(preKlient);
                        }
                        nKh = NormeTor.Klienci.Dodaj(preKlient);
                        if (nKh < 1)
                        {
                            throw new Exception("Wystąpił błąd podczas dodawania kontrahenta.");
                        }
                        Worker?.ReportProgress(-1, new WiadomoscLoga($"Dodano kontrahenta {NormeTor.Klienci.PobierzNazweKh(preKlient)}", ERodzajInfo.Informacja));
                    }
                }
                else
                {
                    nKh = kh.Identyfikator;
                }
                // For a partner that already exists, this enrichment is what the following
                // Aktualizuj call writes.
                if (NormeTor.Ustawienia.Kontrahenci_PobierajDaneZGus)
                {
                    UzupelniDaneZGus(preKlient);
                }
                // With -1 from the blocked branch there is no partner to update.
                if (NormeTor.Ustawienia.Kontrahenci_Aktualizuj && nKh > 0)
                {
                    NormeTor.Klienci.Aktualizuj(preKlient, nKh);
                }
                return nKh;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                try
                {
                    // Runs on every exit path, including exceptions. A failure while closing is
                    // swallowed so it cannot replace the result or the original exception.
                    kh?.Zamknij();
                }
                catch (Exception) { }
            }
        }

        private void UzupelniDaneZGus(AddressData preKlient)
        {
            // Without a tax ID, no lookup is made and preKlient stays unchanged.
            if (!String.IsNullOrWhiteSpace(preKlient.TaxID))
            {
                try
                {
                    // Result blocks until the lookup finishes, and any failure from it is caught
                    // below.
                    DanePodmiotu klGus = GusGetter.GetByNIP(preKlient.TaxID).Result;
                    if (klGus != null)
                    {
                        preKlient.CompanyName = klGus.Nazwa;
                        preKlient.Region = klGus.Wojewodztwo;
                        preKlient.City = klGus.MiejscowoscPoczty;
                        preKlient.PostCode = klGus.KodPocztowy;

                        preKlient.Street = klGus.Ulica;
                        // Example: "12" and "3" give "12/3"; "12" and an empty flat number give
                        // "12/", trimmed to "12"; "12 " with an empty flat number gives "12 /",
                        // where the " /" check leaves "12".
                        preKlient.StreetNumber = klGus.NrNieruchomosci + "/" + klGus.NrLokalu;
                        if (preKlient.StreetNumber.EndsWith(" /"))
                        {
                            preKlient.StreetNumber = preKlient.StreetNumber.Substring(0, preKlient.StreetNumber.Length - 2);
                        }
                        if (preKlient.StreetNumber.EndsWith(" "))
                        {
                            preKlient.StreetNumber = preKlient.StreetNumber.Substring(0, preKlient.StreetNumber.Length - 1);
                        }
                        if (preKlient.StreetNumber.EndsWith("/"))
                        {
                            preKlient.StreetNumber = preKlient.StreetNumber.Substring(0, preKlient.StreetNumber.Length - 1);
                        }

                    }
                }
                catch (Exception ex)
                {
                    // Only a warning is logged, so the caller keeps going with whatever fields
                    // were already assigned.
                    Worker?.ReportProgress(-1, new WiadomoscLoga($"Wystąpił błąd podczas pobierania/ustawiania danych z GUS: {ex.Message}", ERodzajInfo.Ostrzezenie));
                }
            }
        }
    }
}
