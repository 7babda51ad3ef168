-- Schemat bazy firmy stand-inu programu ERP (SQLite): tabele, które czyta kod, i tabele, do których
-- zapisują obiekty programu (towary, kontrahenci, dokumenty z pozycjami), oraz słowniki nowej firmy.
-- Tekst porównywany bez względu na wielkość liter (COLLATE NOCASE; stand-in zastępuje ją wersją także dla
-- polskich liter), jak w SQL Server; daty w kolacji DATA (rejestruje ją stand-in), która porównuje datę z
-- tekstem daty w dowolnym zwykłym zapisie.

CREATE TABLE pd__Podmiot (pd_Id INTEGER PRIMARY KEY, pd_Nazwa VARCHAR(255), pd_NIP VARCHAR(20));
CREATE TABLE kh_Parametr (khp_SymbolAuto BIT NOT NULL);
CREATE TABLE tw_Parametr (twp_SymbolAuto BIT NOT NULL);
CREATE TABLE ins_ident (ido_nazwa VARCHAR(50) COLLATE NOCASE, ido_wartosc INT);

CREATE TABLE sl_Magazyn (mag_Id INTEGER PRIMARY KEY, mag_Symbol VARCHAR(3) COLLATE NOCASE, mag_Nazwa VARCHAR(50) COLLATE NOCASE);
CREATE TABLE sl_Waluta (wl_Id INTEGER PRIMARY KEY, wl_Symbol VARCHAR(3) COLLATE NOCASE, wl_Nazwa VARCHAR(50), wl_Aktywna BIT NOT NULL DEFAULT 1);
CREATE TABLE sl_StawkaVAT (vat_Id INTEGER PRIMARY KEY, vat_Nazwa VARCHAR(50) COLLATE NOCASE, vat_Stawka DECIMAL(10,4), vat_Symbol VARCHAR(5) COLLATE NOCASE, vat_IdPanstwo INT NULL, vat_CzyWidoczna BIT NOT NULL DEFAULT 1);
CREATE TABLE sl_Panstwo (pa_Id INTEGER PRIMARY KEY, pa_Nazwa VARCHAR(50) COLLATE NOCASE, pa_KodPanstwaUE VARCHAR(2) COLLATE NOCASE, pa_CzlonekUE BIT NOT NULL DEFAULT 0, pa_KodPanstwaISO VARCHAR(2) COLLATE NOCASE);
CREATE TABLE sl_Wojewodztwo (woj_Id INTEGER PRIMARY KEY, woj_Nazwa VARCHAR(50) COLLATE NOCASE);
CREATE TABLE sl_FormaPlatnosci (fp_Id INTEGER PRIMARY KEY, fp_Nazwa VARCHAR(50) COLLATE NOCASE, fp_Termin INT NOT NULL DEFAULT 0, fp_Typ INT NOT NULL DEFAULT 0);
CREATE TABLE sl_Kategoria (kat_Id INTEGER PRIMARY KEY, kat_Nazwa VARCHAR(50) COLLATE NOCASE);
CREATE TABLE sl_CechaTw (ctw_Id INTEGER PRIMARY KEY, ctw_Nazwa VARCHAR(50) COLLATE NOCASE);
CREATE TABLE sl_GrupaTw (grt_Id INTEGER PRIMARY KEY, grt_Nazwa VARCHAR(50) COLLATE NOCASE);
-- rb_TypObiektu: 0 rachunek firmy, 1 rachunek kontrahenta rb_IdObiektu
CREATE TABLE rb__RachBankowy (rb_Id INTEGER PRIMARY KEY, rb_Nazwa VARCHAR(50), rb_Numer VARCHAR(50) COLLATE NOCASE, rb_IdWaluty INT NULL, rb_Podstawowy BIT NOT NULL DEFAULT 0, rb_TypObiektu INT NOT NULL DEFAULT 0, rb_IdObiektu INT NULL);

-- tw_Rodzaj: 1 towar, 2 usługa, 4 opakowanie, 8 komplet
CREATE TABLE tw__Towar (tw_Id INTEGER PRIMARY KEY, tw_Rodzaj INT NOT NULL DEFAULT 1, tw_Symbol VARCHAR(20) COLLATE NOCASE, tw_Nazwa VARCHAR(50) COLLATE NOCASE,
  tw_Opis VARCHAR(255) COLLATE NOCASE, tw_Uwagi VARCHAR(255) COLLATE NOCASE, tw_WWW VARCHAR(255), tw_Charakter TEXT, tw_PKWiU VARCHAR(20), tw_DostSymbol VARCHAR(20) COLLATE NOCASE,
  tw_KodKreskowy VARCHAR(20) COLLATE NOCASE, tw_JednMiary VARCHAR(10) COLLATE NOCASE, tw_IdVatSp INT NULL, tw_CenaKartotekowa DECIMAL(18,4) NOT NULL DEFAULT 0, tw_KodCN VARCHAR(20),
  tw_JpkVat INT NOT NULL DEFAULT 0, tw_Zablokowany BIT NOT NULL DEFAULT 0,
  tw_Pole1 VARCHAR(50) COLLATE NOCASE, tw_Pole2 VARCHAR(50) COLLATE NOCASE, tw_Pole3 VARCHAR(50) COLLATE NOCASE, tw_Pole4 VARCHAR(50) COLLATE NOCASE,
  tw_Pole5 VARCHAR(50) COLLATE NOCASE, tw_Pole6 VARCHAR(50) COLLATE NOCASE, tw_Pole7 VARCHAR(50) COLLATE NOCASE, tw_Pole8 VARCHAR(50) COLLATE NOCASE);
