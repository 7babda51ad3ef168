/*
 * Fills a Subiekt document (SuDokument) from an imported EDocument. It applies the gross total,
 * adds a transport service line, maps the payment form onto one of the document's payment slots,
 * sets status and reservation, and attaches or creates a delivery address for the contractor. Two
 * overloads translate between the HandloMag document-type enums and EDocumentType in each
 * direction. Delivery addresses are matched by querying adr_Historia over the ADODB connection
 * SubConn, limited to the ids returned by PobierzAdresyDostawKontrahenta. Failures are rethrown as
 * new exceptions that prefix the inner message, except a status failure, which is only logged
 * through Worker.
 */
using ADODB;
using zenrilor.PreEncjeERP;
using erpLinker_EDI_XML;
using InsERT;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NormeTor
{
    public partial class DokumentyHelper
    {
        /// <summary>
        /// A null summary leaves the document untouched.
        /// </summary>
        private void UstawWartoscDokumentu(SuDokument dok, Summary summary)
        {
            if (summary != null)
            {
                try
                {
                    if (summary.TotalWithTax > 0)
                    {
                        // Only a positive gross total is applied; on zero or negative the
                        // document keeps its computed value, and a failure is rethrown.
                        dok.NadajRabatDoWartosci(summary.TotalWithTax);
                    }
                }
                catch (Exception ex)
                {
                    // Only the inner message text is carried into the new exception.
                    throw new Exception("Błąd podczas ustawiania wartości dokumentu: " + ex.Message);
                }
            }
        }
        /// <summary>
        /// A blank carrier is renamed "Transport" when Costs has any value, zero included, and that
        /// change stays on preDokument. A line is then added only if Transport_UmiescGdyZerowy is
        /// on or the cost is above zero. For example, Costs = 0 with the setting off renames the
        /// carrier but adds nothing.
        /// </summary>
        private void DodajUslugeTransportu(SuDokument dok, EDocument preDokument)
        {
            if (preDokument.Shipping != null)
            {
                if (string.IsNullOrWhiteSpace(preDokument.Shipping.Carrier))
                {
                    if (preDokument.Shipping.Costs.HasValue)
                        preDokument.Shipping.Carrier = "Transport";
                }
                if (!string.IsNullOrWhiteSpace(preDokument.Shipping?.Carrier))
                {
                    if (NormeTor.Ustawienia.Transport_UmiescGdyZerowy || preDokument.Shipping?.Costs > 0)
                    {
                        try
                        {
                            // Recalculation is turned off while the line is added and priced, then
                            // turned back on and followed by Przelicz once the position is
                            // complete.
                            dok.AutoPrzeliczanie = false;
                            // The service is looked up by description, then by name, then by
                            // symbol, and the first hit wins.
                            Towar towar = NormeTor.Towary.Znajdz(preDokument.Shipping.Carrier, ERozpoznajTowarWg.Opis);
                            if (towar == null)
                                towar = NormeTor.Towary.Znajdz(preDokument.Shipping.Carrier, ERozpoznajTowarWg.NazwaTowaru);
                            if (towar == null)
                                towar = NormeTor.Towary.Znajdz(preDokument.Shipping.Carrier, ERozpoznajTowarWg.Symbol);
                            int id = -1;
                            if (towar == null)
                            {
                                // When nothing matches, a new service card is created with the
                                // carrier as symbol, name and description. Its gross price is set
                                // only when the cost is positive.
                                PreTowar pre = new PreTowar(PreTowar.ERodzajTowaru.Usluga);
                                pre.Symbol = preDokument.Shipping.Carrier;
                                pre.Nazwa = preDokument.Shipping.Carrier;
                                pre.Opis = preDokument.Shipping.Carrier;
                                if (preDokument.Shipping?.Costs > 0)
                                {
                                    pre.CenaBrutto = preDokument.Shipping.Costs.Value;
                                }
                                id = NormeTor.Towary.Dodaj(pre);
                                // Dodaj's result is treated as a card id, and only a value above
                                // zero counts as success.
                                if (id > 0)
                                    Worker?.ReportProgress(-1, new WiadomoscLoga("Dodano do kartoteki usługę transportu: " + preDokument.Shipping.Carrier, ERodzajInfo.Info));
                            }
                            else
                            {
                                // The found card is closed once its id is read; the position is
                                // added by id alone.
                                id = towar.Identyfikator;
                                towar.Zamknij();
                            }
                            if (id > 0)
                            {
                                SuPozycje poz = dok.Pozycje;
                                SuPozycja pozycja = poz.Dodaj(id);
                                // The line starts at zero and takes the shipping cost only when it
                                // is positive, so with the zero-cost setting on, a zero-value
                                // transport line is added.
                                pozycja.WartoscBruttoPoRabacie = 0;
                                if (preDokument.Shipping?.Costs > 0)
                                    pozycja.WartoscBruttoPoRabacie = preDokument.Shipping.Costs.Value;
                            }
                            else
                                throw new Exception("Nie udało się znaleźć, ani automatycznie dodać usługi transportu o nazwie - " + preDokument.Shipping.Carrier);
                            dok.AutoPrzeliczanie = true;
                            dok.Przelicz();
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("Błąd podczas dodawania usługi transportu: " + ex.Message);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Does nothing when PaymentTypeName is blank. Otherwise the name is matched
        /// case-insensitively against the configured payment forms, and an unknown name throws.
        /// </summary>
        private void DodajFormePlatnosci(SuDokument dok, EDocument preDokument)
        {
            if (!string.IsNullOrWhiteSpace(preDokument.PaymentTypeName))
            {
                var forma = NormeTor.FormyPlatnosci().Where(f => f.Nazwa.ToLower() == preDokument.PaymentTypeName.ToLower()).FirstOrDefault();
                if (forma != null)
                {
                    // All five amount slots are zeroed first, so only the branch below holds the
                    // amount. A form type not handled below leaves every slot at zero.
                    dok.PlatnoscGotowkaKwota = 0;
                    dok.PlatnoscKartaKwota = 0;
                    dok.PlatnoscKredytKwota = 0;
                    dok.PlatnoscPrzelewKwota = 0;
                    dok.PlatnoscRatyKwota = 0;
                    // An Inna form uses the credit slot. Its id is set only when positive, and the
                    // due date only when the source provides one.
                    if (forma.Typ == FormaPlatnosci.ETyp.Inna)
                    {
                        if (forma.ID > 0)
                            dok.PlatnoscKredytId = forma.ID;
                        dok.PlatnoscKredytKwota = dok.KwotaDoZaplaty;
                        if (preDokument.PaymentDueDateField.HasValue)
                            dok.PlatnoscKredytTermin = preDokument.PaymentDueDateField.Value;
                    }
                    else if (forma.Typ == FormaPlatnosci.ETyp.Karta || forma.Typ == FormaPlatnosci.ETyp.PayPal)
                    {
                        // Card and PayPal forms both go to the card slot with the form's id.
                        dok.PlatnoscKartaId = forma.ID;
                        dok.PlatnoscKartaKwota = dok.KwotaDoZaplaty;
                    }
                    else if (forma.Typ == FormaPlatnosci.ETyp.Raty)
                    {
                        dok.PlatnoscRatyId = forma.ID;
                        dok.PlatnoscRatyKwota = dok.KwotaDoZaplaty;
                    }
                    else if (forma.Typ == FormaPlatnosci.ETyp.Przelew)
                    {
                        // Transfer and cash set only the amount, not a form id.
                        dok.PlatnoscPrzelewKwota = dok.KwotaDoZaplaty;
                    }
                    else if (forma.Typ == FormaPlatnosci.ETyp.Gotówka)
                    {
                        dok.PlatnoscGotowkaKwota = dok.KwotaDoZaplaty;
                    }
                }
                else
                    throw new Exception("Brak formy płatności o nazwie " + preDokument.PaymentTypeName + ". Należy ją dodać do Subiekta.");
            }
        }
        /// <summary>
        /// A failure here is logged as a warning and not thrown, so the document is still processed
        /// with whatever status it had.
        /// </summary>
        private void UstawStatus(SuDokument dok, EDocument eDocument)
        {
            try
            {
                // Orders and order returns get reserved or unreserved status from RezerwujStanyZK;
                // the Rezerwacja flag is kept in step with the status.
                if (eDocument.Type == EDocumentType.Order || eDocument.Type == EDocumentType.OrderReturn)
                {
                    if (NormeTor.Ustawienia.RezerwujStanyZK)
                    {
                        dok.StatusDokumentu = SubiektDokumentStatusEnum.gtaSubiektDokumentStatusZarezerwowany;
                        dok.Rezerwacja = true;
                    }
                    else
                    {
                        dok.StatusDokumentu = SubiektDokumentStatusEnum.gtaSubiektDokumentStatusBezRezerwacji;
                        dok.Rezerwacja = false;
                    }
                }
                else
                {
                    // All other types take their status from the configured SkutekMagazynowy:
                    // DodatniSkutekMagazynowy gives Wywolany, anything else gives Wycofany.
                    if (NormeTor.Ustawienia.SkutekMagazynowy == SkutekMagazynowyDokumentu.DodatniSkutekMagazynowy)
                        dok.StatusDokumentu = SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWywolany;
                    else
                        dok.StatusDokumentu = SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWycofany;
                }
            }
            catch (Exception ex)
            {
                Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania statusu: " + ex.Message, ERodzajInfo.Ostrzezenie));
            }
        }
        /// <summary>
        /// Variants collapse onto one type: PA and PAi give Receipt, PZ and PZi give Purchase, and
        /// WZ and WZi give Release. Listed unsupported types throw with their own names, and any
        /// other value throws a generic message.
        /// </summary>
        public EDocumentType PobierzTypDokumentu(ETypDokumentu_HandloMag typPreDok)
        {
            if (typPreDok == ETypDokumentu_HandloMag.ZK)
                return EDocumentType.Order;
            if (typPreDok == ETypDokumentu_HandloMag.FS)
                return EDocumentType.Invoice;
            if (typPreDok == ETypDokumentu_HandloMag.PA)
                return EDocumentType.Receipt;
            if (typPreDok == ETypDokumentu_HandloMag.PAi)
                return EDocumentType.Receipt;
            if (typPreDok == ETypDokumentu_HandloMag.FZ)
                return EDocumentType.Debit;
            if (typPreDok == ETypDokumentu_HandloMag.PZ)
                return EDocumentType.Purchase;
            if (typPreDok == ETypDokumentu_HandloMag.PZi)
                return EDocumentType.Purchase;
            if (typPreDok == ETypDokumentu_HandloMag.WZ)
                return EDocumentType.Release;
            if (typPreDok == ETypDokumentu_HandloMag.WZi)
                return EDocumentType.Release;
            if (typPreDok == ETypDokumentu_HandloMag.FZ_proFormaInformacyjna)
                return EDocumentType.Return;
            if (typPreDok == ETypDokumentu_HandloMag.RZ_przyjecieZewnetrzne)
                return EDocumentType.Order;
            if (typPreDok == ETypDokumentu_HandloMag.PW_przyjecieWewnetrzne)
                throw new Exception("Typ dokumentu PW nie obsługiwany");
            if (typPreDok == ETypDokumentu_HandloMag.RW_rozchodWewnetrzny)
                throw new Exception("Typ dokumentu RW nie obsługiwany");
            if (typPreDok == ETypDokumentu_HandloMag.MM)
                throw new Exception("Typ dokumentu MM nie obsługiwany");
            if (typPreDok == ETypDokumentu_HandloMag.FSk)
                throw new Exception("Typ dokumentu FSk nie obsługiwany");
            if (typPreDok == ETypDokumentu_HandloMag.FZk)
                throw new Exception("Typ dokumentu FZk nie obsługiwany");
            if (typPreDok == ETypDokumentu_HandloMag.RR)
                throw new Exception("Typ dokumentu RR nie obsługiwany");
            throw new Exception("Typ dokumentu nie obsługiwany");
        }
        /// <summary>
        /// This is not the exact inverse of the overload above and returns a different enum.
        /// Receipt gives PAi, Return gives ZD, and both Order and OrderReturn give ZK. For example,
        /// PA maps to Receipt, which maps back to PAi.
        /// </summary>
        public TypyDokumentow_HandloMag PobierzTypDokumentu(EDocumentType type)
        {
            if (type == EDocumentType.Purchase)
                return TypyDokumentow_HandloMag.PZ;
            if (type == EDocumentType.Order)
                return TypyDokumentow_HandloMag.ZK;
            if (type == EDocumentType.Return)
                return TypyDokumentow_HandloMag.ZD;
            if (type == EDocumentType.OrderReturn)
                return TypyDokumentow_HandloMag.ZK;
            if (type == EDocumentType.Debit)
                return TypyDokumentow_HandloMag.FZ;
            if (type == EDocumentType.Receipt)
                return TypyDokumentow_HandloMag.PAi;
            if (type == EDocumentType.Invoice)
                return TypyDokumentow_HandloMag.FS;
            if (type == EDocumentType.Release)
                return TypyDokumentow_HandloMag.WZ;
            throw new Exception("Typ dokumentu nie został jeszcze zaimplementowany");
        }
        /// <summary>
        /// Reuses an existing delivery address of the contractor when one matches; otherwise it
        /// adds one and looks it up again to get its id.
        /// </summary>
        private void DodajAdresDostawy(SuDokument dok, int idKh, AddressData addressData)
        {
            Kontrahent kh = null;
            try
            {
                kh = NormeTor.Klienci.KhManager.Wczytaj(idKh);
                // The country defaults to Poland before the file's value is checked, so a missing,
                // Polish or unrecognised country all end up as Poland.
                int idPanstwo = NormeTor.PobierzPanstwoPL().ID;
                if (!addressData.Country.CzyPusty())
                {
                    string wartoscPlik = addressData.Country;
                    // The country text is passed through PrzelumaczKraj and lowercased before
                    // comparing. Polish aliases keep the default; other values are matched by name
                    // or EU code, both compared in lowercase.
                    wartoscPlik = wartoscPlik.PrzelumaczKraj().ToLower();
                    if (wartoscPlik != "polska" && wartoscPlik != "pl" && wartoscPlik != "poland" && wartoscPlik != "pl-pl")
                    {
                        var panstwo = NormeTor.Panstwa().Where(p => p.Nazwa.ToLower() == wartoscPlik || p.KodUE.ToLower() == wartoscPlik).FirstOrDefault();
                        if (panstwo != null)
                            idPanstwo = panstwo.ID;
                        else
                            Worker?.ReportProgress(-1, new WiadomoscLoga("Nie znaleziono Państwa o nazwie lub kodzie: " + addressData.Country, ERodzajInfo.Ostrzezenie));
                    }
                }
                var lista = PobierzAdresyDostawKontrahenta(idKh);
                int idkhAdres = ZnajdzAdresDostawy(addressData, idPanstwo, lista);
                // When a match is found, its id is assigned and the method returns without
                // changing the contractor.
                if (idkhAdres > 0)
                {
                    dok.AdresDostawyId = idkhAdres;
                    return;
                }
                else
                {
                    try
                    {
                        KhAdresDostawy khDostawa = kh.AdresyDostaw.Dodaj(kh.Identyfikator);
                        khDostawa.Nazwa = NormeTor.Klienci.PobierzNazweKh(addressData);
                        khDostawa.Ulica = addressData.Street;
                        khDostawa.NrDomu = addressData.StreetNumber;
                        khDostawa.KodPocztowy = addressData.PostCode;
                        khDostawa.Miejscowosc = addressData.City;
                        khDostawa.Panstwo = idPanstwo;
                        khDostawa.Telefon = addressData.Phone;
                        // The new address is not made the default, so the contractor's existing
                        // default delivery address stays as it is.
                        khDostawa.UstawJakoDomyslny = false;
                        kh.AdresyDostaw.Zapisz();
                        kh.Zamknij();
                        // The address id is read back by searching again after saving, using the
                        // same name, street, house number, code, city and country as the first
                        // search.
                        lista = PobierzAdresyDostawKontrahenta(idKh);
                        idkhAdres = ZnajdzAdresDostawy(addressData, idPanstwo, lista);
                        if (idkhAdres > 0)
                            dok.AdresDostawyId = idkhAdres;
                        else
                            throw new Exception("Nie znaleziono adresu dostawy mimo, że Subiekt nie zwrócił błędu podczas jego dodawania");
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Błąd dodawania adresu dostawy: " + ex.Message);
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                // Errors from the inner block arrive here already wrapped with their prefixed
                // messages.
                throw ex;
            }
            finally
            {
                // The contractor is closed on every path. Any error from closing is swallowed,
                // including when Wczytaj failed and kh is null, or when it was already closed
                // after saving.
                try
                {
                    kh.Zamknij();
                }
                catch (Exception) { }
            }
        }
        /// <summary>
        /// Chooses which party of the EDocument stands for the contractor. Purchase, Return and
        /// Debit use Seller; Order, OrderReturn, Receipt, Invoice and Release use Buyer; any other
        /// type gives null.
        /// </summary>
        private AddressData PodajKontrahentaDokumentu(EDocument eDocument)
        {
            // Jeśli Buyer i Seller są puste to daj DeliveryAddress jeśli jest wypełniony
            if (CzyPusteDaneKh(eDocument.Buyer) && CzyPusteDaneKh(eDocument.Seller) && !CzyPusteDaneKh(eDocument.DeliveryAddress))
                return eDocument.DeliveryAddress;
            // This test runs only after the fallback above, so a filled DeliveryAddress wins for
            // any type when both Buyer and Seller are empty.
            if (eDocument.Type == EDocumentType.Purchase)
                return eDocument.Seller;
            if (eDocument.Type == EDocumentType.Order)
                return eDocument.Buyer;
            if (eDocument.Type == EDocumentType.Return)
                return eDocument.Seller;
            if (eDocument.Type == EDocumentType.OrderReturn)
                return eDocument.Buyer;
            if (eDocument.Type == EDocumentType.Debit)
                return eDocument.Seller;
            if (eDocument.Type == EDocumentType.Receipt)
                return eDocument.Buyer;
            if (eDocument.Type == EDocumentType.Invoice)
                return eDocument.Buyer;
            if (eDocument.Type == EDocumentType.Release)
                return eDocument.Buyer;
            return null;
        }
        /// <summary>
        /// lista restricts the match to this contractor's own delivery addresses. The query runs
        /// only when lista is non-empty, since an empty IN list would not be valid SQL.
        /// </summary>
        private int ZnajdzAdresDostawy(AddressData preAdres, int idPanstwo, List<int> lista)
        {
            int id = -1;
            if (lista.Count > 0)
            {
                // The ids become a comma-separated IN list; for example, [12, 15] gives "(12,15)".
                string ids = "(" + string.Join(",", lista) + ")".Replace(",)", ")");
                // The name is built with the same PobierzNazweKh used when the address is created,
                // so a newly saved address can be found again by this query.
                string nazwa = NormeTor.Klienci.PobierzNazweKh(preAdres);
                try
                {
                    Recordset rs = new Recordset();
                    // Text values go through DoSql, which doubles single quotes, so a street like
                    // O'Hara becomes 'O''Hara' in the query; the house number is a "?" parameter;
                    // the country id is an int and needs no quoting.
                    string cmd = "SELECT adrh_Id FROM adr_Historia " +
                        " WHERE (adrh_Nazwa = '" + DoSql(nazwa) + "' " +
                        " AND adrh_Ulica = '" + DoSql(preAdres.Street) + "'" +
                        " AND adrh_NrDomu = ?" +
                        " AND adrh_Kod = '" + DoSql(preAdres.PostCode) + "'" +
                        " AND adrh_Miejscowosc = '" + DoSql(preAdres.City) + "'" +
                        " AND adrh_IdPanstwo = " + idPanstwo.ToString() + ") " +
                        " AND adrh_Id IN " + ids;
                    Command polecenie = new Command();
                    polecenie.ActiveConnection = SubConn;
                    polecenie.CommandText = cmd;
                    DodajParametrTekstowy(polecenie, preAdres.StreetNumber);
                    // A client-side, forward-only, read-only cursor is enough here because at most
                    // one row is read.
                    rs.CursorLocation = CursorLocationEnum.adUseClient;
                    rs.Open(polecenie, Type.Missing, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly, -1);
                    // The loop stops after the first row. If several addresses match, the one
                    // returned first is used, and the query has no ORDER BY.
                    while (!rs.EOF)
                    {
                        id = (int)rs.Fields["adrh_Id"].Value;
                        break;
                    }
                    rs.Close();
                }
                catch (Exception ex)
                {
                    throw new Exception("Błąd wyszukiwania adresu dostawy: " + ex.Message);
                }
            }
            // Returns -1 when the list is empty or nothing matches, so callers treat any value of
            // 0 or less as "not found"; a failed query throws.
            return id;
        }
        /// <summary>
        /// Null becomes an empty string, so a missing field compares as = '', which in SQL does not
        /// match NULL column values.
        /// </summary>
        private static string DoSql(string wartosc)
        {
            return (wartosc ?? string.Empty).Replace("'", "''");
        }
        /// <summary>
        /// Only the identity fields count here. An address holding just a street and city, with
        /// first name, last name, company, tax id and email all blank, is treated as empty, as is a
        /// null address.
        /// </summary>
        private bool CzyPusteDaneKh(AddressData adres)
        {
            if (adres == null)
                return true;
            if (string.IsNullOrWhiteSpace(adres.FirstName) && string.IsNullOrWhiteSpace(adres.LastName) && string.IsNullOrWhiteSpace(adres.CompanyName) && string.IsNullOrWhiteSpace(adres.TaxID) && string.IsNullOrWhiteSpace(adres.Email))
                return true;
            return false;
        }
    }
}
