/*
 * Tests NormeTorCore against a fresh SQLite company base. Each test gets its own file, a core
 * started with explicit connection arguments, and one company row whose NIP is stored with dashes.
 * Uruchom must run before any query, and Dispose ends the session with Zakoncz. The tests cover
 * automatic start from the working directory, a failed start, NIP comparison, company data,
 * dictionaries and translation of host error text.
 */
using System;
using System.IO;
using System.Linq;
using NormeTor;
using Xunit;

namespace Tests
{
    public class NormeTorTests : IDisposable
    {
        private readonly string plik = Wspolne.NowaBaza();
        private readonly NormeTorCore core;

        public NormeTorTests()
        {
            // Połączenie jak z profilu: baza, uwierzytelnienie mieszane i operator.
            core = new NormeTorCore();
            core.Uruchom(false, "localhost", plik, false, "sa", "haslo", "Szef", "tajne");
            // Runs after Uruchom, which creates the base file. The dashed NIP stored here is what
            // MojNip later returns as 5260001246.
            Wspolne.Sql(plik, "INSERT INTO pd__Podmiot (pd_Nazwa, pd_NIP) VALUES ('Hurtownia Testowa', '526-000-12-46')");
        }

        public void Dispose()
        {
            core.Zakoncz();
        }

        [Fact]
        public void UruchomAutomatycznieOtwieraBazePodmiotuIZakonczKonczySesje()
        {
            // CurrentDirectory is shared by the whole process. The parameterless Uruchom works
            // relative to it and leaves a file named podmiot there, so it is pointed at the
            // temporary folder and restored in finally.
            string poprzedni = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Path.GetDirectoryName(plik);
            try
            {
                var auto = new NormeTorCore();
                auto.Uruchom();
                Assert.True(File.Exists("podmiot"));
                // A base created this way has the default company name, not the Hurtownia row that
                // the constructor wrote into the other file.
                Assert.Equal("Nowa firma", auto.PobierzNazwePodmiotu());
                auto.Zakoncz();
                // After Zakoncz, the NIP reads as empty rather than throwing, but a second Zakoncz
                // is expected to throw.
                Assert.Equal("", auto.MojNip());
                Assert.ThrowsAny<Exception>(() => auto.Zakoncz());
            }
            finally
            {
                Environment.CurrentDirectory = poprzedni;
            }
        }

        [Fact]
        public void UruchomBezKataloguBazyZglaszaKomunikatSubiekta()
        {
            // Assert.Throws requires the exact Exception type, and the message must carry the
            // prefix used for errors reported by the host.
            var ex = Assert.Throws<Exception>(() => new NormeTorCore().Uruchom(false, DB_nazwa: "/brak/katalogu/baza.sqlite"));
            Assert.StartsWith("Komunikat zwrócony przez Subiekta:", ex.Message);
        }

        /// <summary>
        /// The company NIP is 526-000-12-46. The cases expect dashes to be ignored but spaces not,
        /// and the literal demo to pass; a different NIP or null is rejected.
        /// </summary>
        [Theory]
        [InlineData("5260001246", true)]
        [InlineData("526-000-12-46", true)]
        [InlineData("demo", true)]
        [InlineData("526 000 12 46", false)]
        [InlineData("1234563218", false)]
        [InlineData(null, false)]
        public void CzyPoprawnyNIPPorownujeZNipemPodmiotu(string nip, bool wynik)
        {
            Assert.Equal(wynik, core.CzyPoprawnyNIP(nip));
        }

        [Fact]
        public void DanePodmiotuZBazy()
        {
            Assert.Equal("5260001246", core.MojNip());
            Assert.Equal("Hurtownia Testowa", core.PobierzNazwePodmiotu());
        }

