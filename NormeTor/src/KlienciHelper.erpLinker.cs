/*
 * Maps erpLinker AddressData records onto Subiekt contractors in both directions. Znajdz picks a
 * search value for a recognition key, taken from the settings by default, and hands it to the
 * string-based Znajdz overloads. The Dowolne key instead tries several value and key pairs in turn
 * until one returns a contractor. Dodaj and Aktualizuj first truncate the input in place with
 * PrzygotujDoZapisu. WczytajDane then copies the symbol, address, phone and e-mail onto the
 * Subiekt object before Zapisz and Zamknij. Pobierz_ErpLinkerXML reads a stored contractor back
 * into a new AddressData, and PobierzNazweKh builds the name used in log messages and in the last
 * Dowolne lookup.
 */
using System;
using System.Linq;

using zenrilor.PreEncjeERP;
using ADODB;

namespace NormeTor
{
    public partial class KlienciHelper
    {
        #region Nowe funkcje dodane do obsługi programu do XML-i od ERPLINKER

        #region Kontrahent


        /// <summary>
        /// Znajdź obiekt kontrahenta na podstawie klucza i danych z obiektu PreKontrahenta
        /// </summary>
        /// <param name="preKontrahent">Kontrahent dostarczony z ERPNET</param>
        /// <returns></returns>
        public InsERT.Kontrahent Znajdz(erpLinker_EDI_XML.AddressData preKontrahent)
        {
            // A null record is refused here, so the keyed overload can read fields without null
            // checks; the key comes from RozpoznajKhPo_GT in the settings.
            if (preKontrahent != null)
                return Znajdz(preKontrahent, NormeTor.Ustawienia.RozpoznajKhPo_GT);
            else
                throw new Exception("Puste dane kontrahenta");
        }

