/*
 * Builds, saves and closes an internal document in the InsERT object model from an EDocument.
 * UtworzWewnetrzny calls PrzygotujDokument to create the document and fill its header, then adds
 * positions, the transport service, the payment form and the status. It checks for a duplicate
 * original number, saves the document and returns its full number. Sub.MagazynId is shared state:
 * PrzygotujDokument may overwrite it from settings, and the duplicate check reads it afterwards.
 * Any failure is rethrown as one exception whose message holds the translated error and, when
 * available, the list of missing stock.
 */
using zenrilor.PreEncjeERP;
using erpLinker_EDI_XML;
using Microsoft.Win32;
using System;
using System.Collections.Generic;

namespace NormeTor
{
    public partial class DokumentyHelper
    {
        /// <summary>
        /// Returns the saved document's full number. A null input and every failure inside end in a
        /// thrown Exception, so callers never get an empty result.
        /// </summary>
        private string UtworzWewnetrzny(EDocument eDocument)
        {
            if (eDocument != null)
            {
                InsERT.SuDokument dokument = null;
                try
                {
                    dokument = PrzygotujDokument(eDocument);
                    // The price level is set after the header is ready and before DodajPozycje
                    // adds the positions.
                    dokument.PoziomCenyId = (int)EPoziomCen.CenaNajstarszejIstniejącejDostawy;
                    DodajPozycje(dokument, eDocument);
                    DodajUslugeTransportu(dokument, eDocument);
                    try
                    {
                        // This is the only step whose failure is just logged: the document is
                        // still saved without the payment form. Nothing is reported when Worker is
                        // null.
                        DodajFormePlatnosci(dokument, eDocument);
                    }
                    catch (Exception ex)
                    {
                        Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania formy płatności: " + ex.Message, ERodzajInfo.Blad));
                    }
                    UstawStatus(dokument, eDocument);
                    if (!string.IsNullOrWhiteSpace(eDocument.NumberExternal))
                    {
                        DbRetUni dbRetUni;
                        // The lookup uses the document type mapped from the EDocument and the
                        // current Sub.MagazynId. A match aborts before Zapisz, and the exception
                        // goes through the catch below like any other failure.
                        if ((dbRetUni = ZnajdzWgNrOryg(eDocument.NumberExternal, PobierzTypDokumentu((EDocumentType)eDocument.Type), Sub.MagazynId)) != null)
                            throw new Exception("Istnieje już taki dokument na tym magazynie - " + dbRetUni.Numer);
                    }
                    if (!NormeTor.Ustawienia.Stany_UwzgledniajRezerwacje)
                        dokument.PozycjeBrakujace.PomijanieRezerwacji = true;
                    dokument.Zapisz();
                    // The full number is read before Zamknij, because the object is closed right
                    // after.
                    string numerPelny = dokument.NumerPelny;
                    dokument.Zamknij();
                    return numerPelny;
                }
                catch (Exception ex)
                {
                    // Each missing item adds a "[symbol] name - brakuje qty | " segment. For
                    // example, two items give two segments, each ending in " | ".
                    string braki = "";
                    try
                    {
                        // If preparing the document threw, dokument is still null and this loop
                        // throws too. The empty catch absorbs that, so the report is sent without
                        // a list of missing stock.
                        foreach (InsERT.SuBrak brak in dokument.PozycjeBrakujace)
                            braki += "[" + brak.TowarSymbol + "] " + brak.TowarNazwa + " - brakuje " + brak.Brak.ToString() + " | ";
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        // Closes the half-built document on any failure. When dokument is null,
                        // this also throws and the error is ignored.
                        dokument.Zamknij();
                    }
                    catch
                    {
                    }
                    // The message is passed through HResultTlumacz.ZnajdzBlad, and the stock list
                    // is appended only when at least one item was collected.
                    string blad = NormeTor.HResultTlumacz.ZnajdzBlad(ex.Message);
                    if (!string.IsNullOrWhiteSpace(braki))
                        blad = blad + ". BRAKI: " + braki;
                    throw new Exception("Błąd podczas tworzenia/zapisu dokumentu wewnętrznego: " + blad);
                }
            }
            else
                throw new Exception("Nie podano danych dokumentu");
        }

