/*
 * Tests document creation through core.Dokumenty against a database file that is new for each
 * test, then read the saved rows back with plain SQL that bypasses core. The constructor adds
 * warehouse SKL and product DONICA. It also attaches a BackgroundWorker so that every log message
 * lands in log at once. The Dokument helper builds a one-line document of 2 × 50 net at 23%, which
 * is 100 net and 123 gross; most tests change one setting or field on it and check the columns
 * that result. Dispose ends the core connection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using NormeTor;
using Xunit;
using zenrilor.PreEncjeERP;

namespace Tests
{
    public class DokumentyTests : IDisposable
    {
        /// <summary>
        /// xUnit creates one instance per test, so each test gets its own database file and starts
        /// with no documents, numbering at 1.
        /// </summary>
        private readonly string plik = Wspolne.NowaBaza();
        private readonly NormeTorCore core;
        /// <summary>
        /// Holds the Tresc of every WiadomoscLoga that Dokumenty reports. Tests assert on these
        /// texts, e.g. the added-client and deleted-PW messages.
        /// </summary>
        private readonly List<string> log = new List<string>();

        public DokumentyTests()
        {
            core = Wspolne.Polacz(plik);
            // Warehouse 2 with symbol SKL is the one Dokument sends goods to (MagazynDo). The MM
            // row of the theory expects id 2 in dok_MagDocId.
            Wspolne.Sql(plik, "INSERT INTO sl_Magazyn (mag_Id, mag_Symbol) VALUES (2, 'SKL')");
            core.Towary.Dodaj(new PreTowar { Symbol = "DONICA", Nazwa = "Donica", Vat = "23" });
            // Bez RunWorkerAsync ReportProgress woła ProgressChanged od razu.
            var worker = new BackgroundWorker { WorkerReportsProgress = true };
            // Any UserState that is not a WiadomoscLoga makes this cast throw inside
            // ReportProgress, so the worker is only for log messages.
            worker.ProgressChanged += (s, e) => log.Add(((WiadomoscLoga)e.UserState).Tresc);
            core.Dokumenty.Worker = worker;
        }

        public void Dispose()
        {
            core.Zakoncz();
        }

        private object Sql(string sql, params object[] wartosci)
        {
            return Wspolne.Sql(plik, sql, wartosci);
        }

        /// <summary>
        /// Converts any scalar to decimal so counts (SQLite long) and money columns can both be
        /// compared with m literals, e.g. COUNT(*) = 1 gives 1m.
        /// </summary>
        private decimal Liczba(string sql, params object[] wartosci)
        {
            return Convert.ToDecimal(Sql(sql, wartosci));
        }

        /// <summary>
        /// Dokument z jedną pozycją: 2 x DONICA po 50 netto, VAT 23%.
        /// </summary>
        private static PreDokument Dokument(ETypDokumentu_HandloMag typ, bool zKlientem = true)
        {
            // The fixed 2024 date makes every first document number "<type> 1/2024".
            // NumerZewnetrzny, e.g. "ZEW/FS", is stored as dok_NrPelnyOryg and is what the
            // duplicate check compares.
            var dok = new PreDokument { TypDokumentu = typ, NumerZewnetrzny = "ZEW/" + typ, DataUtworzenia = new DateTime(2024, 6, 3), MagazynDo = "SKL" };
            if (zKlientem)
                dok.Klient = new PreKlient { Symbol = "KWIATEK", Nazwa = "Kwiaciarnia Kwiatek", NIP = "526-000-12-46" };
            // 2 pieces at 50 net give 100 net. With 23% VAT that is 123 gross, the totals the
            // tests assert.
            dok.Produkty.Add(new PrePozycja { Towar = new PreTowar { Symbol = "DONICA" }, Ilosc = 2, Vat = 23, CenaNettoPoRabacie = 50 });
            return dok;
        }

        /// <summary>
        /// Each row holds the document type, whether a client is attached, and the dok_Typ code
        /// expected in the database. PA, PW, RW, MM and PZ are created without a client.
        /// </summary>
        [Theory]
        [InlineData(ETypDokumentu_HandloMag.FS, true, 2)]
        [InlineData(ETypDokumentu_HandloMag.PA, false, 21)]
        [InlineData(ETypDokumentu_HandloMag.ZK, true, 16)]
        [InlineData(ETypDokumentu_HandloMag.ZD, true, 15)]
        [InlineData(ETypDokumentu_HandloMag.FZ, true, 1)]
        [InlineData(ETypDokumentu_HandloMag.PW, false, 12)]
        [InlineData(ETypDokumentu_HandloMag.RW, false, 13)]
        [InlineData(ETypDokumentu_HandloMag.MM, false, 9)]
        [InlineData(ETypDokumentu_HandloMag.WZ, true, 11)]
        [InlineData(ETypDokumentu_HandloMag.PZ, false, 10)]
        public void UtworzZapisujeDokumentKazdegoTypu(ETypDokumentu_HandloMag typ, bool zKlientem, int typGT)
        {
            string numer = core.Dokumenty.Utworz(Dokument(typ, zKlientem));

            Assert.Equal(typ + " 1/2024", numer);
            Assert.Equal(1m, Liczba("SELECT COUNT(*) FROM dok__Dokument WHERE dok_NrPelny = @p0 AND dok_Typ = @p1 AND dok_NrPelnyOryg = @p2 AND dok_WartNetto = 100 AND dok_WartBrutto = 123",
                numer, typGT, "ZEW/" + typ));
            // dok_PlatnikId is DBNull exactly when the document had no client.
            Assert.Equal(zKlientem, Sql("SELECT dok_PlatnikId FROM dok__Dokument") != DBNull.Value);
            // Only MM stores the target warehouse id (2 for SKL). For the other types the column
            // is DBNull, whose ToString() is the empty string.
            Assert.Equal(typ == ETypDokumentu_HandloMag.MM ? "2" : "", Sql("SELECT dok_MagDocId FROM dok__Dokument").ToString());
            Assert.Equal(2m, Liczba("SELECT ob_Ilosc FROM dok_Pozycja"));
        }

        [Fact]
        public void FsZNowymKontrahentemAdresemDostawyIPlatnoscia()
        {
            var dok = Dokument(ETypDokumentu_HandloMag.FS);
            dok.AdresDostawy = new PreAdres { Nazwa = "Sklep", Ulica = "Lipowa 3", Kod = "05-500", Miasto = "Piaseczno", Panstwo = "PL" };
            dok.RodzajPlatnosci = "przelew 14 dni";
            dok.TerminPlatnosci = new DateTime(2024, 6, 17);

            core.Dokumenty.Utworz(dok);

            Assert.Equal("KWIATEK", Sql("SELECT kh_Symbol FROM kh__Kontrahent k JOIN dok__Dokument d ON d.dok_PlatnikId = k.kh_Id"));
            Assert.Equal("Lipowa 3", Sql("SELECT adrh_Ulica FROM adr_Historia JOIN dok__Dokument ON dok_AdresDostawyId = adrh_Id"));
            // The payment kind "przelew 14 dni" is expected to map to dok_KredytId 2, with the
            // whole gross value of 123 as the credit amount.
            Assert.Equal(123m, Liczba("SELECT dok_KwKredyt FROM dok__Dokument WHERE dok_KredytId = 2"));
            // substr keeps only the date part, so the time stored with the due date does not
            // affect the comparison.
            Assert.Equal("2024-06-17", Sql("SELECT substr(dok_PlatTermin, 1, 10) FROM dok__Dokument"));
            // KWIATEK is not in the database before this call, so Utworz must add the contractor
            // and log it under its name.
            Assert.Contains("Dodano kontrahenta Kwiaciarnia Kwiatek", log);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void CenyNettoAlboBruttoPrzeliczaneWgStawki(bool liczOdNetto)
        {
            core.Ustawienia.LiczOdCenNetto = liczOdNetto;
            var dok = Dokument(ETypDokumentu_HandloMag.FS);
            // Cena podana po drugiej stronie niż ta, od której liczony jest dokument.
            dok.Produkty[0].CenaNettoPoRabacie = liczOdNetto ? -1 : 50;
            dok.Produkty[0].CenaBruttoPoRabacie = liczOdNetto ? 61.5m : -1;

            core.Dokumenty.Utworz(dok);

            // dok_CenyBrutto is set exactly when the document is calculated from gross prices.
            Assert.Equal(!liczOdNetto, Convert.ToBoolean(Sql("SELECT dok_CenyBrutto FROM dok__Dokument")));
            Assert.Equal(50m, Liczba("SELECT ob_CenaNetto FROM dok_Pozycja"));
            Assert.Equal(61.5m, Liczba("SELECT ob_CenaBrutto FROM dok_Pozycja"));
        }

        /// <summary>
        /// Row format: setting, transport price, expected line count. With no price and the setting
        /// off, only the product line is saved. With the setting on, a zero transport line is
        /// added. A price of 15 adds the line either way.
        /// </summary>
        [Theory]
        [InlineData(false, null, 1)]
        [InlineData(true, null, 2)]
        [InlineData(false, 15.0, 2)]
        public void TransportBezCenyTylkoGdyUstawienieTakChce(bool umiescGdyZerowy, double? cena, long pozycji)
        {
            core.Ustawienia.Transport_UmiescGdyZerowy = umiescGdyZerowy;
            var dok = Dokument(ETypDokumentu_HandloMag.FS);
            dok.UslugaTransportu = "Kurier";
            dok.UslugaTransportuCenaNetto = (decimal?)cena;

            core.Dokumenty.Utworz(dok);

            Assert.Equal(pozycji, Sql("SELECT COUNT(*) FROM dok_Pozycja"));
            // Net total is 100 plus the transport price, e.g. 100 + 15 = 115, or 100 when no
            // transport price is given.
            Assert.Equal(100m + (decimal)(cena ?? 0), Liczba("SELECT dok_WartNetto FROM dok__Dokument"));
        }

        [Fact]
        public void StawkaVatTransportuWgSymboluWielkimiLiterami()
        {
            var dok = Dokument(ETypDokumentu_HandloMag.FS);
            dok.UslugaTransportu = "Kurier";
            dok.UslugaTransportuCenaNetto = 15;
            // The rate is given as the symbol "ZW". The transport line is ob_Lp 2, after the
            // product, and must get VAT rate id 5.
            dok.UslugaTransportuStawkaVat = "ZW";

            core.Dokumenty.Utworz(dok);

            Assert.Equal(5m, Liczba("SELECT ob_VatId FROM dok_Pozycja WHERE ob_Lp = 2"));
        }

        [Fact]
        public void BladNadaniaWartosciDokumentuNieZapisujeDokumentu()
        {
            // Pozycje bez cen: wartości dokumentu nie da się nadać rabatem.
            var dok = Dokument(ETypDokumentu_HandloMag.FS);
            // With both lines priced at 0, no discount can bring the document to gross 50. Setting
            // its value must fail, and no document row may remain.
            dok.Produkty[0].CenaNettoPoRabacie = 0;
            dok.Produkty.Add(new PrePozycja { Towar = new PreTowar { Symbol = "DONICA" }, Ilosc = 1, Vat = 23, CenaNettoPoRabacie = 0 });
            dok.WartoscBrutto = 50;

            Assert.Contains("Błąd podczas ustawiania wartości dokumentu", Assert.ThrowsAny<Exception>(() => core.Dokumenty.Utworz(dok)).Message);
            // SQLite returns COUNT(*) as long, hence 0L rather than 0.
            Assert.Equal(0L, Sql("SELECT COUNT(*) FROM dok__Dokument"));
        }

        /// <summary>
        /// Each row maps a transaction kind to the stored dok_TransakcjaVat value. Only S falls
        /// into the unknown case: it stores 0 and logs a message.
        /// </summary>
        [Theory]
        [InlineData(ERodzajTransakcjiVAT.WNT, 2)]
        [InlineData(ERodzajTransakcjiVAT.IMU, 4)]
        [InlineData(ERodzajTransakcjiVAT.ProceduraMarży_Dostawa, 21)]
        [InlineData(ERodzajTransakcjiVAT.S, 0)]
        public void RodzajTransakcjiVatNaDokumencie(ERodzajTransakcjiVAT rodzaj, int wartosc)
        {
            var dok = Dokument(ETypDokumentu_HandloMag.FZ);
            dok.RodzajTransakcjiVAT = rodzaj;

            core.Dokumenty.Utworz(dok);

            Assert.Equal(wartosc, Liczba("SELECT dok_TransakcjaVat FROM dok__Dokument"));
            Assert.Equal(rodzaj == ERodzajTransakcjiVAT.S, log.Any(l => l.Contains("Nieznany rodzaj transakcji VAT")));
        }

        [Fact]
        public void ZkRezerwujeWgUstawienia()
        {
            core.Ustawienia.RezerwujStanyZK = true;
            var dok = Dokument(ETypDokumentu_HandloMag.ZK);
            // ZK with RezerwujStanyZK set and status "Wywolaj" is expected to be stored with
            // dok_Status 2.
            dok.StatusDokumentuWERP = "Wywolaj";
            dok.TerminRealizacji = new DateTime(2024, 6, 10);

            core.Dokumenty.Utworz(dok);

            Assert.Equal(2m, Liczba("SELECT dok_Status FROM dok__Dokument"));
            Assert.Equal("2024-06-10", Sql("SELECT substr(dok_TerminRealizacji, 1, 10) FROM dok__Dokument"));
        }

        [Fact]
        public void DuplikatNumeruOryginaluOdrzucony()
        {
            string numer = core.Dokumenty.Utworz(Dokument(ETypDokumentu_HandloMag.FS));

            // Reusing "ZEW/FS" on the same warehouse is refused. The message ends with the number
            // of the first document, and the count stays at 1.
            var ex = Assert.Throws<Exception>(() => core.Dokumenty.Utworz(Dokument(ETypDokumentu_HandloMag.FS)));
            Assert.EndsWith("Istnieje już taki dokument na tym magazynie - " + numer, ex.Message);
            Assert.Equal(1L, Sql("SELECT COUNT(*) FROM dok__Dokument"));
            Assert.Equal(numer, core.Dokumenty.ZnajdzWgNrOryg("ZEW/FS", TypyDokumentow_HandloMag.FS).Numer);
            // The search by original number is limited to the given type: the same number with
            // type PA finds nothing.
            Assert.Null(core.Dokumenty.ZnajdzWgNrOryg("ZEW/FS", TypyDokumentow_HandloMag.PA));
        }

        [Fact]
        public void ZnajdzDuplikatFsWgNumeruDatyIKontrahenta()
        {
            string numer = core.Dokumenty.Utworz(Dokument(ETypDokumentu_HandloMag.FS));
            int idKh = (int)Liczba("SELECT kh_Id FROM kh__Kontrahent");

            // A match needs number, date and client id together. One day later or the next client
            // id gives null.
            Assert.Equal(numer, core.Dokumenty.ZnajdzDuplikatFs(numer, new DateTime(2024, 6, 3), 1, idKh).Numer);
            Assert.Null(core.Dokumenty.ZnajdzDuplikatFs(numer, new DateTime(2024, 6, 4), 1, idKh));
            Assert.Null(core.Dokumenty.ZnajdzDuplikatFs(numer, new DateTime(2024, 6, 3), 1, idKh + 1));
        }

        [Fact]
        public void UsunPWUsuwaTylkoPW()
        {
            core.Dokumenty.Utworz(Dokument(ETypDokumentu_HandloMag.PW, false));
            var drugi = Dokument(ETypDokumentu_HandloMag.PW, false);
            // An empty external number keeps the second PW from clashing with "ZEW/PW" of the
            // first.
            drugi.NumerZewnetrzny = "";
            core.Dokumenty.Utworz(drugi);
            core.Dokumenty.Utworz(Dokument(ETypDokumentu_HandloMag.RW, false));

            // Both PW documents are deleted while the RW stays, and each deletion is logged with
            // its number.
            core.Dokumenty.UsunPW(1);

            Assert.Equal("RW 1/2024", Sql("SELECT group_concat(dok_NrPelny) FROM dok__Dokument"));
            Assert.Contains("Usunięto PW: PW 2/2024", log);
        }

        [Fact]
        public void DodajEppImportujeDokumentZPliku()
        {
            core.Ustawienia.MagazynId = 1;
            string epp = Path.Combine(Path.GetDirectoryName(plik), "fs.epp");
            // A minimal EPP file with INFO, NAGLOWEK and ZAWARTOSC sections. The single content
            // line holds 2.0000 of DONICA at 50 net and 61.5 gross with rate 23, so the imported
            // document totals 123 gross.
            File.WriteAllLines(epp, new[]
            {
                "[INFO]", "\"1.05\",3,1250", "",
                "[NAGLOWEK]", "\"FS\",1,0,1,\"\",\"\",\"FV/EPP/1\",\"\",\"\",\"\",\"\",\"KWIATEK\",\"Kwiaciarnia Kwiatek\",\"\",\"\",\"\",\"\",\"5260001246\",\"\",\"\",\"\",20240603000000,\"\",\"\",\"\",1", "",
                "[ZAWARTOSC]", "1,1,\"DONICA\",,,,,,,,2.0000,,,50.0000,61.5000,23.0000"
            });

            // DodajEpp returns the file name without its folder.
            Assert.Equal("fs.epp", core.Dokumenty.DodajEpp(epp, ETypDokumentu_HandloMag.FS));
            Assert.Equal(123m, Liczba("SELECT dok_WartBrutto FROM dok__Dokument WHERE dok_NrPelnyOryg = 'FV/EPP/1'"));
            // A path that does not exist gives an Exception whose message contains "Nie znaleziono
            // pliku".
            var ex = Assert.Throws<Exception>(() => core.Dokumenty.DodajEpp(epp + ".brak", ETypDokumentu_HandloMag.FS));
            Assert.Contains("Nie znaleziono pliku", ex.Message);
        }
    }
}