        /// <summary>
        /// Znajdź identyfikator kontrahenta na podstawie klucza i danych z obiektu PreKontrahenta
        /// </summary>
        /// <param name="preKontrahent">Kontrahent dostarczony z ERPNET</param>
        /// <param name="klucz">Wg jakich danych szukać kontrahenta w Subiekcie</param>
        /// <returns>Identyfikator kontrahenta z Subiekta GT</returns>
        public InsERT.Kontrahent Znajdz(erpLinker_EDI_XML.AddressData preKontrahent, ERozpoznajKontrahentaWg klucz)
        {
            InsERT.Kontrahent kontrahent = null;
            string wartosc = "";
            // Every key except Dowolne only chooses the string in wartosc, which one shared lookup
            // after the switch uses; Dowolne returns from inside its own case and never reaches
            // that lookup.
            switch (klucz)
            {
                case ERozpoznajKontrahentaWg.Symbol:
                        // For Symbol the first non-blank of Reference, TaxID and Email is used;
                        // when all three are blank, wartosc stays empty and the shared lookup is
                        // still called with an empty string.
                        if (!String.IsNullOrWhiteSpace(preKontrahent.Reference)){
                            wartosc = preKontrahent.Reference;
                        }
                        else if(!String.IsNullOrWhiteSpace(preKontrahent.TaxID)){
                            wartosc = preKontrahent.TaxID;
                        }
                        else if (!String.IsNullOrWhiteSpace(preKontrahent.Email)){
                            wartosc = preKontrahent.Email;
                        }
                        break;
                // NIP and EMail take the field as it is, even when it is null or blank, with no
                // fallback.
                case ERozpoznajKontrahentaWg.NIP: wartosc = preKontrahent.TaxID; break;
                case ERozpoznajKontrahentaWg.Nazwa:
                    // A company name wins; otherwise first and last name are joined in that order,
                    // so FirstName "X" with a blank LastName gives "X" after Trim. With all three
                    // blank, wartosc stays empty.
                    if (!String.IsNullOrWhiteSpace(preKontrahent.CompanyName))
                    {
                        wartosc = preKontrahent.CompanyName.Trim();
                    }
                    else if (!String.IsNullOrWhiteSpace(preKontrahent.FirstName) || !String.IsNullOrWhiteSpace(preKontrahent.LastName))
                    {
                        wartosc = (preKontrahent.FirstName + " " + preKontrahent.LastName).Trim();
                    }
                    break;
                case ERozpoznajKontrahentaWg.EMail: wartosc = preKontrahent.Email; break;
                case ERozpoznajKontrahentaWg.Dowolne:
                    {
                        // Lookups stop at the first non-null result, in this order: TaxID as a
                        // symbol, Email as a symbol, Email as an e-mail, TaxID as a NIP,
                        // CompanyName as a name, then the name from PobierzNazweKh. Each of these
                        // calls passes true as a third argument, unlike the shared call after the
                        // switch.
                        try
                        {
                            if (!String.IsNullOrWhiteSpace(preKontrahent.TaxID))
                                kontrahent = Znajdz(preKontrahent.TaxID, ERozpoznajKontrahentaWg.Symbol, true);
                            if (kontrahent == null && !String.IsNullOrWhiteSpace(preKontrahent.Email))
                                kontrahent = Znajdz(preKontrahent.Email, ERozpoznajKontrahentaWg.Symbol, true);
                            if (kontrahent == null && !String.IsNullOrWhiteSpace(preKontrahent.Email))
                                kontrahent = Znajdz(preKontrahent.Email, ERozpoznajKontrahentaWg.EMail, true);
                            if (kontrahent == null && !String.IsNullOrWhiteSpace(preKontrahent.TaxID))
                                kontrahent = Znajdz(preKontrahent.TaxID, ERozpoznajKontrahentaWg.NIP, true);
                            if (kontrahent == null && !String.IsNullOrWhiteSpace(preKontrahent.CompanyName))
                                kontrahent = Znajdz(preKontrahent.CompanyName, ERozpoznajKontrahentaWg.Nazwa, true);
                            if(kontrahent == null)
                            {
                                // PobierzNazweKh puts a person's last name first, the reverse of
                                // the Nazwa case above. For a record with no names and no company
                                // it falls back to TaxID, Email or "---", and "---" is not blank,
                                // so it is still searched.
                                String nazwa = PobierzNazweKh(preKontrahent);
                                if(!String.IsNullOrWhiteSpace(nazwa))
                                {
                                    kontrahent = Znajdz(nazwa, ERozpoznajKontrahentaWg.Nazwa, true);
                                }
                            }
                            return kontrahent;
                        }
                        catch (Exception ex)
                        {
                            // Any failure in the chain is rewrapped with the key name, so the
                            // caller learns which recognition mode failed but not which step.
                            throw new Exception("Błąd podczas wyszukiwania wg klucza " + klucz.ToString() + ": " + ex.Message);
                        }
                    }
                // Keys not handled above throw instead of searching with an empty value.
                default: throw new Exception("Klucz rozpoznawania " + klucz.ToString() + " nie został jeszcze zaimplementowany");
            }
            try
            {
                // A null result means no match and is returned as it is; only an exception from
                // the lookup is rewrapped.
                kontrahent = Znajdz(wartosc, klucz);
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas wyszukiwania kontrahenta według klucza " + klucz.ToString() + ": " + ex.Message);
            }
            return kontrahent;
        }

        /// <summary>
        /// Aktualizuj dane kontrahenta na podstawie podanych danych
        /// </summary>
        /// <param name="preKontrahent">Kontrahent z danymi do zapisu</param>
        /// <param name="idKh">Identyfikator kontrahenta w Subiekcie, którego dane powinny być aktualizowane</param>
        /// <returns>true jeżeli się udało, false w przeciwnym przypadku</returns>
        public bool Aktualizuj(erpLinker_EDI_XML.AddressData preKontrahent, int idKh)
        {
            // Existence is checked before any change, so a bad id throws instead of returning
            // false; failures after this point are logged and reported as false.
            if (KhManager.Istnieje(idKh))
            {
                InsERT.Kontrahent kh = null;
                // PrzygotujDoZapisu truncates fields on the caller's own object, so the caller
                // sees the shortened values afterwards.
                PrzygotujDoZapisu(preKontrahent);
                try
                {
                    // Oryginalny kontrahent
                    kh = KhManager.Wczytaj(idKh);
                    // With dodawanie false, the symbol section of WczytajDane is skipped. An
                    // update therefore changes only address, region, country, phone and e-mail;
                    // name, person flag and NIP stay as stored.
                    WczytajDane(kh, preKontrahent, false);
                    kh.Zapisz();
                    kh.Zamknij();
                    return true;
                }
                catch (Exception ex)
                {
                    // Zamknij is attempted even when Wczytaj failed and kh is still null. Its own
                    // exception is swallowed, so the logged message is the original one, passed
                    // through HResultTlumacz.ZnajdzBlad.
                    try { kh.Zamknij(); } catch { }
                    Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas aktualizacji kontrahenta [" + PobierzNazweKh(preKontrahent) + "]: " + NormeTor.HResultTlumacz.ZnajdzBlad(ex.Message), ERodzajInfo.Error));
                    return false;
                }
            }
            else
                throw new Exception("Błąd aktualizacji kontrahenta - Nie ma kontrahenta o takim ID");
        }