CREATE TABLE tw_JednMiary (jm_Id INTEGER PRIMARY KEY, jm_IdTowar INT NOT NULL, jm_IdJednMiary VARCHAR(10) COLLATE NOCASE, jm_Przelicznik DECIMAL(18,4) NOT NULL DEFAULT 1);
CREATE TABLE tw_Cena (tc_Id INTEGER PRIMARY KEY, tc_IdTowar INT NOT NULL, tc_Poziom INT NOT NULL, tc_CenaNetto DECIMAL(18,4) NOT NULL DEFAULT 0, tc_CenaBrutto DECIMAL(18,4) NOT NULL DEFAULT 0);

CREATE TABLE kh__Kontrahent (kh_Id INTEGER PRIMARY KEY, kh_Symbol VARCHAR(20) COLLATE NOCASE, kh_Osoba BIT NOT NULL DEFAULT 0, kh_Imie VARCHAR(20), kh_Nazwisko VARCHAR(51),
  kh_EMail VARCHAR(255) COLLATE NOCASE, kh_PodatnikVatUE BIT NOT NULL DEFAULT 0, kh_IdFormaPlatKredyt INT NULL, kh_AdresDostawy BIT NOT NULL DEFAULT 0);
-- adr_TypAdresu: 1 adres główny kontrahenta, 11 jego adres dostawy
CREATE TABLE adr__Ewid (adr_Id INTEGER PRIMARY KEY, adr_IdObiektu INT NOT NULL, adr_TypAdresu INT NOT NULL, adr_Nazwa VARCHAR(50) COLLATE NOCASE, adr_NazwaPelna VARCHAR(255) COLLATE NOCASE,
  adr_NIP VARCHAR(20) COLLATE NOCASE, adr_Ulica VARCHAR(60), adr_NrDomu VARCHAR(10), adr_NrLokalu VARCHAR(10), adr_Kod VARCHAR(8), adr_Miejscowosc VARCHAR(40),
  adr_IdPanstwo INT NULL, adr_IdWojewodztwo INT NULL);
CREATE TABLE tel__Ewid (tel_Id INTEGER PRIMARY KEY, tel_IdObiektu INT NOT NULL, tel_Numer VARCHAR(35), tel_Podstawowy BIT NOT NULL DEFAULT 0);
CREATE TABLE adr_Historia (adrh_Id INTEGER PRIMARY KEY, adrh_Nazwa VARCHAR(50) COLLATE NOCASE, adrh_Ulica VARCHAR(60) COLLATE NOCASE, adrh_NrDomu VARCHAR(10), adrh_NrLokalu VARCHAR(10),
  adrh_Kod VARCHAR(8) COLLATE NOCASE, adrh_Miejscowosc VARCHAR(40) COLLATE NOCASE, adrh_IdPanstwo INT NULL, adrh_Telefon VARCHAR(35));
CREATE TABLE kh_AdresyDostawy (adk_Id INTEGER PRIMARY KEY, adk_IdKhnt INT NOT NULL, adk_IdAdresuHist INT NOT NULL, adk_Domyslny BIT NOT NULL DEFAULT 0);