        /// <summary>
        /// Creates the document for the mapped type and sets its pricing basis, category, dates,
        /// notes, contractor, currency and number. Settings override the warehouse and category
        /// only when their ids are above zero.
        /// </summary>
        private InsERT.SuDokument PrzygotujDokument(EDocument eDocument)
        {
            if (NormeTor.Ustawienia.MagazynId > 0)
                Sub.MagazynId = NormeTor.Ustawienia.MagazynId;
            ETypDokumentu_HandloMag typ = PobierzTypDokumentu((EDocumentType)eDocument.Type).Typ;
            // A sales invoice (FS) with no buyer data becomes a receipt (PA), which also skips the
            // contractor block below.
            if (typ == ETypDokumentu_HandloMag.FS && CzyPusteDaneKh(eDocument.Buyer))
                typ = ETypDokumentu_HandloMag.PA;
            InsERT.SuDokument dokument = UtworzDokument(typ);
            // Exactly one of the net and gross flags is set.
            if (NormeTor.Ustawienia.LiczOdCenNetto)
                dokument.LiczonyOdCenNetto = true;
            else
                dokument.LiczonyOdCenBrutto = true;
            if (NormeTor.Ustawienia.KategoriaDokId > 0)
                dokument.KategoriaId = NormeTor.Ustawienia.KategoriaDokId;
            dokument.DataWystawienia = eDocument.CreationDateField;
            // Each date is set in its own try block, so a date the document rejects doesn't stop
            // the rest of the header.
            try
            {
                dokument.DataOtrzymania = eDocument.CreationDateField;
            }
            catch
            {
            }
            try
            {
                // When there is no delivery date, the creation date is used.
                dokument.DataZakonczeniaDostawy = eDocument.DeliveryDateField ?? eDocument.CreationDateField;
            }
            catch (Exception)
            {
            }
            if (eDocument.Type == EDocumentType.PurchaseOrder || eDocument.Type == EDocumentType.PurchaseRequest)
            {
                if (eDocument.DeliveryDateField.HasValue)
                {
                    dokument.TerminRealizacji = eDocument.DeliveryDateField.Value;
                }
            }
            if (!string.IsNullOrWhiteSpace(eDocument.NumberExternal))
                dokument.NumerOryginalny = eDocument.NumberExternal;
            if (!string.IsNullOrWhiteSpace(eDocument.Description))
                dokument.Uwagi = eDocument.Description.Length > 500 ? eDocument.Description.Substring(0, 500) : eDocument.Description;
            try
            {
                dokument.PlatnoscKredytTermin = dokument.DataWystawienia;
            }
            catch (Exception)
            {
            }
            // dataKursu is used only in the currency log message. Each later successful read
            // overwrites it, so the issue date wins. It falls back to the storage date, then the
            // delivery end date, then stays empty.
            string dataKursu = "";
            try
            {
                dataKursu = dokument.DataZakonczeniaDostawy.ToShortDateString();
            }
            catch (Exception)
            {
            }
            try
            {
                dataKursu = dokument.DataMagazynowa.ToShortDateString();
            }
            catch (Exception)
            {
            }
            try
            {
                dataKursu = dokument.DataWystawienia.ToShortDateString();
            }
            catch (Exception)
            {
            }
            string numerDoLogu = "";
            // The log prefix prefers NumberFull over NumberExternal.
            if (!Funkcje.CzyPusty(eDocument.NumberExternal))
                numerDoLogu = eDocument.NumberExternal;
            if (!Funkcje.CzyPusty(eDocument.NumberFull))
                numerDoLogu = eDocument.NumberFull;
            // A contractor is resolved only for types other than PA, WZ, WKA and PWA. An id of
            // zero or below aborts preparation.
            if (typ != ETypDokumentu_HandloMag.PA && typ != ETypDokumentu_HandloMag.WZ && typ != ETypDokumentu_HandloMag.WKA && typ != ETypDokumentu_HandloMag.PWA)
            {
                AddressData daneKontrahenta = PodajKontrahentaDokumentu(eDocument);
                int idKh = PodajKontrahenta(daneKontrahenta);
                if (idKh > 0)
                {
                    dokument.OdbiorcaId = idKh;
                    dokument.KontrahentId = idKh;
                    if (!CzyPusteDaneKh(eDocument.DeliveryAddress))
                        DodajAdresDostawy(dokument, idKh, eDocument.DeliveryAddress);
                }
                else
                    throw new Exception("Nie udało się poprawnie dodać kontrahenta do bazy Subiekta.");
            }
            // Any currency other than PLN is set in upper case. If fetching the rate fails, this
            // is only logged, with the date that was found for it.
            if (!string.IsNullOrWhiteSpace(eDocument.Currency) && eDocument.Currency != "PLN")
            {
                dokument.WalutaSymbol = eDocument.Currency.ToUpper();
                try
                {
                    dokument.PobierzKursWalutyWgParametrow();
                }
                catch (Exception ex)
                {
                    Worker?.ReportProgress(-1, new WiadomoscLoga(numerDoLogu + ": Nie ustawiono kursy waluty " + eDocument.Currency + " - " + ex.Message + " Prawdopodobnie brak dodanego kursu w słowniku Kursy Walut na dzień " + dataKursu + " w Subiekcie.", ERodzajInfo.Blad));
                }
            }
            try
            {
                // When Number is null the comparison is false, so the number is left as it is. A
                // rejected number is logged with its translated error, and preparation goes on.
                if (eDocument.Number > 0)
                    dokument.Numer = eDocument.Number.Value;
            }
            catch (Exception ex)
            {
                Worker?.ReportProgress(-1, new WiadomoscLoga(numerDoLogu + ": Nie ustawiono numeru z pliku " + eDocument.Number?.ToString() + " - " + NormeTor.HResultTlumacz.ZnajdzBlad(ex.Message), ERodzajInfo.Blad));
            }
            return dokument;
        }
    }
}