        /// <summary>
        /// Generuje nowego kontrahenta na podstawie danych z pliku i warunków ich interpretacji
        /// </summary>
        /// <param name="preKontrahent">Kontrahent z danymi do zapisu</param>
        /// <returns></returns>
        public int Dodaj(erpLinker_EDI_XML.AddressData preKontrahent)
        {
            // -1 is the failure result. It is returned after any step below throws and the error
            // is logged, so callers test for an id above zero.
            int idKh = -1;
            InsERT.Kontrahent kh = null;
            try
            {
                // Oryginalny kontrahent
                PrzygotujDoZapisu(preKontrahent);
                kh = KhManager.DodajKontrahenta();
                // Any non-blank first or last name makes a person record; only otherwise is a
                // company name required. NIP is set here only for companies.
                if (!String.IsNullOrWhiteSpace(preKontrahent.FirstName) || !String.IsNullOrWhiteSpace(preKontrahent.LastName))
                {
                    kh.Osoba = true;
                    kh.OsobaNazwisko = preKontrahent.LastName?.Trim();
                    kh.OsobaImie = preKontrahent.FirstName?.Trim();
                }
                else
                {
                    kh.Osoba = false;
                    if (Funkcje.CzyPusty(preKontrahent.CompanyName))
                        throw new Exception("Tworzony kontrahent nie może mieć pustej nazwy. Dodaj kontrahenta ręcznie do Subiekta lub na schemacie importu wybierz kolumnę Klient-Nazwa dla odpowiedniej kolumny.");
                    // Nazwa is limited to 50 characters, while NazwaPelna keeps up to 255 after
                    // PrzygotujDoZapisu. A 70-character company name gives its first 50
                    // characters, trimmed, in Nazwa and all 70 in NazwaPelna.
                    kh.Nazwa = preKontrahent.CompanyName.Length > 50 ? preKontrahent.CompanyName.Substring(0,50)?.Trim() : preKontrahent.CompanyName?.Trim();
                    kh.NazwaPelna = preKontrahent.CompanyName?.Trim();
                    kh.NIP = preKontrahent.TaxID?.Trim();
                }
                // WczytajDane runs before Zapisz because it throws when no symbol can be assigned;
                // that aborts the save and ends in the catch below.
                WczytajDane(kh, preKontrahent, true);
                kh.Zapisz();
                // The identifier is read after Zapisz and before Zamknij, while the object is
                // still open.
                idKh = kh.Identyfikator;
                kh.Zamknij();
                return idKh;
            }
            catch (Exception ex)
            {
                // As in Aktualizuj, closing is attempted on a possibly null kh, and any error from
                // it is ignored so the original failure is the one logged.
                try { kh.Zamknij(); } catch { }
                Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas dodawania kontrahenta [" + PobierzNazweKh(preKontrahent) + "]: " + NormeTor.HResultTlumacz.ZnajdzBlad(ex.Message), ERodzajInfo.Error));
            }
            return idKh;
        }


