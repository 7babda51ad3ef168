using zenrilor.PreEncjeERP;
using erpLinker_EDI_XML;
using Microsoft.Win32;
using System;
using System.Collections.Generic;

namespace NormeTor
{
    public partial class DokumentyHelper
    {
        private string UtworzWewnetrzny(EDocument eDocument)
        {
            string result;
            if (eDocument != null)
            {
                InsERT.SuDokument suDokument1 = (InsERT.SuDokument)null;
                try
                {
                    suDokument1 = this.PrzygotujDokument(eDocument);
                    suDokument1.PoziomCenyId = (object)-4;
                    this.DodajPozycje(suDokument1, eDocument);
                    this.DodajUslugeTransportu(suDokument1, eDocument);
                    try
                    {
                        // A failure to set the payment form is only logged. The document is still
                        // saved without it.
                        this.DodajFormePlatnosci(suDokument1, eDocument);
                    }
                    catch (Exception ex)
                    {
                        System.ComponentModel.BackgroundWorker worker = this.Worker;
                        if (worker != null)
                            worker.ReportProgress(-1, (object)new WiadomoscLoga("Błąd podczas ustawiania formy płatności: " + ex.Message, ERodzajInfo.Blad));
                    }
                    this.UstawStatus(suDokument1, eDocument);
                    if (!string.IsNullOrWhiteSpace(eDocument.NumberExternal))
                    {
                        DbRetUni dbRetUni;
                        // Runs after all lines are added and before saving, so a duplicate
                        // original number on the current warehouse aborts the save, and the
                        // message gives the existing document's number.
                        if ((dbRetUni = this.ZnajdzWgNrOryg(eDocument.NumberExternal, this.PobierzTypDokumentu((EDocumentType)eDocument.Type), this.Sub.MagazynId)) != null)
                            throw new Exception("Istnieje już taki dokument na tym magazynie - " + dbRetUni.Numer);
                    }
                    // When reservations are not counted in stock, the missing-stock check also
                    // ignores them.
                    if (!this.NormeTor.Ustawienia.Stany_UwzgledniajRezerwacje)
                        suDokument1.PozycjeBrakujace.PomijanieRezerwacji = (object)true;
                    suDokument1.Zapisz();
                    // Read the full number before Zamknij, because the document is closed right
                    // after this.
                    string numerPelny = (string)suDokument1.NumerPelny;
                    suDokument1.Zamknij();
                    result = numerPelny;
                }
                catch (Exception ex1)
                {
                    string str = "";
                    try
                    {
                        // If preparing the document threw, suDokument1 is still null and this loop
                        // throws too. The empty catch absorbs that, so the report is sent without
                        // a list of missing stock.
                        foreach (InsERT.SuBrak brak in suDokument1.PozycjeBrakujace)
                            str += "[" + brak.TowarSymbol + "] " + brak.TowarNazwa + " - brakuje " + brak.Brak.ToString() + " | ";
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        // Closes the half-built document on any failure. When suDokument1 is null,
                        // this also throws and the error is ignored.
                        suDokument1.Zamknij();
                    }
                    catch
                    {
                    }
                    string messageText = this.NormeTor.HResultTlumacz.ZnajdzBlad(ex1.Message);
                    if (!string.IsNullOrWhiteSpace(str))
                        messageText = messageText + ". BRAKI: " + str;
                    throw new Exception("Błąd podczas tworzenia/zapisu dokumentu wewnętrznego: " + messageText);
                }
            }
            else
                throw new Exception("Nie podano danych dokumentu");
            return result;
        }

