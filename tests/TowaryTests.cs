/*
 * Tests TowaryHelper against a fresh base: adding items, finding them by the recognition key,
 * reading them back, and the small dictionaries of features, groups, VAT rates and GTU codes.
 * Warnings and errors from Dodaj reach the test through a BackgroundWorker whose ProgressChanged
 * appends each message text to log. Sql reads the base file directly to check what Dodaj wrote.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using NormeTor;
using Xunit;
using zenrilor.PreEncjeERP;

namespace Tests
{
    public class TowaryTests : IDisposable
    {
        private readonly string plik = Wspolne.NowaBaza();
        private readonly NormeTorCore core;
        private readonly TowaryHelper towary;
        /// <summary>
        /// Collects the Tresc of each WiadomoscLoga in report order. Tests index into it, so the
        /// order matters.
        /// </summary>
        private readonly List<string> log = new List<string>();

        public TowaryTests()
        {
            core = Wspolne.Polacz(plik);
            towary = core.Towary;
            // Bez RunWorkerAsync ReportProgress woła ProgressChanged od razu.
            var worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.ProgressChanged += (s, e) => log.Add(((WiadomoscLoga)e.UserState).Tresc);
            towary.Worker = worker;
        }

        public void Dispose()
        {
            core.Zakoncz();
        }

        private object Sql(string sql, params object[] wartosci)
        {
            return Wspolne.Sql(plik, sql, wartosci);
        }

        private static PreTowar Kubek(string n)
        {
            // Every field carries the suffix n, so Kubek("1") and Kubek("2") differ in every field
            // a key can use; for example, Kubek("2") has barcode 5900000002.
            return new PreTowar { Symbol = "KUB-" + n, Nazwa = "Kubek " + n, SymbolDostawcy = "D-" + n, KodKreskowy = "590000000" + n, Uwagi = "uwagi " + n, Opis = "opis " + n, PoleWlasne = "PW-" + n };
        }

        [Theory]
        [InlineData(ERozpoznajTowarWg.Symbol)]
        [InlineData(ERozpoznajTowarWg.SymbolDostawcy)]
        [InlineData(ERozpoznajTowarWg.NazwaTowaru)]
        [InlineData(ERozpoznajTowarWg.KodKreskowy)]
        [InlineData(ERozpoznajTowarWg.Uwagi)]
        [InlineData(ERozpoznajTowarWg.Opis)]
        [InlineData(ERozpoznajTowarWg.PW1)]
        [InlineData(ERozpoznajTowarWg.PW2)]
        [InlineData(ERozpoznajTowarWg.PW3)]
        [InlineData(ERozpoznajTowarWg.PW4)]
        [InlineData(ERozpoznajTowarWg.PW5)]
        [InlineData(ERozpoznajTowarWg.PW6)]
        [InlineData(ERozpoznajTowarWg.PW7)]
        [InlineData(ERozpoznajTowarWg.PW8)]
        [InlineData(ERozpoznajTowarWg.PW_dowolne)]
        [InlineData(ERozpoznajTowarWg.Dowolne)]
        public void ZnajdzWgKluczaZUstawien(ERozpoznajTowarWg klucz)
        {
            // Dodaj zapisuje wartość rozpoznającą w polu własnym wskazanym przez ustawienia.
            core.Ustawienia.RozpoznajTwPo_GT = klucz;
            towary.Dodaj(Kubek("1"));
            towary.Dodaj(Kubek("2"));
            PreTowar wzor = Kubek("2");
            // Szukany ma tylko pole danego klucza (Dowolne: najluźniejsze, uwagi).
            var szukany = new PreTowar
            {
                Symbol = klucz == ERozpoznajTowarWg.Symbol ? wzor.Symbol : null,
                SymbolDostawcy = klucz == ERozpoznajTowarWg.SymbolDostawcy ? wzor.SymbolDostawcy : null,
                Nazwa = klucz == ERozpoznajTowarWg.NazwaTowaru ? wzor.Nazwa : null,
                KodKreskowy = klucz == ERozpoznajTowarWg.KodKreskowy ? wzor.KodKreskowy : null,
                Uwagi = klucz == ERozpoznajTowarWg.Uwagi || klucz == ERozpoznajTowarWg.Dowolne ? wzor.Uwagi : null,
                Opis = klucz == ERozpoznajTowarWg.Opis ? wzor.Opis : null,
                PoleWlasne = klucz >= ERozpoznajTowarWg.PW1 && klucz <= ERozpoznajTowarWg.PW_dowolne ? wzor.PoleWlasne : null
            };

            // Znajdz without a key uses the key from the settings, so a match on item 1 or a miss
            // fails here. The PW check relies on PW1 through PW_dowolne being consecutive in the
            // enum.
            Assert.Equal("KUB-2", towary.Znajdz(szukany).Symbol);
        }

        [Fact]
        public void BrakujacyDodanyRazPotemZnaleziony()
        {
            PreTowar tw = Kubek("1");
            // A missing item gives null, not an exception.
            Assert.Null(towary.Znajdz(tw));

            int id = towary.Dodaj(tw);

            // A new PreTowar with the same content, not the same object, finds the stored row.
            // SQLite returns COUNT as a long, hence 1L.
            Assert.Equal(id, (int)towary.Znajdz(Kubek("1")).Identyfikator);
            Assert.Equal(1L, Sql("SELECT COUNT(*) FROM tw__Towar"));
        }

        [Fact]
        public void DodajZapisujeDaneKartoteki()
        {
            var tw = new PreTowar(PreTowar.ERodzajTowaru.Towar)
            {
                Symbol = "KUB", Nazwa = "Kubek", JM = "pce", Vat = "8%", CenaKartotekowaNetto = 10m, CenaNetto = 12.5m,
                KodKreskowy = "5901234123457", KodCN = "69120000", KodGTU = "GTU_06", PKWiU = "23.41.11"
            };

            int id = towary.Dodaj(tw);

            // pce is stored as szt., 8% as rate id 2 and GTU_06 as tw_JpkVat 6. One query checks
            // all the columns, so any mismatch gives a count of 0.
            Assert.Equal(1L, Sql("SELECT COUNT(*) FROM tw__Towar WHERE tw_Id = @p0 AND tw_Rodzaj = 1 AND tw_Nazwa = 'Kubek' AND tw_JednMiary = 'szt.' AND tw_IdVatSp = 2 AND tw_KodKreskowy = '5901234123457' AND tw_KodCN = '69120000' AND tw_JpkVat = 6 AND tw_PKWiU = '23.41.11'", id));
            // Poziom cen ze schematu dostaje cenę netto z pliku, pozostałe cenę kartotekową.
            Assert.Equal(12.5m, Convert.ToDecimal(Sql("SELECT tc_CenaNetto FROM tw_Cena WHERE tc_IdTowar = @p0 AND tc_Poziom = 1", id)));
            // 13.5 is 12.5 plus 8% VAT.
            Assert.Equal(13.5m, Convert.ToDecimal(Sql("SELECT tc_CenaBrutto FROM tw_Cena WHERE tc_IdTowar = @p0 AND tc_Poziom = 1", id)));
            Assert.Equal(10m, Convert.ToDecimal(Sql("SELECT tc_CenaNetto FROM tw_Cena WHERE tc_IdTowar = @p0 AND tc_Poziom = 2", id)));
            Assert.Equal(1m, Convert.ToDecimal(Sql("SELECT jm_Przelicznik FROM tw_JednMiary WHERE jm_IdTowar = @p0", id)));
            // A complete, valid record must be added without any warning.
            Assert.Empty(log);
        }

        [Theory]
        [InlineData(PreTowar.ERodzajTowaru.Towar, 1)]
        [InlineData(PreTowar.ERodzajTowaru.Usluga, 2)]
        [InlineData(PreTowar.ERodzajTowaru.Opakowanie, 4)]
        [InlineData(PreTowar.ERodzajTowaru.Komplet, 8)]
        public void RodzajKartotekiZapisanyIOdczytany(PreTowar.ERodzajTowaru rodzaj, int rodzajGT)
        {
            int id = towary.Dodaj(new PreTowar(rodzaj) { Symbol = "R", Nazwa = "Rodzaj" });

            // The stored kinds are 1, 2, 4 and 8, and PobierzPodstawowe maps them back to the
            // enum.
            Assert.Equal(rodzajGT, Convert.ToInt32(Sql("SELECT tw_Rodzaj FROM tw__Towar WHERE tw_Id = @p0", id)));
            Assert.Equal(rodzaj, towary.PobierzPodstawowe(id).Rodzaj);
        }

        [Theory]
        [InlineData("8%", 2)]
        [InlineData("zw", 5)]
        [InlineData("0.05", 3)]
        [InlineData("23 %", 1)]
        public void StawkaVatWgNazwySymboluAlboLiczby(string vat, int idVat)
        {
            // The cases expect a match by name (8%), by symbol (zw) and by fraction, where 0.05
            // gives the same row as PobierzIdVAT(5). A space before % must also be tolerated.
            int id = towary.Dodaj(new PreTowar { Symbol = "V", Nazwa = "Vat", Vat = vat });

            Assert.Equal(idVat, Convert.ToInt32(Sql("SELECT tw_IdVatSp FROM tw__Towar WHERE tw_Id = @p0", id)));
        }

        [Fact]
        public void NieznanaStawkaAlboGtuTylkoOstrzegaja()
        {
            // Opis is set so the test can show that fields after the failed rate are not written.
            Assert.True(towary.Dodaj(new PreTowar { Symbol = "V", Nazwa = "Vat", Vat = "17", Opis = "pominięty" }) > 0);
            Assert.True(towary.Dodaj(new PreTowar { Symbol = "G", Nazwa = "Gtu", KodGTU = "xyz" }) > 0);

            Assert.StartsWith("Ostrzeżenie: Nie udało się dodać wszystkich informacji o towarze V Vat: Błąd podczas ustawiania stawki VAT", log[0]);
            Assert.StartsWith("Ostrzeżenie: Nie udało się dodać kodu GTU do towaru G Gtu:", log[1]);
            // tw_Opis is NULL: the VAT failure stopped the rest of the data for V from being
            // written.
            Assert.Equal(DBNull.Value, Sql("SELECT tw_Opis FROM tw__Towar WHERE tw_Symbol = 'V'"));
        }

        [Fact]
        public void DodajBezNazwyZwracaMinusJedenIZapisujeBlad()
        {
            // The name check comes before any insert, so the table stays empty and a single error
            // is logged.
            Assert.Equal(-1, towary.Dodaj(new PreTowar { Symbol = "BEZ" }));

            Assert.Contains("pustej nazwy", Assert.Single(log));
            Assert.Equal(0L, Sql("SELECT COUNT(*) FROM tw__Towar"));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void BezSymboluDodajTylkoGdyAutoSymbol(bool auto)
        {
            // The bool is bound as a parameter and flips the base setting that
            // CzyWlaczonyAutoSymbol reads.
            Sql("UPDATE tw_Parametr SET twp_SymbolAuto = @p0", auto);

            int id = towary.Dodaj(new PreTowar { Nazwa = "Bez symbolu" });

            Assert.Equal(auto, towary.CzyWlaczonyAutoSymbol());
            Assert.Equal(auto, id > 0);
            // Without auto symbol, the item is refused with one pustego symbolu message; with it,
            // there is none.
            Assert.Equal(auto ? 0 : 1, log.FindAll(l => l.Contains("pustego symbolu")).Count);
        }

        [Fact]
        public void ZnajdzBrakujacyPustyAlboNiejednoznaczny()
        {
            towary.Dodaj(new PreTowar { Symbol = "A", Nazwa = "Ta sama" });
            towary.Dodaj(new PreTowar { Symbol = "B", Nazwa = "Ta sama" });

            Assert.Null(towary.Znajdz(new PreTowar { Symbol = "BRAK" }));
            // With no key given, the default key needs Symbol, so a query holding only Nazwa
            // throws instead of matching.
            Assert.Contains("Puste pole Symbol", Assert.ThrowsAny<Exception>(() => towary.Znajdz(new PreTowar { Nazwa = "Ta sama" })).Message);
            // Two items share the name. With NazwaTowaru the ambiguity throws, and the message
            // reports the count.
            Assert.Contains("kilka towarów (2)", Assert.ThrowsAny<Exception>(() => towary.Znajdz(new PreTowar { Nazwa = "Ta sama" }, ERozpoznajTowarWg.NazwaTowaru)).Message);
            // The string overload with zwracajNull gives null for the same ambiguous name.
            Assert.Null(towary.Znajdz("Ta sama", ERozpoznajTowarWg.NazwaTowaru, zwracajNull: true));
        }

        [Fact]
        public void PobierzPodstawoweCzytaKartoteke()
        {
            // The row is inserted by SQL so that reading does not depend on Dodaj. tw_IdVatSp 2
            // should read back as the bare text 8, without %.
            Sql("INSERT INTO tw__Towar (tw_Id, tw_Rodzaj, tw_Symbol, tw_Nazwa, tw_Opis, tw_JednMiary, tw_IdVatSp, tw_CenaKartotekowa, tw_KodKreskowy, tw_PKWiU, tw_DostSymbol) VALUES (7, 1, 'TAL', 'Talerz', 'płaski', 'kpl', 2, 4.5, '123', '23.41', 'D-T')");
            Sql("INSERT INTO tw_Cena (tc_IdTowar, tc_Poziom, tc_CenaNetto) VALUES (7, 1, 6)");

            PreTowar tw = towary.PobierzPodstawowe(7);

            Assert.Equal(new[] { "TAL", "Talerz", "płaski", "kpl", "8", "123", "23.41", "D-T" }, new[] { tw.Symbol, tw.Nazwa, tw.Opis, tw.JM, tw.Vat, tw.KodKreskowy, tw.PKWiU, tw.SymbolDostawcy });
            // The kartotekowa price comes from tw__Towar, and CenaNetto comes from level 1 in
            // tw_Cena.
            Assert.Equal(new[] { 4.5m, 6m }, new[] { tw.CenaKartotekowaNetto, tw.CenaNetto });
            // Id 8 does not exist, and the exact Exception type is expected.
            Assert.Throws<Exception>(() => towary.PobierzPodstawowe(8));
        }

        [Fact]
        public void PobierzTworzyNiezapisanyTowar()
        {
            // Stawka jako tekst, tak jak podaje ją PobierzPodstawowe.
            InsERT.Towar tw = towary.Pobierz(new PreTowar { Symbol = "NOWY", Nazwa = "Nowy", Vat = "8", JM = "kg" });

            Assert.Equal(new[] { "NOWY", "Nowy", "kg" }, new[] { tw.Symbol, tw.Nazwa, tw.Miary.Podstawowa });
            // Vat 8 as text resolves to rate id 2, the same id that 8% gives in Dodaj.
            Assert.Equal(2, (int)tw.SprzedazVatId);
            // An unsaved Towar has DBNull as its id, and the table stays empty.
            Assert.Equal(DBNull.Value, tw.Identyfikator);
            Assert.Equal(0L, Sql("SELECT COUNT(*) FROM tw__Towar"));
        }

        [Fact]
        public void PobierzIdTowaruStawkiIJednostki()
        {
            int id = towary.Dodaj(new PreTowar { Symbol = "KUB", Nazwa = "Kubek", JM = "kg" });
            // Blocking every item shows that PobierzId still finds blocked ones.
            Sql("UPDATE tw__Towar SET tw_Zablokowany = 1");

            Assert.Equal(id, towary.PobierzId("Kubek"));
            Assert.Equal(-1, towary.PobierzId("Brak"));
            // PobierzIdVAT takes a percent value: 5 gives id 3, and 7 gives -1.
            Assert.Equal(3, towary.PobierzIdVAT(5));
            Assert.Equal(-1, towary.PobierzIdVAT(7));
            // The unit match ignores case, so KG finds kg. szt. is not a unit of this item.
            Assert.True(towary.CzyTowarMaJm(id, "KG") > 0);
            Assert.Equal(-1, towary.CzyTowarMaJm(id, "szt."));
        }

        [Fact]
        public void DodajCecheIGrupePrzydzielaIdZLicznika()
        {
            // ins_ident holds the next id to hand out. Starting from 7, the two features get 7 and
            // 8, and the counter ends at 9.
            Sql("UPDATE ins_ident SET ido_wartosc = 7 WHERE ido_nazwa = 'sl_CechaTw'");

            Assert.True(towary.DodajCeche("Czerwony"));
            Assert.True(towary.DodajCeche("Niebieski"));
            Assert.True(towary.DodajGrupe("Kubki"));

            Assert.Equal(new[] { 7, 8, -1 }, new[] { towary.PobierzIdCechy("Czerwony"), towary.PobierzIdCechy("Niebieski"), towary.PobierzIdCechy("Zielony") });
            Assert.Equal(new[] { 1, -1 }, new[] { towary.PobierzIdGrupy("Kubki"), towary.PobierzIdGrupy("Talerze") });
            Assert.Equal(9, Convert.ToInt32(Sql("SELECT ido_wartosc FROM ins_ident WHERE ido_nazwa = 'sl_CechaTw'")));
            // The group counter starts fresh: Kubki gets 1 and the counter moves to 2.
            Assert.Equal(2, Convert.ToInt32(Sql("SELECT ido_wartosc FROM ins_ident WHERE ido_nazwa = 'sl_GrupaTw'")));
            // Zajęty identyfikator: zapis się nie udaje.
            Sql("UPDATE ins_ident SET ido_wartosc = 1 WHERE ido_nazwa = 'sl_GrupaTw'");
            // Moving the counter back to 1 collides with Kubki, and DodajGrupe returns false
            // rather than throwing.
            Assert.False(towary.DodajGrupe("Talerze"));
        }

        [Theory]
        [InlineData("GTU_06", InsERT.OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat06_UrzElektr)]
        [InlineData("12", InsERT.OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat12_UslNiemat)]
        [InlineData(" Usługi transportowe i magazynowe", InsERT.OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat13_UslTransIMag)]
        [InlineData("brak", InsERT.OznaczenieTowJpkVatEnum.gtaOznaczTowJpkVat00_NieOznaczaj)]
        [InlineData("xyz", null)]
        [InlineData("", null)]
        public void ZnajdzGTUWgNumeruAlboNazwy(string wartosc, InsERT.OznaczenieTowJpkVatEnum? gtu)
        {
            // A GTU is found by code, by number, or by name with a leading space. brak means no
            // marking, and unknown or empty text gives null.
            Assert.Equal(gtu, TowaryHelper.ZnajdzGTU(wartosc));
        }
    }
}