        [Fact]
        public void SlownikiCzytajaWierszeBazy()
        {
            Wspolne.Sql(plik, "INSERT INTO sl_Kategoria (kat_Nazwa) VALUES ('Zwroty'), ('Allegro')");
            Wspolne.Sql(plik, "INSERT INTO sl_Magazyn (mag_Symbol) VALUES ('SKL')");
            Wspolne.Sql(plik, "INSERT INTO sl_Waluta (wl_Symbol, wl_Aktywna) VALUES ('CHF', 0), ('AUD', 1)");
            Wspolne.Sql(plik, "INSERT INTO sl_FormaPlatnosci (fp_Nazwa, fp_Termin, fp_Typ) VALUES ('Przelew 30 dni', 30, 0)");
            Wspolne.Sql(plik, "INSERT INTO rb__RachBankowy (rb_Nazwa, rb_Podstawowy, rb_TypObiektu) VALUES ('Firmowy', 1, 0), ('Kontrahenta', 0, 1)");
            Wspolne.Sql(plik, "INSERT INTO sl_StawkaVAT (vat_Nazwa, vat_Stawka, vat_Symbol, vat_IdPanstwo, vat_CzyWidoczna) VALUES ('DE 19%', 19, '19', 2, 1), ('ukryta', 7, '7', NULL, 0)");
            Wspolne.Sql(plik, "INSERT INTO sl_Panstwo (pa_Nazwa, pa_KodPanstwaUE, pa_CzlonekUE, pa_KodPanstwaISO) VALUES ('Norwegia', '', 0, 'NO')");
            Wspolne.Sql(plik, "INSERT INTO sl_Wojewodztwo (woj_Nazwa) VALUES ('mazowieckie')");

            // Brak comes first. The inserted names follow in alphabetical order, not insertion
            // order.
            Assert.Equal(new[] { "Brak", "Allegro", "Zwroty" }, core.KategorieDokumentow().Select(k => k.Nazwa));
            Assert.Contains(core.Magazyny(), m => m.Symbol == "SKL");
            // CHF is inactive and left out. AUD joins EUR and PLN, which are already in the base,
            // ordered by symbol.
            Assert.Equal(new[] { "AUD", "EUR", "PLN" }, core.Waluty().Select(w => w.Symbol));
            var formy = core.FormyPlatnosci();
            Assert.Contains(formy, f => f.Nazwa == "Przelew 30 dni" && f.Termin == 30);
            Assert.Equal(new[] { "Przelew", "Gotówka", "Kredyt kupiecki" }, formy.Skip(formy.Count - 3).Select(f => f.Nazwa));
            // Only rb_TypObiektu 0 counts as the company's own account, so the row with type 1 is
            // skipped.
            var rachunek = Assert.Single(core.RachunkiPodmiotu());
            Assert.True(rachunek.Podstawowy);
            var stawki = core.StawkiVAT();
            // Rate 23 comes with the base and has no country. The hidden rate 7 (vat_CzyWidoczna
            // 0) is not listed.
            Assert.Null(stawki.Single(s => s.Symbol == "23").IdPanstwo);
            Assert.Equal(2, stawki.Single(s => s.Symbol == "19").IdPanstwo);
            Assert.Equal(19m, stawki.Single(s => s.Symbol == "19").Stawka);
            Assert.DoesNotContain(stawki, s => s.Symbol == "7");
            // pa_KodPanstwaUE is empty, so KodUE falls back to the ISO code.
            Assert.Equal("NO", core.Panstwa().Single(p => p.Nazwa == "Norwegia").KodUE);
            Assert.Equal("mazowieckie", Assert.Single(core.Wojewodztwa()).Nazwa);
            Assert.Equal("Polska", core.PobierzPanstwoPL().Nazwa);
        }

        [Theory]
        [InlineData("Wyjątek od HRESULT: 0x800706BA", "Komunikacja z Subiektem została")]
        [InlineData("Odmowa dostępu.", "Odmowa dostępu - zalogowany")]
        [InlineData("Wyjątek od HRESULT: 0x80040154", "Subiekt zwrócił błąd: Klasa nie jest zarejestrowana")]
        [InlineData("Wyjątek od HRESULT: 0x12345678", "0x12345678")]
        public void ZnajdzBladTlumaczyKomunikatHosta(string komunikat, string poczatek)
        {
            // Known codes map to fixed messages. An unknown code is expected at the start of the
            // result.
            Assert.StartsWith(poczatek, core.HResultTlumacz.ZnajdzBlad(komunikat));
        }
    }
}