        private InsERT.SuDokument PrzygotujDokument(EDocument eDocument)
        {
            // Must run before the document is created, because the duplicate check also reads
            // Sub.MagazynId.
            if (this.NormeTor.Ustawienia.MagazynId > 0)
                this.Sub.MagazynId = (object)this.NormeTor.Ustawienia.MagazynId;
            ETypDokumentu_HandloMag Type = this.PobierzTypDokumentu((EDocumentType)eDocument.Type).Typ;
            // An invoice with no buyer data is issued as a receipt instead.
            if (Type == ETypDokumentu_HandloMag.FS && this.CzyPusteDaneKh(eDocument.Buyer))
                Type = ETypDokumentu_HandloMag.PA;
            InsERT.SuDokument suDokument1 = this.UtworzDokument(Type);
            if (this.NormeTor.Ustawienia.LiczOdCenNetto)
                suDokument1.LiczonyOdCenNetto = (object)true;
            else
                suDokument1.LiczonyOdCenBrutto = (object)true;
            if (this.NormeTor.Ustawienia.KategoriaDokId > 0)
                suDokument1.KategoriaId = (object)this.NormeTor.Ustawienia.KategoriaDokId;
            suDokument1.DataWystawienia = (object)eDocument.CreationDateField;
            try
            {
                suDokument1.DataOtrzymania = (object)eDocument.CreationDateField;
            }
            catch
            {
            }
            try
            {
                // Falls back to the creation date when the file has no delivery date.
                suDokument1.DataZakonczeniaDostawy = (object)(eDocument.DeliveryDateField ?? eDocument.CreationDateField);
            }
            catch (Exception)
            {
            }
            DateTime? nullable;
            if (eDocument.Type == EDocumentType.PurchaseOrder || eDocument.Type == EDocumentType.PurchaseRequest)
            {
                nullable = eDocument.DeliveryDateField;
                if (nullable.HasValue)
                {
                    suDokument1.TerminRealizacji = (object)nullable.Value;
                }
            }
            if (!string.IsNullOrWhiteSpace(eDocument.NumberExternal))
                suDokument1.NumerOryginalny = eDocument.NumberExternal;
            if (!string.IsNullOrWhiteSpace(eDocument.Description))
                suDokument1.Uwagi = eDocument.Description.Length > 500 ? eDocument.Description.Substring(0, 500) : eDocument.Description;
            try
            {
                // Sets the credit due date to the issue date.
                suDokument1.PlatnoscKredytTermin = suDokument1.DataWystawienia;
            }
            catch (Exception)
            {
            }
            // Each date that reads without error overwrites the previous one, so the issue date
            // wins, then the warehouse date, then the delivery end date. This value only appears
            // in the currency log message.
            string str1 = "";
            try
            {
                str1 = suDokument1.DataZakonczeniaDostawy.ToShortDateString();
            }
            catch (Exception)
            {
            }
            try
            {
                str1 = suDokument1.DataMagazynowa.ToShortDateString();
            }
            catch (Exception)
            {
            }
            try
            {
                str1 = suDokument1.DataWystawienia.ToShortDateString();
            }
            catch (Exception)
            {
            }
            // Label for log messages. NumberFull wins over NumberExternal when both are present.
            string str2 = "";
            if (!Funkcje.CzyPusty(eDocument.NumberExternal))
                str2 = eDocument.NumberExternal;
            if (!Funkcje.CzyPusty(eDocument.NumberFull))
                str2 = eDocument.NumberFull;
            // Receipts and these warehouse types get no customer. Every other type must resolve a
            // customer id above zero, or creation fails.
            if (Type != ETypDokumentu_HandloMag.PA && Type != ETypDokumentu_HandloMag.WZ && Type != ETypDokumentu_HandloMag.WKA && Type != ETypDokumentu_HandloMag.PWA)
            {
                AddressData eDocumentAccountingParty = this.PodajKontrahentaDokumentu(eDocument);
                int num = this.PodajKontrahenta(eDocumentAccountingParty);
                if (num > 0)
                {
                    suDokument1.OdbiorcaId = (object)num;
                    suDokument1.KontrahentId = (object)num;
                    if (!this.CzyPusteDaneKh(eDocument.DeliveryAddress))
                        this.DodajAdresDostawy(suDokument1, num, eDocument.DeliveryAddress);
                }
                else
                    throw new Exception("Nie udało się poprawnie dodać kontrahenta do bazy Subiekta.");
            }
            // PLN needs no exchange rate. Other symbols are uppercased, so "eur" becomes "EUR".
            if (!string.IsNullOrWhiteSpace(eDocument.Currency) && eDocument.Currency != "PLN")
            {
                suDokument1.WalutaSymbol = eDocument.Currency.ToUpper();
                try
                {
                    suDokument1.PobierzKursWalutyWgParametrow();
                }
                catch (Exception ex)
                {
                    System.ComponentModel.BackgroundWorker worker = this.Worker;
                    if (worker != null)
                        worker.ReportProgress(-1, (object)new WiadomoscLoga(str2 + ": Nie ustawiono kursy waluty " + eDocument.Currency + " - " + ex.Message + " Prawdopodobnie brak dodanego kursu w słowniku Kursy Walut na dzień " + str1 + " w Subiekcie.", ERodzajInfo.Blad));
                }
            }
            try
            {
                int? number = eDocument.Number;
                // A null, zero or negative number leaves numbering to the system. A rejected
                // number is only logged.
                if (number.GetValueOrDefault() > 0 && number.HasValue)
                    suDokument1.Numer = (object)number.Value;
            }
            catch (Exception ex)
            {
                System.ComponentModel.BackgroundWorker worker = this.Worker;
                if (worker != null)
                    worker.ReportProgress(-1, (object)new WiadomoscLoga(str2 + ": Nie ustawiono numeru z pliku " + eDocument.Number?.ToString() + " - " + this.NormeTor.HResultTlumacz.ZnajdzBlad(ex.Message), ERodzajInfo.Blad));
            }
            return suDokument1;
        }
    }
}
