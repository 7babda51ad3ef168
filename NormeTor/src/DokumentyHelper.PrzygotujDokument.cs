using zenrilor.PreEncjeERP;
using InsERT;
using System;
using System.Linq;

namespace NormeTor
{
    public partial class DokumentyHelper
    {
        /// <summary>
        /// Creates the document of the given type and fills its header: warehouse, net or gross
        /// prices, category, dates, original number, remarks, contractor with delivery address,
        /// payment due date, currency and VAT transaction kind. Items are added by the caller.
        /// </summary>
        private SuDokument PrzygotujDokument(PreDokument preDokument)
        {
            // The warehouse must be set before the document is created, because the document
            // takes it from Subiekt and the duplicate check also reads Sub.MagazynId. The file's
            // warehouse wins over the one in the settings.
            if (!Funkcje.CzyPusty(preDokument.Magazyn))
            {
                Magazyn magazyn = NormeTor.Magazyny().Where(m => m.Symbol.ToLower() == preDokument.Magazyn.Trim().ToLower()).FirstOrDefault();
                if (magazyn == null)
                {
                    throw new Exception("Nie znaleziono w Subiekcie magazynu o symbolu " + preDokument.Magazyn);
                }
                Sub.MagazynId = magazyn.Id;
            }
            else if (NormeTor.Ustawienia.MagazynId > 0)
            {
                Sub.MagazynId = NormeTor.Ustawienia.MagazynId;
            }

            ETypDokumentu_HandloMag typ = preDokument.TypDokumentu.Value;

            SuDokument dok = UtworzDokument(typ);
            if (dok == null)
            {
                throw new Exception("Nieobsługiwany typ dokumentu: " + typ.ToString());
            }

            // Magazyn docelowy: only a transfer (MM) moves goods to a second warehouse.
            if (typ == ETypDokumentu_HandloMag.MM && !Funkcje.CzyPusty(preDokument.MagazynDo))
            {
                Magazyn magazynDo = NormeTor.Magazyny().Where(m => m.Symbol.ToLower() == preDokument.MagazynDo.Trim().ToLower()).FirstOrDefault();
                if (magazynDo == null)
                {
                    throw new Exception("Nie znaleziono w Subiekcie magazynu docelowego o symbolu " + preDokument.MagazynDo);
                }
                dok.MagazynOdbiorczyId = magazynDo.Id;
            }

            if (NormeTor.Ustawienia.LiczOdCenNetto)
                dok.LiczonyOdCenNetto = true;
            else
                dok.LiczonyOdCenBrutto = true;

            // Kategoria: the file's category name wins over the one in the settings.
            if (!Funkcje.CzyPusty(preDokument.Kategoria))
            {
                KategoriaDokumentu kategoria = NormeTor.KategorieDokumentow().Where(k => k.ID > 0 && k.Nazwa.ToLower() == preDokument.Kategoria.Trim().ToLower()).FirstOrDefault();
                if (kategoria != null)
                {
                    dok.KategoriaId = kategoria.ID;
                }
                else
                {
                    Worker?.ReportProgress(-1, new WiadomoscLoga("Nie znaleziono w Subiekcie kategorii dokumentu: " + preDokument.Kategoria, ERodzajInfo.Blad));
                }
            }
            else if (NormeTor.Ustawienia.KategoriaDokId > 0)
            {
                dok.KategoriaId = NormeTor.Ustawienia.KategoriaDokId;
            }

            // Daty
            dok.DataWystawienia = preDokument.DataUtworzenia;
            try
            {
                dok.DataOtrzymania = preDokument.DataUtworzenia;
            }
            catch
            {
            }
            try
            {
                // Falls back to the issue date when the file has no delivery date.
                dok.DataZakonczeniaDostawy = preDokument.DataDostawy ?? preDokument.DataUtworzenia;
            }
            catch (Exception)
            {
            }

            if (!string.IsNullOrWhiteSpace(preDokument.NumerZewnetrzny))
                dok.NumerOryginalny = preDokument.NumerZewnetrzny;
            if (!string.IsNullOrWhiteSpace(preDokument.Uwagi))
                dok.Uwagi = preDokument.Uwagi.Length > 500 ? preDokument.Uwagi.Substring(0, 500) : preDokument.Uwagi;

            // Kontrahent: receipts and internal documents get none. For every other type a given
            // customer must resolve to an id above zero, or creation fails.
            if (preDokument.Klient != null && typ != ETypDokumentu_HandloMag.PA && !TypyDokumentow_HandloMag.Wewnetrzne().Any(t => t.Typ == typ))
            {
                int idKh = PodajKontrahenta(preDokument.Klient);
                if (idKh > 0)
                {
                    dok.OdbiorcaId = idKh;
                    dok.KontrahentId = idKh;
                    if (preDokument.AdresDostawy != null && TypyDokumentow_HandloMag.CzyObslugujeAdresDostawy(typ))
                    {
                        DodajAdresDostawy(dok, idKh, preDokument.AdresDostawy);
                    }
                }
                else
                {
                    throw new Exception("Nie udało się poprawnie dodać kontrahenta do bazy Subiekta.");
                }
            }

            // Termin płatności: the due date given in the file, otherwise the issue date.
            try
            {
                dok.PlatnoscKredytTermin = preDokument.TerminPlatnosci ?? preDokument.DataUtworzenia;
            }
            catch (Exception)
            {
            }

            // PLN needs no exchange rate. Other symbols are uppercased, so "eur" becomes "EUR".
            if (!string.IsNullOrWhiteSpace(preDokument.Waluta) && preDokument.Waluta.Trim().ToUpper() != "PLN")
            {
                dok.WalutaSymbol = preDokument.Waluta.Trim().ToUpper();
                try
                {
                    dok.PobierzKursWalutyWgParametrow();
                }
                catch (Exception ex)
                {
                    Worker?.ReportProgress(-1, new WiadomoscLoga(preDokument.NumerZewnetrzny + ": Nie ustawiono kursu waluty " + preDokument.Waluta + " - " + ex.Message + " Prawdopodobnie brak dodanego kursu w słowniku Kursy Walut na dzień " + preDokument.DataUtworzenia.ToShortDateString() + " w Subiekcie.", ERodzajInfo.Blad));
                }
            }

            // A null kind leaves the one Subiekt chose; an unknown kind is only logged.
            if (preDokument.RodzajTransakcjiVAT.HasValue)
            {
                try
                {
                    UstawRodzajTransakcjiVAT(dok, preDokument.RodzajTransakcjiVAT.Value);
                }
                catch (Exception ex)
                {
                    Worker?.ReportProgress(-1, new WiadomoscLoga("Błąd podczas ustawiania rodzaju transakcji VAT " + preDokument.RodzajTransakcjiVAT.Value.ToString() + ": " + ex.Message, ERodzajInfo.Blad));
                }
            }

            return dok;
        }
    }
}
