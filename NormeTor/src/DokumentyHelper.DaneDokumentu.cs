/*
 * Copies data from an imported PreDokument onto a Subiekt document object (SuDokument). The
 * helpers set the discounted total, add a transport service line, assign a payment form, set the
 * status, attach a delivery address and map the VAT transaction kind. Apart from UstawStatus,
 * which only logs, the methods report failure by throwing a new Exception that carries a Polish
 * prefix and the inner message. They share the class's SubConn ADO connection for raw queries on
 * the delivery address tables, and Worker for progress and log messages. DodajFormePlatnosci reads
 * KwotaDoZaplaty at call time, so it splits whatever total the document holds at that moment.
 */
using ADODB;
using InsERT;
using zenrilor.PreEncjeERP;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NormeTor
{
    public partial class DokumentyHelper
    {
        /// <summary>
        /// Sets the document's final gross value by letting the document derive a discount. A null
        /// preDokument leaves the document untouched.
        /// </summary>
        private void UstawWartoscDokumentu(SuDokument dok, PreDokument preDokument)
        {
            if (preDokument != null)
            {
                try
                {
                    // The discounted gross value wins when it is positive. The plain gross value
                    // is used only when no discounted value is given. For example, WartoscBrutto
                    // 100 with WartoscPoRabacieBrutto 0 targets 100, and 100 with 90 targets 90.
                    // When both are zero or less, nothing is changed.
                    if (preDokument.WartoscBrutto > 0 && preDokument.WartoscPoRabacieBrutto <= 0)
                    {
                        dok.NadajRabatDoWartosci(preDokument.WartoscBrutto);
                    }
                    else if (preDokument.WartoscPoRabacieBrutto > 0)
                    {
                        dok.NadajRabatDoWartosci(preDokument.WartoscPoRabacieBrutto);
                    }
                }
                catch (Exception ex)
                {
                    // The re-thrown exception keeps only the inner message, not the original
                    // exception.
                    throw new Exception("Błąd podczas ustawiania wartości dokumentu: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Adds a transport service line to the document. It finds the service in the goods
        /// register, or creates it if missing, then applies the VAT rate and prices before
        /// recalculating the document.
        /// </summary>
        private void DodajUslugeTransportu(SuDokument dok, PreDokument preDokument)
        {
            // A positive net or gross price with no service name still yields a line, under the
            // default name "Transport".
            if (Funkcje.CzyPusty(preDokument.UslugaTransportu)
            && ((preDokument.UslugaTransportuCenaNetto != null && preDokument.UslugaTransportuCenaNetto > 0) || (preDokument.UslugaTransportuCenaBrutto != null && preDokument.UslugaTransportuCenaBrutto > 0)))
            {
                preDokument.UslugaTransportu = "Transport";
            }
            // A named service is added when either price is positive, or when the
            // Transport_UmiescGdyZerowy setting allows a zero-priced line.
            if (!Funkcje.CzyPusty(preDokument.UslugaTransportu) &&
                (NormeTor.Ustawienia.Transport_UmiescGdyZerowy
                || (preDokument.UslugaTransportuCenaNetto != null && preDokument.UslugaTransportuCenaNetto > 0)
                || (preDokument.UslugaTransportuCenaBrutto != null && preDokument.UslugaTransportuCenaBrutto > 0)))
            {
                try
                {
                    // Automatic recalculation is off while the line's VAT and values are set one
                    // by one. It is switched back on, with a full recalculation, only after the
                    // line is complete.
                    dok.AutoPrzeliczanie = false;
                    // The name is tried as description first, then as goods name, then as symbol.
                    // The first match wins.
                    InsERT.Towar transportTowar = NormeTor.Towary.Znajdz(preDokument.UslugaTransportu, ERozpoznajTowarWg.Opis, true);
                    if (transportTowar == null)
                    {
                        transportTowar = NormeTor.Towary.Znajdz(preDokument.UslugaTransportu, ERozpoznajTowarWg.NazwaTowaru, true);
                    }
                    if (transportTowar == null)
                    {
                        transportTowar = NormeTor.Towary.Znajdz(preDokument.UslugaTransportu, ERozpoznajTowarWg.Symbol, true);
                    }
                    int idTransTowar = -1;
                    if (transportTowar == null)
                    {
                        // A missing service is created as a service-type item whose symbol, name
                        // and description all equal the given name. Only positive prices are
                        // copied to it.
                        PreTowar pTowar = new PreTowar(PreTowar.ERodzajTowaru.Usluga);
                        pTowar.Symbol = preDokument.UslugaTransportu;
                        pTowar.Nazwa = preDokument.UslugaTransportu;
                        pTowar.Opis = preDokument.UslugaTransportu;
                        if (preDokument.UslugaTransportuCenaNetto != null && preDokument.UslugaTransportuCenaNetto > 0)
                        {
                            pTowar.CenaNetto = (decimal)preDokument.UslugaTransportuCenaNetto;
                        }
                        if (preDokument.UslugaTransportuCenaBrutto != null && preDokument.UslugaTransportuCenaBrutto > 0)
                        {
                            pTowar.CenaBrutto = (decimal)preDokument.UslugaTransportuCenaBrutto;
                        }
                        idTransTowar = NormeTor.Towary.Dodaj(pTowar);
                        // Dodaj returns the new id; a value of 0 or less counts as failure and
                        // leads to the exception below.
                        if (idTransTowar > 0)
                        {
                            Worker?.ReportProgress(-1, new WiadomoscLoga("Dodano do kartoteki usługę transportu: " + preDokument.UslugaTransportu, ERodzajInfo.Sukces));
                        }
                    }
                    else
                    {
                        idTransTowar = transportTowar.Identyfikator;
                        // Only the id is needed, so the goods object is closed right after reading
                        // it.
                        transportTowar.Zamknij();
                    }

                    if (idTransTowar > 0)
                    {
                        SuPozycje pozycjeDok = dok.Pozycje;
                        SuPozycja actPosition = pozycjeDok.Dodaj(idTransTowar);
                        if (!string.IsNullOrWhiteSpace(preDokument.UslugaTransportuStawkaVat))
                        {
                            // The rate text is first matched against VAT rate names and symbols,
                            // ignoring case.
                            StawkaVAT stawka = NormeTor.StawkiVAT().Where(s => s.Nazwa.ToLower() == preDokument.UslugaTransportuStawkaVat.ToLower() || s.Symbol.ToLower() == preDokument.UslugaTransportuStawkaVat.ToLower()).FirstOrDefault();
                            if (stawka == null)
                            {
                                decimal outputStawkiVat = 0;
                                // A comma is read as a dot, so "23", "0.23" and "0,23" parse
                                // whatever the current culture.
                                if (decimal.TryParse(preDokument.UslugaTransportuStawkaVat.Replace(",", "."), NumberStyles.Number, CultureInfo.InvariantCulture, out outputStawkiVat))
                                {
                                    // A fraction is read as a percentage. For example, "0,23"
                                    // parses to 0.23 and becomes 23, which then matches a rate
                                    // whose Stawka is 23. The value "23" is used as is.
                                    if (outputStawkiVat > 0 && outputStawkiVat < 1)
                                    {
                                        outputStawkiVat = outputStawkiVat * 100;
                                    }
                                    stawka = NormeTor.StawkiVAT().Where(x => x.Stawka == outputStawkiVat).FirstOrDefault();
                                }
                            }
                            // An unknown rate is logged with the raw text and then aborts the
                            // transport line through the outer catch.
                            if (stawka == null)
                            {
                                Worker?.ReportProgress(-1, new WiadomoscLoga("Nie znaleziono stawki VAT zdefiniowanej dla usługi transportu o symbolu/nazwie/wartości: \"" + preDokument.UslugaTransportuStawkaVat + "\"", ERodzajInfo.Informacja));
                                throw new Exception("Nie znaleziono stawki VAT dla usługi transportu");
                            }
                            actPosition.VatId = stawka.ID;
                        }
                        // Gross is reset to 0 first, so it stays 0 unless a valid gross price is
                        // applied below.
                        actPosition.WartoscBruttoPoRabacie = 0;
                        if (preDokument.UslugaTransportuCenaNetto != null)
                        {
                            actPosition.WartoscNettoPoRabacie = preDokument.UslugaTransportuCenaNetto;
                        }
                        // Gross is applied only when it is not below the net value now on the
                        // line. For example, net 10 and gross 12.30 sets both, while net 10 and
                        // gross 5 keeps gross at 0.
                        if (preDokument.UslugaTransportuCenaBrutto != null && preDokument.UslugaTransportuCenaBrutto >= actPosition.WartoscNettoPoRabacie)
                        {
                            actPosition.WartoscBruttoPoRabacie = preDokument.UslugaTransportuCenaBrutto;
                        }
                    }
                    else
                    {
                        throw new Exception("Nie udało się znaleźć, ani automatycznie dodać usługi transportu o nazwie - " + preDokument.UslugaTransportu);
                    }
                    dok.AutoPrzeliczanie = true;
                    dok.Przelicz();
                }
                catch (Exception ex)
                {
                    // Every failure in this method, including the VAT and lookup exceptions above,
                    // surfaces with this prefix in front of the inner message.
                    throw new Exception("Błąd podczas dodawania usługi transportu: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Finds the payment form by name, ignoring case, and puts the full amount due on the
        /// single payment channel given by the form's Typ. A null or empty name leaves payment
        /// settings as they are.
        /// </summary>
        private void DodajFormePlatnosci(SuDokument dok, PreDokument preDokument)
        {
            if (preDokument.RodzajPlatnosci != null && preDokument.RodzajPlatnosci != "")
            {
                FormaPlatnosci formaPlatnosci = NormeTor.FormyPlatnosci().Where(f => f.Nazwa.ToLower() == preDokument.RodzajPlatnosci.ToLower()).FirstOrDefault();
                if (formaPlatnosci != null)
                {
                    // All five channel amounts are cleared first, so only the channel chosen below
                    // carries money. A Typ not handled below leaves all five at zero.
                    dok.PlatnoscGotowkaKwota = 0;
                    dok.PlatnoscKartaKwota = 0;
                    dok.PlatnoscKredytKwota = 0;
                    dok.PlatnoscPrzelewKwota = 0;
                    dok.PlatnoscRatyKwota = 0;
                    if (formaPlatnosci.Typ == 0)
                    {
                        // A form id of 0 or less leaves the credit form id unchanged, but the
                        // amount and due date are still set.
                        if (formaPlatnosci.ID > 0)
                        {
                            dok.PlatnoscKredytId = formaPlatnosci.ID;
                        }
                        dok.PlatnoscKredytKwota = dok.KwotaDoZaplaty;
                        // The due date is copied only when one was given; otherwise the document
                        // keeps its own.
                        if (preDokument.TerminPlatnosci != null)
                        {
                            dok.PlatnoscKredytTermin = preDokument.TerminPlatnosci;
                        }
                    }
                    else if (formaPlatnosci.Typ == 1 || formaPlatnosci.Typ == 2)
                    {
                        dok.PlatnoscKartaId = formaPlatnosci.ID;
                        dok.PlatnoscKartaKwota = dok.KwotaDoZaplaty;
                    }
                    else if (formaPlatnosci.Typ == 3)
                    {
                        dok.PlatnoscRatyId = formaPlatnosci.ID;
                        dok.PlatnoscRatyKwota = dok.KwotaDoZaplaty;
                    }
                    else if (formaPlatnosci.Typ == 98)
                    {
                        // Transfer and cash set only an amount; no form id is assigned for them.
                        dok.PlatnoscPrzelewKwota = dok.KwotaDoZaplaty;
                    }
                    else if (formaPlatnosci.Typ == 99)
                    {
                        dok.PlatnoscGotowkaKwota = dok.KwotaDoZaplaty;
                    }
                }
                else
                {
                    throw new Exception("Brak formy płatności o nazwie " + preDokument.RodzajPlatnosci + ". Należy ją dodać do Subiekta.");
                }
            }
        }

        /// <summary>
        /// Sets the document status from the imported status text. A null status also passes the
        /// check, since null differs from "".
        /// </summary>
        private void UstawStatus(SuDokument dok, PreDokument preDokument)
        {
            if (preDokument.StatusDokumentuWERP != "")
            {
                try
                {
                    // For a ZK document the status comes only from the RezerwujStanyZK setting,
                    // whatever the imported text says.
                    if (preDokument.TypDokumentu == ETypDokumentu_HandloMag.ZK)
                    {
                        if (NormeTor.Ustawienia.RezerwujStanyZK)
                        {
                            dok.StatusDokumentu = InsERT.SubiektDokumentStatusEnum.gtaSubiektDokumentStatusZarezerwowany;
                        }
                        else
                        {
                            dok.StatusDokumentu = InsERT.SubiektDokumentStatusEnum.gtaSubiektDokumentStatusBezRezerwacji;
                        }    
                    }
                    else if (preDokument.StatusDokumentuWERP == "Wywolaj")
                    {
                        dok.StatusDokumentu = InsERT.SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWywolany;
                    }
                    else if (preDokument.StatusDokumentuWERP == "Wycofaj")
                    {
                        dok.StatusDokumentu = InsERT.SubiektDokumentStatusEnum.gtaSubiektDokumentStatusWycofany;
                    }
                }
                catch (Exception ex)
                {
                    // A status failure is only logged, so, unlike the other helpers, it does not
                    // stop the document from being processed.
                    Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania statusu " + preDokument.StatusDokumentuWERP + ": " + ex.Message, ERodzajInfo.Blad));
                }
            }
        }

        /// <summary>
        /// Attaches a delivery address to the document. It reuses a matching address of the
        /// contractor, or adds one to the contractor and then looks it up again to get its id.
        /// </summary>
        private void DodajAdresDostawy(SuDokument dok, int idKh, PreAdres addressData)
        {
            InsERT.Kontrahent kontrahent = null;
            try
            {
                kontrahent = NormeTor.Klienci.KhManager.Wczytaj(idKh);
                
                // Poland is the default country. It is used for an empty country, for Polish
                // aliases and for countries that cannot be found.
                int idPanstwoPL = NormeTor.PobierzPanstwoPL().ID;

                int idPanstwo = idPanstwoPL;
                if (!Funkcje.CzyPusty(addressData.Panstwo))
                {
                    string wartoscPlik = addressData.Panstwo;
                    // The text is passed through PrzelumaczKraj and lower-cased, then compared
                    // with the Polish aliases and with each country's name or EU code.
                    wartoscPlik = Funkcje.PrzelumaczKraj(wartoscPlik).ToLower();
                    if (!(wartoscPlik == "polska" || wartoscPlik == "pl" || wartoscPlik == "poland" || wartoscPlik == "pl-pl"))
                    {
                        Panstwo znalezionePanstwo = NormeTor.Panstwa().Where(p => p.Nazwa.ToLower() == wartoscPlik || p.KodUE.ToLower() == wartoscPlik).FirstOrDefault();
                        if (znalezionePanstwo != null)
                        {
                            idPanstwo = znalezionePanstwo.ID;
                        }
                        else
                        {
                            // An unknown country is logged, and the address falls back to Poland's
                            // id instead of failing.
                            Worker?.ReportProgress(-1, new WiadomoscLoga("Nie znaleziono Państwa o nazwie lub kodzie: " + addressData.Panstwo, ERodzajInfo.Blad));
                        }
                    }
                }

                // An empty list, for example when the query fails, makes the search return -1, so
                // a new address is added below.
                List<int> lista = PobierzAdresyDostawKontrahenta(idKh);
                int idAdres = ZnajdzAdresDostawy(addressData, idPanstwo, lista);

                if (idAdres > 0)
                {
                    dok.AdresDostawyId = idAdres;
                }
                else
                {
                    //Próba automatycznego dodania adresu dostawy dla kontrahenta
                    try
                    {
                        // The new address takes name, street, postal code, city, country and
                        // phone. Phone is not part of the later match, so an address differing
                        // only by phone reuses the existing one.
                        dynamic dAdrDostawy = kontrahent.AdresyDostaw.Dodaj(kontrahent.Identyfikator);
                        InsERT.KhAdresDostawy KhAdresDostawy = dAdrDostawy;

                        KhAdresDostawy.Nazwa = addressData.Nazwa;
                        KhAdresDostawy.Ulica = addressData.Ulica;
                        KhAdresDostawy.KodPocztowy = addressData.Kod;
                        KhAdresDostawy.Miejscowosc = addressData.Miasto;
                        KhAdresDostawy.Panstwo = idPanstwo;
                        KhAdresDostawy.Telefon = addressData.Telefon;
                        KhAdresDostawy.UstawJakoDomyslny = false;
                        kontrahent.AdresyDostaw.Zapisz();
                        kontrahent.Zamknij();

                        // The new address's id is not taken from the object; it is found again by
                        // the same query used for existing addresses.
                        lista = PobierzAdresyDostawKontrahenta(idKh);
                        idAdres = ZnajdzAdresDostawy(addressData, idPanstwo, lista);

                        if (idAdres > 0)
                        {
                            dok.AdresDostawyId = idAdres;
                        }
                        else
                        {
                            throw new Exception("Nie znaleziono adresu dostawy mimo, że Subiekt nie zwrócił błędu podczas jego dodawania");
                        }
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Błąd dodawania adresu dostawy: " + ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Closing runs on every exit path, and errors there are swallowed. This covers a
                // contractor that is already closed or was never loaded, so the original exception
                // is not hidden.
                try
                {
                    kontrahent.Zamknij();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Returns the address history ids of the contractor's delivery addresses. Any query error
        /// is swallowed and yields the ids read so far, often none.
        /// </summary>
        private List<int> PobierzAdresyDostawKontrahenta(int idKh)
        {
            List<int> lista = new List<int>();
            try
            {
                Recordset rs = new Recordset();
                // idKh is an int, so concatenating it cannot change the shape of the query.
                string sql = "SELECT adk_IdAdresuHist  FROM kh_AdresyDostawy WHERE adk_IdKhnt = " + idKh.ToString();
                rs.CursorLocation = CursorLocationEnum.adUseClient;
                rs.Open(sql, SubConn, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly, -1);
                while (!rs.EOF)
                {
                    int idAdrHist = (int)(rs.Fields["adk_IdAdresuHist"] as Field).Value;
                    lista.Add(idAdrHist);
                    rs.MoveNext();
                }
                rs.Close();
            }
            catch (Exception)
            {
            }
            return lista;
        }

        /// <summary>
        /// Returns -1 when the list is empty or when no row matches; a failed query throws.
        /// Callers only accept ids greater than 0.
        /// </summary>
        private int ZnajdzAdresDostawy(PreAdres preAdres, int idPanstwo, List<int> lista)
        {
            int idAdresDostawy = -1;
            if (lista.Count > 0)
            {
                // The ids form an IN list; for example, ids 12 and 40 give "(12,40)". The list is
                // never empty here, because of the count check above.
                string listaStr = "(" + string.Join<int>(",", lista) + ")".Replace(",)", ")");
                try
                {
                    Recordset rsAdr = new Recordset();
                    // The four "?" placeholders are bound by position, so the order of the
                    // DodajParametrTekstowy calls below must match name, street, code, city.
                    string sqlAdr = "SELECT adrh_Id FROM adr_Historia  WHERE (adrh_Nazwa = ?  AND adrh_Ulica = ? AND adrh_Kod = ? AND adrh_Miejscowosc = ? AND adrh_IdPanstwo = " + idPanstwo.ToString() + ") AND adrh_Id IN " + listaStr;
                    Command cmdAdr = new Command();
                    cmdAdr.ActiveConnection = SubConn;
                    cmdAdr.CommandText = sqlAdr;
                    DodajParametrTekstowy(cmdAdr, preAdres.Nazwa);
                    DodajParametrTekstowy(cmdAdr, preAdres.Ulica);
                    DodajParametrTekstowy(cmdAdr, preAdres.Kod);
                    DodajParametrTekstowy(cmdAdr, preAdres.Miasto);
                    rsAdr.CursorLocation = CursorLocationEnum.adUseClient;
                    rsAdr.Open(cmdAdr, Type.Missing, CursorTypeEnum.adOpenForwardOnly, LockTypeEnum.adLockReadOnly, -1);
                    while (!rsAdr.EOF)
                    {
                        // Only the first matching row is used, even when several history rows
                        // match.
                        idAdresDostawy = (int)(rsAdr.Fields["adrh_Id"] as Field).Value;
                        break;
                    }
                    rsAdr.Close();
                }
                catch (Exception ex)
                {
                    throw new Exception("Błąd wyszukiwania adresu dostawy: " + ex.Message);
                }
            }
            return idAdresDostawy;
        }

        /// <summary>
        /// Appends one positional Unicode text input parameter. A null value is bound as an empty
        /// string, and the size is the text length but at least 1.
        /// </summary>
        private static void DodajParametrTekstowy(Command cmd, string wartosc)
        {
            string tekst = wartosc ?? "";
            cmd.Parameters.Append(cmd.CreateParameter("", DataTypeEnum.adVarWChar, ParameterDirectionEnum.adParamInput, Math.Max(1, tekst.Length), tekst));
        }

        /// <summary>
        /// Maps the import's VAT transaction kind to the document's VAT operation type, using
        /// either a Subiekt enum constant or a raw integer code. Several kinds map to the same
        /// target; for example, K and ZakupKrajowyNaFakturzeZaliczkowej both give domestic
        /// purchase.
        /// </summary>
        private void UstawRodzajTransakcjiVAT(SuDokument dok, ERodzajTransakcjiVAT rodzajTransVat)
        {
            if (rodzajTransVat == ERodzajTransakcjiVAT.K)
            {
                dok.TransakcjaRodzajOperacjiVat = DokVatTransakcjaVATEnum.gtaDokVatTransZakupKrajowy;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.IM)
            {
                dok.TransakcjaRodzajOperacjiVat = DokVatTransakcjaVATEnum.gtaDokVatTransImportTowarowSpozaUE;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.NabycieTowarówImport)
            {
                dok.TransakcjaRodzajOperacjiVat = 4;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.OOZ)
            {
                dok.TransakcjaRodzajOperacjiVat = DokVatTransakcjaVATEnum.gtaDokVatTransOdwrotneObciazenie;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.ProceduraMarży_Dostawa)
            {
                dok.TransakcjaRodzajOperacjiVat = 21;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.ProceduraMarży_Obsługa)
            {
                dok.TransakcjaRodzajOperacjiVat = 22;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.ProceduraMarży_Uczestnictwa)
            {
                dok.TransakcjaRodzajOperacjiVat = 23;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.SPTK)
            {
                dok.TransakcjaRodzajOperacjiVat = DokVatTransakcjaVATEnum.gtaDokVatTransSprzedazPozaTerytoriumKraju;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.WNT)
            {
                dok.TransakcjaRodzajOperacjiVat = DokVatTransakcjaVATEnum.gtaDokVatTransWewnatrzwspolNabycieTowarow;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.WTTN)
            {
                dok.TransakcjaRodzajOperacjiVat = DokVatTransakcjaVATEnum.gtaDokVatTransTransakcjaTrojstronnaNabycie;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.ŚwiadczenieUsługNienależnościąTerytoriumKraju)
            {
                dok.TransakcjaRodzajOperacjiVat = DokVatTransakcjaVATEnum.gtaDokVatTransImportTowarowSpozaUE;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.IMU)
            {
                dok.TransakcjaRodzajOperacjiVat = DokVatTransakcjaVATEnum.gtaDokVatTransImportUslug;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.ŚwiadczenieUsługUEMiejscemŚwiadczeniaUE)
            {
                dok.TransakcjaRodzajOperacjiVat = 7;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.ZakupKrajowyNaFakturzeZaliczkowej)
            {
                dok.TransakcjaRodzajOperacjiVat = DokVatTransakcjaVATEnum.gtaDokVatTransZakupKrajowy;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.ZakupKrajowyPrzedliczenieZaliczki)
            {
                dok.TransakcjaRodzajOperacjiVat = 8;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.ZakupUslugNaFakturzeZaliczkowej)
            {
                dok.TransakcjaRodzajOperacjiVat = DokVatTransakcjaVATEnum.gtaDokVatTransOdwrotneObciazenie;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.ZakupWewnątrzwspólnotowyNaFakturzeZaliczkowej)
            {
                dok.TransakcjaRodzajOperacjiVat = DokVatTransakcjaVATEnum.gtaDokVatTransWewnatrzwspolNabycieTowarow;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.ZakupUsług2026)
            {
                dok.TransakcjaRodzajOperacjiVat = 20;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.ZakupUsługTurystyki)
            {
                dok.TransakcjaRodzajOperacjiVat = 19;
            }
            else if (rodzajTransVat == ERodzajTransakcjiVAT.WTTD)
            {
                dok.TransakcjaRodzajOperacjiVat = DokVatTransakcjaVATEnum.gtaDokVatTransTransakcjaTrojstronnaNabycie;
            }
            else
            {
                // Any kind not listed above makes the method throw, leaving the document's VAT
                // operation type unchanged.
                throw new Exception("Nieznany rodzaj transakcji VAT");
            }
        }
    }
}
