/*
 * Exercises the customer helper of NormeTorCore against a fresh database file: adding firms and
 * persons, finding them by the configured key, reading, updating, delivery addresses, country and
 * payment-term lookups, and how sales documents create or update their customer. Each test gets
 * its own instance, so the constructor connects to a new file and Dispose ends the core
 * afterwards. One BackgroundWorker is shared by the customer and document helpers, and its
 * progress messages land in log, which many tests inspect to check which errors or notices were
 * reported. Raw SQL through Sql both seeds dictionary rows and checks what was written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using NormeTor;
using Xunit;
using zenrilor.PreEncjeERP;

namespace Tests
{
    public class KlienciTests : IDisposable
    {
        private readonly string plik = Wspolne.NowaBaza();
        private readonly NormeTorCore core;
        private readonly KlienciHelper klienci;
        private readonly List<string> log = new List<string>();

        public KlienciTests()
        {
            core = Wspolne.Polacz(plik);
            klienci = core.Klienci;
            // Bez RunWorkerAsync ReportProgress woła ProgressChanged od razu.
            var worker = new BackgroundWorker { WorkerReportsProgress = true };
            // Each reported message is cast to WiadomoscLoga and only its text is kept, in order,
            // so tests can count entries or search them for a phrase.
            worker.ProgressChanged += (s, e) => log.Add(((WiadomoscLoga)e.UserState).Tresc);
            klienci.Worker = worker;
            core.Dokumenty.Worker = worker;
        }

        public void Dispose()
        {
            // xUnit calls Dispose after every test, so each core is ended before the next test
            // opens its own file.
            core.Zakoncz();
        }

        private object Sql(string sql, params object[] wartosci)
        {
            return Wspolne.Sql(plik, sql, wartosci);
        }

        private static PreKlient Firma(string n)
        {
            return new PreKlient(EPreKlientTyp.Firma) { Symbol = "F" + n, Nazwa = "Firma " + n, NIP = "526-000-12-4" + n, Email = "biuro@firma" + n + ".pl" };
        }

        /// <summary>
        /// Faktura sprzedaży dla klienta, tak jak program dochodzi do kontrahentów dokumentu.
        /// </summary>
        private string Fs(PreKlient klient)
        {
            // The post-increment makes only the first call in a test add the KUB product, so a
            // second invoice in the same test does not try to add it again.
            if (towaryDodane++ == 0)
                core.Towary.Dodaj(new PreTowar { Symbol = "KUB", Nazwa = "Kubek", Vat = "23" });
            var dok = new PreDokument { TypDokumentu = ETypDokumentu_HandloMag.FS, Klient = klient };
            dok.Produkty.Add(new PrePozycja { Towar = new PreTowar { Symbol = "KUB" }, Ilosc = 1, Vat = 23, CenaNettoPoRabacie = 10 });
            return core.Dokumenty.Utworz(dok);
        }

        /// <summary>
        /// Counts Fs calls; a new test instance starts it at zero, so every test adds the product
        /// once.
        /// </summary>
        private int towaryDodane;

        [Theory]
        [InlineData(ERozpoznajKontrahentaWg.Symbol)]
        [InlineData(ERozpoznajKontrahentaWg.NIP)]
        [InlineData(ERozpoznajKontrahentaWg.Nazwa)]
        [InlineData(ERozpoznajKontrahentaWg.EMail)]
        [InlineData(ERozpoznajKontrahentaWg.Dowolne)]
        public void ZnajdzWgKluczaZUstawien(ERozpoznajKontrahentaWg klucz)
        {
            // Two firms are added so the lookup has to pick F2 and not just the only row; the
            // expected id is the one returned for F2.
            core.Ustawienia.RozpoznajKhPo_GT = klucz;
            klienci.Dodaj(Firma("1"));
            int id = klienci.Dodaj(Firma("2"));
            PreKlient wzor = Firma("2");
            // Szukany ma tylko dane danego klucza (Dowolne: ostatnia próba, nazwa).
            var szukany = new PreKlient
            {
                Symbol = klucz == ERozpoznajKontrahentaWg.Symbol ? wzor.Symbol : null,
                NIP = klucz == ERozpoznajKontrahentaWg.NIP ? "5260001242" : null,
                Nazwa = klucz == ERozpoznajKontrahentaWg.Nazwa || klucz == ERozpoznajKontrahentaWg.Dowolne ? wzor.Nazwa : null,
                Email = klucz == ERozpoznajKontrahentaWg.EMail ? wzor.Email : null
            };

            Assert.Equal(id, (int)klienci.Znajdz(szukany).Identyfikator);
            // A client whose fields match nothing must give null for every key setting, not an
            // exception.
            Assert.Null(klienci.Znajdz(new PreKlient { Symbol = "BRAK", Nazwa = "Brak", NIP = "111", Email = "brak@brak.pl" }));
        }

        [Fact]
        public void DodajFirmeZAdresemTelefonemRachunkiem()
        {
            // The province is seeded in lower case while the address says "Mazowieckie", so the
            // join below only passes if the name matches regardless of case and resolves to id 7.
            Sql("INSERT INTO sl_Wojewodztwo (woj_Id, woj_Nazwa) VALUES (7, 'mazowieckie')");
            PreKlient kl = Firma("1");
            kl.NazwaPelna = "Firma 1 spółka z o.o.";
            kl.Telefon = "22 111 22 33";
            // The number ends with a bank name; the query below expects that trailing word to be
            // stored as rb_Nazwa and the number to start with the IBAN digits.
            kl.NrRachunku = "PL61 1090 1014 0000 0712 1981 2874 mBank";
            kl.AdresGlowny = new PreAdres { Ulica = "Prosta 5", Kod = "00-001", Miasto = "Warszawa", Wojewodztwo = "Mazowieckie", Panstwo = "Polska" };

            int id = klienci.Dodaj(kl);

            Assert.Equal(1L, Sql("SELECT COUNT(*) FROM kh__Kontrahent JOIN adr__Ewid ON adr_IdObiektu = kh_Id AND adr_TypAdresu = 1 WHERE kh_Id = @p0 AND kh_Symbol = 'F1' AND kh_Osoba = 0 AND kh_EMail = 'biuro@firma1.pl' AND adr_Nazwa = 'Firma 1' AND adr_NazwaPelna = 'Firma 1 spółka z o.o.' AND adr_NIP = '526-000-12-41' AND adr_Ulica = 'Prosta 5' AND adr_Kod = '00-001' AND adr_Miejscowosc = 'Warszawa' AND adr_IdWojewodztwo = 7 AND adr_IdPanstwo = 1", id));
            Assert.Equal("22 111 22 33", Sql("SELECT tel_Numer FROM tel__Ewid WHERE tel_IdObiektu = @p0 AND tel_Podstawowy = 1", id));
            Assert.Equal("mBank", Sql("SELECT rb_Nazwa FROM rb__RachBankowy WHERE rb_TypObiektu = 1 AND rb_IdObiektu = @p0 AND rb_Podstawowy = 1 AND rb_Numer LIKE 'PL61 1090%'", id));
            // A complete, valid firm must be added without any log message.
            Assert.Empty(log);
        }

        [Theory]
        [InlineData("Jan Kowalski", null, "Jan", "Kowalski")]
        [InlineData("Jan Kowalski", "Janusz", "Janusz", "Kowalski")]
        [InlineData("Kowalski", null, null, "Kowalski")]
        public void DodajOsobeZNazwy(string nazwa, string imie, string imieGT, string nazwiskoGT)
        {
            // The cases expect the name to be split into first and last name, an explicit
            // OsobaImie to replace the first word, and a one-word name to leave the first name
            // null.
            int id = klienci.Dodaj(new PreKlient(EPreKlientTyp.Osoba) { Symbol = "OS", Nazwa = nazwa, OsobaImie = imie });

            // IS is used for the first name so that the case with a null first name also matches.
            Assert.Equal(1L, Sql("SELECT COUNT(*) FROM kh__Kontrahent WHERE kh_Id = @p0 AND kh_Osoba = 1 AND kh_Imie IS @p1 AND kh_Nazwisko = @p2", id, imieGT, nazwiskoGT));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void BezSymboluDodajTylkoGdyAutoSymbol(bool auto)
        {
            // Sets the automatic symbol flag for every parameter row, so the helper reads the
            // value under test.
            Sql("UPDATE kh_Parametr SET khp_SymbolAuto = @p0", auto);

            int id = klienci.Dodaj(new PreKlient { Nazwa = "Bez symbolu" });

            Assert.Equal(auto, klienci.CzyWlaczonyAutoSymbol());
            Assert.Equal(auto, id > 0);
            // Without automatic symbols the add is refused and exactly one message about an empty
            // symbol is logged; with them, none is.
            Assert.Equal(auto ? 0 : 1, log.FindAll(l => l.Contains("pustego symbolu")).Count);
        }

        [Fact]
        public void DodajBezNazwyZwracaMinusJedenIZapisujeBlad()
        {
            // A missing name makes Dodaj return -1, log exactly one message and write no row.
            Assert.Equal(-1, klienci.Dodaj(new PreKlient { Symbol = "BEZ" }));

            Assert.Contains("pustej nazwy", Assert.Single(log));
            Assert.Equal(0L, Sql("SELECT COUNT(*) FROM kh__Kontrahent"));
        }

        [Theory]
        [InlineData("Niemcy", 2)]
        [InlineData("Germany", 2)]
        [InlineData("CZ", 3)]
        [InlineData("Poland", 1)]
        [InlineData("Atlantyda", 1)]
        public void PanstwoWgNazwyAlboKodu(string panstwo, int idPanstwa)
        {
            PreKlient kl = Firma("1");
            kl.AdresGlowny.Panstwo = panstwo;

            // The country can be matched by Polish name, English name or code; an unknown name
            // falls back to id 1, and only that case logs a message.
            Assert.Equal(idPanstwa, klienci.IdPanstwa(klienci.Dodaj(kl)));
            Assert.Equal(panstwo == "Atlantyda" ? 1 : 0, log.Count);
        }

        [Fact]
        public void PobierzCzytaKontrahenta()
        {
            PreKlient kl = Firma("1");
            kl.Telefon = "600 700 800";
            kl.NrRachunku = "12 3456 7890";
            kl.AdresGlowny = new PreAdres { Ulica = "Lipowa", Kod = "30-001", Miasto = "Kraków", Panstwo = "Czechy" };
            int id = klienci.Dodaj(kl);
            // No WHERE clause is needed because only this one address row exists; the house and
            // flat numbers are then expected to be joined into the street as "Lipowa 5/3".
            Sql("UPDATE adr__Ewid SET adr_NrDomu = '5', adr_NrLokalu = '3'");

            PreKlient pk = klienci.Pobierz(id);

            Assert.Equal(EPreKlientTyp.Firma, pk.Typ);
            Assert.Equal(new[] { "F1", "Firma 1", "526-000-12-41", "biuro@firma1.pl", "600 700 800", "12 3456 7890" }, new[] { pk.Symbol, pk.Nazwa, pk.NIP, pk.Email, pk.Telefon, pk.NrRachunku });
            Assert.Equal(new[] { "Firma 1", "Lipowa 5/3", "30-001", "Kraków", "Czechy" }, new[] { pk.AdresGlowny.Nazwa, pk.AdresGlowny.Ulica, pk.AdresGlowny.Kod, pk.AdresGlowny.Miasto, pk.AdresGlowny.Panstwo });
            // Assert.Throws checks the exact type, so reading a missing id must throw plain
            // Exception, not a subclass.
            Assert.Throws<Exception>(() => klienci.Pobierz(id + 1));
        }

        [Fact]
        public void PobierzAdresZHistorii()
        {
            // The flat number is empty, so the expected street is "Polna 5" with no slash, and
            // country id 2 is expected back as "Niemcy".
            Sql("INSERT INTO adr_Historia (adrh_Id, adrh_Nazwa, adrh_Ulica, adrh_NrDomu, adrh_NrLokalu, adrh_Kod, adrh_Miejscowosc, adrh_IdPanstwo, adrh_Telefon) VALUES (4, 'Sklep', 'Polna', '5', '', '00-950', 'Warszawa', 2, '123')");

            PreAdres adr = klienci.PobierzAdres(4);

            Assert.Equal(new[] { "Sklep", "Polna 5", "00-950", "Warszawa", "Niemcy", "123" }, new[] { adr.Nazwa, adr.Ulica, adr.Kod, adr.Miasto, adr.Panstwo, adr.Telefon });
            // Unlike Pobierz, a missing history id gives null instead of throwing.
            Assert.Null(klienci.PobierzAdres(5));
        }

        [Fact]
        public void AktualizujZmieniaDaneIstniejacego()
        {
            int id = klienci.Dodaj(Firma("1"));

            // Only some fields are supplied; the checks below expect email, city and phone to
            // change while the address name stays "Firma 1" despite Nazwa = "Inna".
            Assert.True(klienci.Aktualizuj(new PreKlient { Nazwa = "Inna", Email = "nowy@firma1.pl", Telefon = "500", AdresGlowny = new PreAdres { Miasto = "Gdańsk" } }, id));

            Assert.Equal("nowy@firma1.pl", Sql("SELECT kh_EMail FROM kh__Kontrahent"));
            Assert.Equal("Gdańsk", Sql("SELECT adr_Miejscowosc FROM adr__Ewid WHERE adr_Nazwa = 'Firma 1'"));
            Assert.Equal("500", Sql("SELECT tel_Numer FROM tel__Ewid"));
            // Updating an id that does not exist must throw plain Exception.
            Assert.Throws<Exception>(() => klienci.Aktualizuj(Firma("1"), id + 1));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void DokumentAktualizujeKontrahentaWgUstawienia(bool aktualizuj)
        {
            klienci.Dodaj(Firma("1"));
            core.Ustawienia.Kontrahenci_Aktualizuj = aktualizuj;
            PreKlient kl = Firma("1");
            kl.Email = "nowy@firma1.pl";

            // The invoice client has the same symbol as the stored firm but a new email; the
            // setting decides whether the stored record takes it.
            Fs(kl);

            Assert.Equal(aktualizuj ? "nowy@firma1.pl" : "biuro@firma1.pl", Sql("SELECT kh_EMail FROM kh__Kontrahent"));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DokumentBezDodawaniaKontrahentaOdrzuconyIZapisanyWDzienniku(bool aktualizuj)
        {
            core.Ustawienia.Kontrahenci_NieDodawajAutomatycznie = true;
            core.Ustawienia.Kontrahenci_Aktualizuj = aktualizuj;

            // With automatic adding blocked, creating the invoice must fail for both update
            // settings, log the exact blocking message and leave no customer and no document.
            Assert.Contains("Nie udało się poprawnie dodać kontrahenta", Assert.ThrowsAny<Exception>(() => Fs(Firma("1"))).Message);

            Assert.Contains("Zaznaczono blokadę automatycznego dodawania kontrahenta, więc nie został dodany", log);
            Assert.Equal(0L, Sql("SELECT COUNT(*) FROM kh__Kontrahent"));
            Assert.Equal(0L, Sql("SELECT COUNT(*) FROM dok__Dokument"));
        }

        [Fact]
        public void DokumentUzupelniaKontrahentaZRejestru()
        {
            Sql("INSERT INTO sl_Wojewodztwo (woj_Id, woj_Nazwa) VALUES (7, 'mazowieckie')");
            core.Ustawienia.Kontrahenci_PobierajDaneZGus = true;

            // The expected full name, street, postcode and city come from the registry lookup, not
            // from this client, which carries only symbol, name and NIP.
            Fs(new PreKlient { Symbol = "REJ", Nazwa = "Z pliku", NIP = "123-456-32-18" });

            Assert.Equal(1L, Sql("SELECT COUNT(*) FROM adr__Ewid WHERE adr_NazwaPelna = 'PRZYKŁADOWA SPÓŁKA Z OGRANICZONĄ ODPOWIEDZIALNOŚCIĄ' AND adr_Ulica = 'ul. Testowa 12/4' AND adr_Kod = '00-950' AND adr_Miejscowosc = 'Warszawa' AND adr_IdWojewodztwo = 7"));
            Assert.Contains("Pobrano dane z GUS", log);
        }

        [Fact]
        public void IdKontrahentaNaFsZUwaga()
        {
            // The second invoice's remark contains the first one's text plus more, so the lookup
            // cannot rely on the remark alone and must also use date and gross value.
            Sql("INSERT INTO dok__Dokument (dok_Typ, dok_OdbiorcaId, dok_WartBrutto, dok_Uwagi, dok_DataWyst) VALUES (2, 3, 100, 'zam. ALLEGRO-1', '2024-06-03'), (2, 4, 250.5, 'zam. ALLEGRO-1 pilne', '2024-06-04')");

            Assert.Equal(4, klienci.IdKontrahentaNaFsZUwaga("ALLEGRO-1", new DateTime(2024, 6, 4), 250.5m));
            // The optional fourth argument is passed here to check it still finds the invoice for
            // customer 3.
            Assert.Equal(3, klienci.IdKontrahentaNaFsZUwaga("ALLEGRO-1", new DateTime(2024, 6, 3), 100m, 0));
        }

        [Theory]
        [InlineData("ALLEGRO-1", 3, "ale na żadnym nie zgadza się wartość")]
        [InlineData("ALLEGRO-1", 6, "Nie znaleziono faktury")]
        [InlineData("", 3, "Puste pole")]
        public void IdKontrahentaNaFsZUwagaBezPasujacejFaktury(string uwaga, int dzien, string blad)
        {
            Sql("INSERT INTO dok__Dokument (dok_Typ, dok_OdbiorcaId, dok_WartBrutto, dok_Uwagi, dok_DataWyst) VALUES (2, 3, 100, 'zam. ALLEGRO-1', '2024-06-03')");

            Assert.Contains(blad, Assert.ThrowsAny<Exception>(() => klienci.IdKontrahentaNaFsZUwaga(uwaga, new DateTime(2024, 6, dzien), 99m)).Message);
        }

        [Fact]
        public void DodajAdresDoKlientaZapisujeAdresDostawy()
        {
            int id = klienci.Dodaj(Firma("1"));

            Assert.True(klienci.DodajAdresDoKlienta(id, new PreKlient { OsobaImie = "Jan", OsobaNazwisko = "Nowak", AdresGlowny = new PreAdres { Ulica = "Składowa 1", Kod = "05-800", Miasto = "Pruszków" } }));

            // The delivery address is expected as type 11, with its name built from first and last
            // name as "Jan Nowak", and the customer flagged as having one.
            Assert.Equal(1L, Sql("SELECT COUNT(*) FROM adr__Ewid JOIN kh__Kontrahent ON kh_Id = adr_IdObiektu WHERE adr_TypAdresu = 11 AND kh_AdresDostawy = 1 AND adr_Nazwa = 'Jan Nowak' AND adr_Ulica = 'Składowa 1' AND adr_Kod = '05-800' AND adr_Miejscowosc = 'Pruszków'"));
            Assert.Throws<Exception>(() => klienci.DodajAdresDoKlienta(id + 1, Firma("2")));
        }

        [Fact]
        public void DniKredytuKupieckiegoZFormyPlatnosci()
        {
            int id = klienci.Dodaj(Firma("1"));
            // A new firm gets 10 days; pointing it at payment form 2 gives 14, and an unknown id
            // must throw exactly SystemException.
            Assert.Equal(10, klienci.DniKredytuKupieckiego(id));

            Sql("UPDATE kh__Kontrahent SET kh_IdFormaPlatKredyt = 2");

            Assert.Equal(14, klienci.DniKredytuKupieckiego(id));
            Assert.Throws<SystemException>(() => klienci.DniKredytuKupieckiego(id + 1));
        }
    }
}