        /// <summary>
        /// Generuje obiekt kontrahenta na podstawie danych z Subiekta
        /// </summary>
        /// <param name="idKhSGT">Identyfikator kontrahenta w Subiekcie</param>
        /// <returns>Obiekt kontrahenta o typie erpLinker_EDI_XML.AddressData</returns>
        public erpLinker_EDI_XML.AddressData Pobierz_ErpLinkerXML(int idKhSGT)
        {
            erpLinker_EDI_XML.AddressData preKontrahent = null;
            // A missing id throws; an existing contractor is loaded and then closed in the finally
            // block whatever happens while copying.
            if (KhManager.Istnieje(idKhSGT))
            {
                InsERT.Kontrahent kh = KhManager.Wczytaj(idKhSGT);

                // Any exception while copying fields is swallowed, so the result can be partly
                // filled. It is null if the failure comes before the object is created, for
                // example on reading kh.Osoba.
                try
                {
                    // A person fills only FirstName and LastName and a company only CompanyName;
                    // Email and TaxID are copied for both.
                    if (kh.Osoba)
                    {
                        preKontrahent = new erpLinker_EDI_XML.AddressData();
                        //Dane podstawowe: imię i nazwisko
                        preKontrahent.FirstName = kh.OsobaImie;
                        preKontrahent.LastName = kh.OsobaNazwisko;
                    }
                    else
                    {
                        preKontrahent = new erpLinker_EDI_XML.AddressData();
                        preKontrahent.CompanyName = kh.Nazwa;
                    }
                    //Dane podstawowe: adres email i NIP-u
                    preKontrahent.Email = kh.Email;
                    preKontrahent.TaxID = kh.NIP;

                    //Dane podstawowe: numer telefonu
                    foreach (InsERT.KhTelefon telefon in kh.Telefony)
                    {
                        // Only the first phone marked Podstawowy is copied; if none is marked,
                        // Phone stays unset.
                        if (telefon.Podstawowy) { preKontrahent.Phone = telefon.Numer; break; }
                    }

                    //Dane adresowe: pobierz informacje adresowe
                    preKontrahent.Street = kh.Ulica;
                    // House and flat numbers are joined with a slash: NrDomu "12" and NrLokalu "3"
                    // give "12/3". With no house number the result is "/3", because appending to a
                    // null string yields just the appended text.
                    if (!Convert.IsDBNull(kh.NrDomu) && kh.NrDomu != "")
                    {
                        preKontrahent.StreetNumber = kh.NrDomu;
                    }
                    if (!Convert.IsDBNull(kh.NrLokalu) && kh.NrLokalu != "")
                    {
                        preKontrahent.StreetNumber += "/" + kh.NrLokalu;
                    }
                    preKontrahent.PostCode = kh.KodPocztowy;
                    preKontrahent.City = kh.Miejscowosc;
                    // The country is found by matching the stored Panstwo id against the NormeTor
                    // country list; an unknown id leaves Country unset.
                    Panstwo kontraPanstwo = NormeTor.Panstwa().Where(p => p.ID == kh.Panstwo).FirstOrDefault();
                    if (kontraPanstwo != null) { preKontrahent.Country = kontraPanstwo.Nazwa; }
                }
                catch (Exception){}
                finally { try { kh.Zamknij(); } catch {} }

                return preKontrahent;
            }
            else
                throw new Exception("Kontrahent o takim ID nie istnieje w kartotece Subiekta");
        }
        /// <summary>
        /// Wczytaj dane z erpIn do podanego kontrahenta
        /// </summary>
        /// <param name="kh">Kontrahent, do którego wczytywane są dane</param>
        /// <param name="preKontrahent">Obiekt klasy AddressData zawierający dane do wczytania</param>
        /// <param name="dodawanie">Informacja czy wczytać dane przy dodawniu kontrahenta</param>
        private void WczytajDane(InsERT.Kontrahent kh, erpLinker_EDI_XML.AddressData preKontrahent, bool dodawanie)
        {
            //Odczyt każdej z wartości na podstawie podanych kluczy
            #region Dane podstawowe: Kod, Email, NIP-u, telefon, numer rachunku
            if (dodawanie)
            {
                // The symbol is set only when adding, when the new object has no identifier yet
                // and automatic symbols are off in Subiekt. TaxID is preferred over Email, and
                // either one is used only if it has at most 20 characters.
                if (Convert.IsDBNull(kh.Identyfikator) && CzyWlaczonyAutoSymbol() == false)
                {
                    try
                    {
                        if (!Funkcje.CzyPusty(preKontrahent.TaxID))
                        {
                            // W subiekcie zdefiniowany jest typ znakowy dla Symbolu o ograniczonym ilości znaków do 20.
                            if (preKontrahent.TaxID.Length > 20)
                            {
                                throw new Exception("Tworzony kontrahent nie może mieć pustego symbolu. Dodaj symbol do pliku lub włącz automatyczne nadawanie symboli w parametrach Subiekta.");
                            }
                            else
                            {
                                kh.Symbol = preKontrahent.TaxID;
                            }
                        }
                        else if (!Funkcje.CzyPusty(preKontrahent.Email))
                        {
                            // W subiekcie zdefiniowany jest typ znakowy dla Symbolu o ograniczonym ilości znaków do 20.
                            if (preKontrahent.Email.Length > 20)
                            {
                                throw new Exception("Tworzony kontrahent nie może mieć pustego symbolu. Dodaj symbol do pliku lub włącz automatyczne nadawanie symboli w parametrach Subiekta.");
                            }
                            else
                            {
                                kh.Symbol = preKontrahent.Email;
                            }
                        }
                        else
                        {
                            // With neither TaxID nor Email there is nothing to build a symbol
                            // from, so adding fails.
                            throw new Exception("Tworzony kontrahent nie może mieć pustego symbolu. Dodaj kontrahenta ręcznie do Subiekta lub na schemacie importu wybierz kolumnę Klient-Symbol lub włącz automatyczne nadawanie symboli w parametrach Subiekta.");
                        }
                    }
                    catch (Exception ex)
                    {
						// Every failure in this section, including the ones thrown just above, is
						// rethrown with a prefix, while the later sections only log. This is what
						// makes Dodaj fail when no symbol can be set.
						throw new Exception("Nie udało się przypisać symbolu kontrahenta: " + NormeTor.HResultTlumacz.ZnajdzBlad(ex.Message));
                    }
                }
            }
            #endregion
            #region Dane adresowe
            // Street, post code and city are written only when non-empty, so an update never
            // blanks a stored value. The address block shares one catch, so a failure skips the
            // rest of the address but not the phone and e-mail sections.
            try
            {
                #region Część ulicy
                if (!Funkcje.CzyPusty(preKontrahent.Street))
                {
                    kh.Ulica = preKontrahent.Street;
                }
                #endregion
                #region Część kodu pocztowego
                if (!Funkcje.CzyPusty(preKontrahent.PostCode))
                {
                    kh.KodPocztowy = preKontrahent.PostCode;
                }
                #endregion
                #region Część miasta
                if (!Funkcje.CzyPusty(preKontrahent.City))
                {
                    kh.Miejscowosc = preKontrahent.City;
                }
                #endregion
                #region Część państwa
                if (!String.IsNullOrWhiteSpace(preKontrahent.Region))
                {
                    try
                    {
                        // Region is compared, ignoring case, with the names in the Wojewodztwa
                        // list. No match leaves Wojewodztwo unchanged, and a lookup error is
                        // logged without stopping.
                        Wojewodztwo woj = NormeTor.Wojewodztwa().FirstOrDefault(x => x.Nazwa.ToLower() == (preKontrahent.Region.ToLower()));
                        if (woj != null)
                        {
                            kh.Wojewodztwo = woj.Id;
                        }
                    }
                    catch (Exception ex)
                    {
                        Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas wyszukiwania województwa \"" + preKontrahent.Region + "\": " + ex.Message, ERodzajInfo.Error));
                    }
                }
                // Country is considered only when the file gives one, so an empty value never
                // changes the stored Panstwo.
                if (!Funkcje.CzyPusty(preKontrahent.Country)) 
                {
                    String wartoscPlik = preKontrahent.Country;
                    // The value goes through Funkcje.PrzelumaczKraj and is lowercased, so both the
                    // Polish-variant test and the list lookup ignore case.
                    wartoscPlik = Funkcje.PrzelumaczKraj(wartoscPlik).ToLower();
                    // Tylko zagraniczne kraje zostaną wpisane w Subiekcie na Kontrahencie
                    if (!String.IsNullOrWhiteSpace(wartoscPlik) && wartoscPlik != "polska" && wartoscPlik != "pl" && wartoscPlik != "poland" && wartoscPlik != "pl-pl")
                    {
                        // Either the country name or its KodUE code can match. Values such as "pl"
                        // or "poland" never get here, so no Panstwo is written for them. An
                        // unmatched value is logged as Important and the field stays as it was.
                        Panstwo panstwo = NormeTor.Panstwa().Where(p => p.Nazwa.ToLower() == wartoscPlik || p.KodUE.ToLower() == wartoscPlik).FirstOrDefault();
                        if (panstwo != null) { kh.Panstwo = panstwo.ID; }
                        else { Worker?.ReportProgress(-1, new WiadomoscLoga("Nie znaleziono Państwa o nazwie lub kodzie: " + preKontrahent.Country, ERodzajInfo.Important)); }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                Worker?.ReportProgress(-1, new WiadomoscLoga("Ostrzeżenia podczas dodawania danych adresu kontrahenta: " + ex.Message, ERodzajInfo.Important));
            }
            #endregion
            #region Dane podstawowe: Telefon
            try
            {
                if (!Funkcje.CzyPusty(preKontrahent.Phone))
                {
                    //Sprawdź czy telefon jest na liście; Jeżeli nie to go dodaj
                    bool istnieje = false;
                    // Telefony is walked from 1 to Liczba, so its indexer starts at 1. The phone
                    // is added only if no stored number is exactly equal, which stops repeated
                    // updates from adding duplicates; "123 456" and "123456" still count as
                    // different.
                    for (int i = 1; i <= kh.Telefony.Liczba; i++)
                    {
                        if (kh.Telefony[i].Numer == preKontrahent.Phone) { istnieje = true; }
                    }
                    if (!istnieje)
                    {
                        kh.Telefony.Dodaj(preKontrahent.Phone);
                    }
                }

            }
            catch (Exception ex)
            {
                Worker?.ReportProgress(-1, new WiadomoscLoga("Ostrzeżenia podczas dodawania telefonu kontrahenta: " + ex.Message, ERodzajInfo.Important));
            }
            #endregion
            #region Dane podstawowe: Email
            try
            {
                // The e-mail is overwritten only with a non-empty value, so a blank one in the
                // file keeps the stored address.
                if (!Funkcje.CzyPusty(preKontrahent.Email))
                {
                    kh.Email = preKontrahent.Email;
                }
            }
            catch (Exception ex)
            {
                Worker?.ReportProgress(-1, new WiadomoscLoga("Ostrzeżenia podczas dodawania adresu e-mail kontrahenta: " + ex.Message, ERodzajInfo.Important));
            }
            #endregion
        }
        /// <summary>
        /// Truncates each field in place to a fixed maximum length before it is written to Subiekt;
        /// null fields pass through because of the ?. checks. A 40-character Phone, for example,
        /// keeps its first 35 characters.
        /// </summary>
        private void PrzygotujDoZapisu(erpLinker_EDI_XML.AddressData preKlient)
        {
            if (preKlient.Email?.Length > 255) { preKlient.Email = preKlient.Email.Substring(0, 255); }
            if (preKlient.FirstName?.Length > 20) { preKlient.FirstName = preKlient.FirstName.Substring(0, 20); }
            if (preKlient.LastName?.Length > 51) { preKlient.LastName = preKlient.LastName.Substring(0, 51); }
            if (preKlient.CompanyName?.Length > 255) { preKlient.CompanyName = preKlient.CompanyName.Substring(0, 255); }
            if (preKlient.Phone?.Length > 35) { preKlient.Phone = preKlient.Phone.Substring(0, 35); }
            if (preKlient.Street?.Length > 60) { preKlient.Street = preKlient.Street.Substring(0, 60); }
            if (preKlient.StreetNumber?.Length > 10) { preKlient.StreetNumber = preKlient.StreetNumber.Substring(0, 10); }
            if (preKlient.PostCode?.Length > 8) { preKlient.PostCode = preKlient.PostCode.Substring(0, 8); }
            if (preKlient.City?.Length > 40) { preKlient.City = preKlient.City.Substring(0, 40); }
            if (preKlient.TaxID?.Length > 20) { preKlient.TaxID = preKlient.TaxID.Substring(0, 20); }
        }

        #endregion

        /// <summary>
        /// Generuje nazwę kontrahenta na podstawie dostarczonych danych
        /// </summary>
        /// <param name="addressData">Kontrahent</param>
        /// <returns>Nazwa kontrahenta</returns>
        public string PobierzNazweKh(erpLinker_EDI_XML.AddressData addressData)
        {
            // A person's name is built surname first, so FirstName "X" and LastName "Y" give "Y
            // X"; if only one of them is present, the extra space is trimmed away.
            if(!String.IsNullOrWhiteSpace(addressData.FirstName) || !String.IsNullOrWhiteSpace(addressData.LastName))
            {
                return (addressData.LastName + " " + addressData.FirstName).Trim();
            }
            else if(!String.IsNullOrWhiteSpace(addressData.CompanyName))
            {
                return addressData.CompanyName;
            }
            else if (!String.IsNullOrWhiteSpace(addressData.TaxID))
            {
                return addressData.TaxID;
            }
            else if (!String.IsNullOrWhiteSpace(addressData.Email))
            {
                return addressData.Email;
            }
            // When every field is blank, a fixed "---" is returned, so log messages still have a
            // name to show.
            return "---";
        }
        #endregion Kontrahent
    }
}