-- dok_Typ: 1 FZ/RR, 2 FS, 5 KFZ, 6 KFS, 9 MM, 10 PZ/PZv, 11 WZ/WZv, 12 PW, 13 RW, 15 ZD, 16 ZK, 21 PA/PAi; dok_Podtyp 1 = RR, PZv, WZv, PAi
CREATE TABLE dok__Dokument (dok_Id INTEGER PRIMARY KEY, dok_Typ INT NOT NULL, dok_Podtyp INT NOT NULL DEFAULT 0, dok_Nr INT, dok_NrPelny VARCHAR(30) COLLATE NOCASE,
  dok_NrPelnyOryg VARCHAR(30) COLLATE NOCASE, dok_MagId INT, dok_MagDocId INT NULL, dok_PlatnikId INT NULL, dok_OdbiorcaId INT NULL, dok_AdresDostawyId INT NULL, dok_KatId INT NULL,
  dok_DataWyst DATETIME COLLATE DATA, dok_DataOtrzym DATETIME COLLATE DATA, dok_DataZakDostawy DATETIME COLLATE DATA, dok_TerminRealizacji DATETIME COLLATE DATA,
  dok_Uwagi VARCHAR(500) COLLATE NOCASE, dok_CenyBrutto BIT NOT NULL DEFAULT 0, dok_CenyPoziom INT, dok_Rabat DECIMAL(18,4) NOT NULL DEFAULT 0,
  dok_Waluta VARCHAR(3), dok_WalutaKurs DECIMAL(18,4) NOT NULL DEFAULT 1, dok_Status INT NOT NULL DEFAULT 0, dok_TransakcjaVat INT NOT NULL DEFAULT 0,
  dok_WartNetto DECIMAL(18,4) NOT NULL DEFAULT 0, dok_WartBrutto DECIMAL(18,4) NOT NULL DEFAULT 0, dok_KwDoZaplaty DECIMAL(18,4) NOT NULL DEFAULT 0,
  dok_KwGotowka DECIMAL(18,4) NOT NULL DEFAULT 0, dok_KwKarta DECIMAL(18,4) NOT NULL DEFAULT 0, dok_KwKredyt DECIMAL(18,4) NOT NULL DEFAULT 0,
  dok_KwPrzelew DECIMAL(18,4) NOT NULL DEFAULT 0, dok_KwRaty DECIMAL(18,4) NOT NULL DEFAULT 0, dok_KartaId INT NULL, dok_KredytId INT NULL, dok_RatyId INT NULL,
  dok_PlatTermin DATETIME COLLATE DATA);
CREATE TABLE dok_Pozycja (ob_Id INTEGER PRIMARY KEY, ob_DokId INT NOT NULL, ob_Lp INT NOT NULL, ob_TowId INT NOT NULL, ob_Jm VARCHAR(10), ob_Ilosc DECIMAL(18,4) NOT NULL DEFAULT 0,
  ob_VatId INT NULL, ob_VatProcent DECIMAL(10,4) NOT NULL DEFAULT 0, ob_CenaNettoPrzed DECIMAL(18,4) NOT NULL DEFAULT 0, ob_CenaBruttoPrzed DECIMAL(18,4) NOT NULL DEFAULT 0,
  ob_Rabat DECIMAL(18,4) NOT NULL DEFAULT 0, ob_CenaNetto DECIMAL(18,4) NOT NULL DEFAULT 0, ob_CenaBrutto DECIMAL(18,4) NOT NULL DEFAULT 0,
  ob_WartNetto DECIMAL(18,4) NOT NULL DEFAULT 0, ob_WartBrutto DECIMAL(18,4) NOT NULL DEFAULT 0, ob_Opis VARCHAR(255), ob_KodDostawy VARCHAR(50));

-- Słowniki nowej firmy
INSERT INTO pd__Podmiot (pd_Nazwa, pd_NIP) VALUES ('Nowa firma', '123-456-32-18');
INSERT INTO kh_Parametr (khp_SymbolAuto) VALUES (1);
INSERT INTO tw_Parametr (twp_SymbolAuto) VALUES (1);
INSERT INTO ins_ident (ido_nazwa, ido_wartosc) VALUES ('sl_CechaTw', 1), ('sl_GrupaTw', 1);
INSERT INTO sl_Magazyn (mag_Id, mag_Symbol, mag_Nazwa) VALUES (1, 'MAG', 'Magazyn główny');
INSERT INTO sl_Waluta (wl_Id, wl_Symbol, wl_Nazwa, wl_Aktywna) VALUES (1, 'PLN', 'złoty polski', 1), (2, 'EUR', 'euro', 1), (3, 'USD', 'dolar amerykański', 0);
INSERT INTO sl_StawkaVAT (vat_Id, vat_Nazwa, vat_Stawka, vat_Symbol, vat_IdPanstwo, vat_CzyWidoczna) VALUES
  (1, '23%', 23, '23', NULL, 1), (2, '8%', 8, '8', NULL, 1), (3, '5%', 5, '5', NULL, 1), (4, '0%', 0, '0', NULL, 1),
  (5, 'zwolniona', 0, 'zw', NULL, 1), (6, 'nie podlega', 0, 'np', NULL, 1);
INSERT INTO sl_Panstwo (pa_Id, pa_Nazwa, pa_KodPanstwaUE, pa_CzlonekUE, pa_KodPanstwaISO) VALUES
  (1, 'Polska', 'PL', 1, 'PL'), (2, 'Niemcy', 'DE', 1, 'DE'), (3, 'Czechy', 'CZ', 1, 'CZ'), (4, 'Stany Zjednoczone', '', 0, 'US');
INSERT INTO sl_FormaPlatnosci (fp_Id, fp_Nazwa, fp_Termin, fp_Typ) VALUES
  (1, 'Przelew 7 dni', 7, 0), (2, 'Przelew 14 dni', 14, 0), (3, 'Karta płatnicza', 0, 1), (4, 'Raty', 0, 3);
