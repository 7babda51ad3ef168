/*
 * Drives the FormSchematImportu wizard the way a user would: it ticks radio buttons, fills fields,
 * and clicks Dalej buttons page by page. A WinForms timer answers every dialog that opens over the
 * form. Each test then reads the saved schema back with XmlSerializer and compares its fields with
 * what was chosen. Every instance gets a new temp folder for source files and a connected global
 * ERPHelper. FTP tests start a python3 pyftpdlib server as a child process on a free loopback
 * port. Dispose closes the form, ends the ERP connection, and deletes the temp folder and every
 * schema file a test tried to save.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml.Serialization;
using NormeTor;
using OfficeOpenXml;
using Xunit;
using zenrilor.PreEncjeERP;
using zensatia;

namespace Tests
{
    public class FormSchematImportuTests : IDisposable
    {
        /// <summary>
        /// The folder name is unique per test instance, so files written by one test never appear
        /// in another's wizard.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "pliki" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Every name passed to Zapisz is recorded, including refused ones. Dispose then tries to
        /// delete each XML, and File.Delete does not throw when the file is absent.
        /// </summary>
        private readonly List<string> zapisane = new List<string>();
        /// <summary>
        /// Replaced by Nowy, PolaczFtp or a reopen. Only the last form is disposed in Dispose, so
        /// tests dispose an earlier form themselves before replacing it.
        /// </summary>
        private FormSchematImportu okno;

        public FormSchematImportuTests()
        {
            Directory.CreateDirectory(folder);
            // Okno pliku Mono startuje na Pulpicie i bez tego folderu pokazuje komunikat o jego braku.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
            // The form reads warehouses, currencies, categories and ERP lists through this global,
            // so it must be set before any form is created.
            UstawieniaGlobalne.ERPHelper = Wspolne.Polacz();
        }

        public void Dispose()
        {
            okno?.Dispose();
            UstawieniaGlobalne.ERPHelper.Zakoncz();
            foreach (string nazwa in zapisane)
                File.Delete(UstawieniaGlobalne.FolderSchematow + nazwa + ".xml");
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Find searches all nested controls. [0] throws if no control has that name, which fails
        /// the test at the lookup.
        /// </summary>
        private T Kontrolka<T>(string nazwa) where T : Control => (T)okno.Controls.Find(nazwa, true)[0];

        /// <summary>
        /// Flattens the control tree depth-first: each child is followed by all its descendants.
        /// </summary>
        private static IEnumerable<Control> Wszystkie(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Wszystkie(x)));

        /// <summary>
        /// Klika przycisk kreatora i odpowiada na każde okno otwarte nad nim jak użytkownik: w oknie
        /// pliku wpisuje ścieżkę wybor, na liście ERP zaznacza wiersz wybor, folder (ustawiony jako
        /// ostatni) i te dwa zatwierdza, komunikat zamyka. Zwraca tytuły tych okien.
        /// </summary>
        private List<string> Kliknij(string przycisk, string wybor = null)
        {
            var tytuly = new List<string>();
            // The WinForms timer ticks on the UI thread's message loop, which keeps running while
            // a modal dialog opened by PerformClick is shown. That is why the handler can answer
            // dialogs that would otherwise block the click.
            using (var zegar = new Timer { Interval = 100 })
            {
                zegar.Tick += (s, e) =>
                {
                    // Every form other than the wizard is treated as a dialog. Its title is
                    // recorded before it is answered.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != okno).ToList())
                    {
                        tytuly.Add(f.Text);
                        // A file name box is a plain ComboBox (exact type, not a subclass) with
                        // DropDown style. Its presence marks a file dialog.
                        var plik = Wszystkie(f).OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                        // A list row is searched only when there is no file box, and it must have
                        // wybor as its text. This is how ERP selection lists are answered.
                        var wiersz = Wszystkie(f).OfType<ListView>().SelectMany(l => l.Items.Cast<ListViewItem>()).FirstOrDefault(i => plik == null && i.Text == wybor);
                        var ok = Wszystkie(f).OfType<Button>().FirstOrDefault(b => b.Text == "OK" || b.Text == "Open");
                        if (plik != null)
                            plik.Text = wybor;
                        if (wiersz != null)
                            wiersz.Selected = true;
                        // The dialog is confirmed when a path was typed, a row was selected, or it
                        // is the folder browser. Any other window, such as a message box, is just
                        // closed.
                        if (plik != null || wiersz != null || f.Text == "Browse For Folder")
                            ok.PerformClick();
                        else
                            f.Close();
                    }
                };
                zegar.Start();
                // PerformClick returns only after the modal windows it opened are gone. The timer
                // is then disposed by the using block.
                Kontrolka<Button>(przycisk).PerformClick();
            }
            return tytuly;
        }

        /// <summary>
        /// Nowy schemat: typ plików ze strony 0 i źródło na dysku (folder okna wyboru startuje w
        /// ostatnio wybranym, tu w zrodlo; typ "wiele dokumentów" wybiera plik).
        /// </summary>
        private void Nowy(string radio, string zrodlo)
        {
            okno = new FormSchematImportu();
            okno.Show();
            Kontrolka<RadioButton>(radio).Checked = true;
            Kliknij("buttonDalej1");
            // Settings is looked up in the form's own assembly by reflection. Setting
            // lastRootFolder to zrodlo makes the chooser start there.
            var ustawienia = typeof(FormSchematImportu).Assembly.GetType("zensatia.Properties.Settings");
            ustawienia.GetProperty("lastRootFolder").SetValue(ustawienia.GetProperty("Default").GetValue(null), zrodlo);
            // The chooser is answered with zrodlo: a folder for the XML and one-file-one-document
            // types, a file path for the many-documents type.
            Kliknij("buttonWybierzPliki", zrodlo);
        }

        private List<string> Zapisz(string nazwa)
        {
            Kontrolka<TextBox>("textBoxNazwaSchematu").Text = nazwa;
            zapisane.Add(nazwa);
            // buttonDalej5 saves. The returned titles show the outcome, e.g. "Zapisano schemat" on
            // success.
            return Kliknij("buttonDalej5");
        }

        private static SchematImportu Wczytaj(string nazwa)
        {
            // Reads the saved XML from FolderSchematow plus name plus ".xml", the same path
            // Dispose deletes.
            using (var plik = File.OpenRead(UstawieniaGlobalne.FolderSchematow + nazwa + ".xml"))
                return (SchematImportu)new XmlSerializer(typeof(SchematImportu)).Deserialize(plik);
        }

        /// <summary>
        /// Column 0 of the mapping grid lists the column names detected in the source file.
        /// </summary>
        private string[] Kolumny() => Kontrolka<DataGridView>("dataGridView1").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()).ToArray();

        /// <summary>
        /// "test" plus 8 hex characters of a new GUID, so schema names do not collide in the shared
        /// schema folder.
        /// </summary>
        private static string Nazwa() => "test" + Guid.NewGuid().ToString("N").Substring(0, 8);

        [Fact]
        public void KazdyTypPlikuZDyskuZapisanyDoFolderuSchematow()
        {
            File.WriteAllText(Path.Combine(folder, "dok.xml"), "<PreDokument/>");
            File.WriteAllText(Path.Combine(folder, "dok.csv"), "Symbol;Ilość;Klient-Symbol\nTW1;2;KH1\n");
            // Each tuple gives the radio to tick, the expected ETypPliku and the source. Only the
            // many-documents type is given a file; the others a folder.
            var typy = new[] { ("radioButtonXML", ETypPliku.XML, folder), ("radioButton1Plik1Dok", ETypPliku.JedenPlik_JedenDokument, folder), ("radioButton1PlikWieleDok", ETypPliku.JedenPlik_WieleDokumentow, Path.Combine(folder, "dok.csv")) };
            foreach (var (radio, typ, zrodlo) in typy)
            {
                Nowy(radio, zrodlo);
                Assert.Equal(zrodlo, Kontrolka<TextBox>("textBoxSciezka").Text);
                Kliknij("buttonDalej2");
                // XML sources have no column mapping page: after Dalej2 they are already on page
                // 3, which the other types reach after Dalej3.
                if (typ != ETypPliku.XML)
                {
                    Assert.Equal(new[] { "Symbol", "Ilość", "Klient-Symbol" }, Kolumny());
                    Kliknij("buttonDalej3");
                }
                Assert.Equal(3, Kontrolka<TabControl>("tabControl1").SelectedIndex);
                Kliknij("buttonDalej4");
                string nazwa = Nazwa();
                Assert.Equal(new[] { "Zapisano schemat" }, Zapisz(nazwa));
                // A successful save sets DialogResult to OK.
                Assert.Equal(DialogResult.OK, okno.DialogResult);
                SchematImportu s = Wczytaj(nazwa);
                Assert.Equal((typ, ETypZrodla.DyskLokalny, zrodlo, nazwa), (s.TypPliku, s.TypZrodla, s.Sciezka, s.Nazwa));
            }
        }

        /// <summary>
        /// Serwer FTP z pliku zam.csv w folderze in; z ssl wymaga TLS na obu kanałach (certyfikat
        /// własny, tworzony przy starcie). Użytkownik jan, hasło haslo.
        /// </summary>
        private Process SerwerFtp(bool ssl, out int port)
        {
            Directory.CreateDirectory(Path.Combine(folder, "in"));
            File.WriteAllText(Path.Combine(folder, "in", "zam.csv"), "Symbol;Ilość;Klient-Symbol\nTW1;2;KH1\n");
            // Binding to port 0 lets the system pick a free port. The listener is stopped right
            // away so the FTP server can bind that port.
            var wolny = new TcpListener(IPAddress.Loopback, 0);
            wolny.Start();
            port = ((IPEndPoint)wolny.LocalEndpoint).Port;
            wolny.Stop();
            // Plain FTP runs pyftpdlib as a module with folder as root, so the file is at
            // /in/zam.csv for user jan.
            string argumenty = $"-m pyftpdlib -i 127.0.0.1 -p {port} -d {folder} -u jan -P haslo";
            if (ssl)
            {
                // The TLS server is a script written beside folder, not inside it, together with
                // its .pem. The finally block of the SSL test deletes both.
                File.WriteAllText(folder + ".py", SerwerFtps);
                argumenty = $"{folder}.py {port} {folder} {folder}.pem";
            }
            var start = new ProcessStartInfo("/usr/bin/python3", argumenty) { UseShellExecute = false, RedirectStandardError = true };
            Process serwer = Process.Start(start);
            // Standard error is redirected and read asynchronously so the pipe keeps being drained
            // while the server runs.
            serwer.BeginErrorReadLine();
            // Waits up to 100 × 100 ms, about 10 s, for the port to accept a TCP connection. It
            // returns the process even if the server never starts listening.
            for (int i = 0; i < 100 && !Polacz(port); i++)
                System.Threading.Thread.Sleep(100);
            return serwer;
        }

        private const string SerwerFtps = @"import sys
from OpenSSL import crypto
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import TLS_FTPHandler
from pyftpdlib.servers import FTPServer
port, folder, cert = int(sys.argv[1]), sys.argv[2], sys.argv[3]
k = crypto.PKey(); k.generate_key(crypto.TYPE_RSA, 2048)
c = crypto.X509(); c.get_subject().CN = '127.0.0.1'; c.set_serial_number(1); c.gmtime_adj_notBefore(0); c.gmtime_adj_notAfter(3600)
c.set_issuer(c.get_subject()); c.set_pubkey(k); c.sign(k, 'sha256')
open(cert, 'wb').write(crypto.dump_privatekey(crypto.FILETYPE_PEM, k) + crypto.dump_certificate(crypto.FILETYPE_PEM, c))
a = DummyAuthorizer(); a.add_user('jan', 'haslo', folder, perm='elradfmw')
h = TLS_FTPHandler; h.certfile = cert; h.authorizer = a; h.tls_control_required = h.tls_data_required = True
FTPServer(('127.0.0.1', port), h).serve_forever()";

        private void PolaczFtp(int port, bool ssl)
        {
            okno = new FormSchematImportu();
            okno.Show();
            Kontrolka<RadioButton>("radioButton1Plik1Dok").Checked = true;
            Kliknij("buttonDalej1");
            Kontrolka<CheckBox>("checkBoxFTP").Checked = true;
            Kontrolka<TextBox>("textBoxFTP_Serwer").Text = "127.0.0.1:" + port;
            Kontrolka<TextBox>("textBoxFTP_Katalog").Text = "/in";
            Kontrolka<TextBox>("textBoxFTP_User").Text = "jan";
            Kontrolka<TextBox>("textBoxFTP_Password").Text = "haslo";
            Kontrolka<CheckBox>("checkBoxFTP_SSL").Checked = ssl;
            // A successful connection shows only the "Połączono" message.
            Assert.Equal(new[] { "Połączono" }, Kliknij("buttonFTP_Polacz"));
        }

        [Fact]
        public void ZrodloFtpLaczyListujeIPobieraPlik()
        {
            using (Process serwer = SerwerFtp(false, out int port))
            {
                try
                {
                    PolaczFtp(port, false);
                    Kliknij("buttonDalej2");
                    Assert.Equal(new[] { "Symbol", "Ilość", "Klient-Symbol" }, Kolumny());
                    Kliknij("buttonDalej3");
                    Kliknij("buttonDalej4");
                    string nazwa = Nazwa();
                    Assert.Equal(new[] { "Zapisano schemat" }, Zapisz(nazwa));

                    SchematImportu s = Wczytaj(nazwa);
                    Assert.Equal(ETypZrodla.FTP, s.TypZrodla);
                    Assert.Equal(("ftp://127.0.0.1:" + port, "/in", "jan"), (s.DanePolaczeniaFTP.FTP_Serwer, s.DanePolaczeniaFTP.FTP_Katalog, s.DanePolaczeniaFTP.FTP_Uzytkownik));
                    // s.Sciezka points to a local copy of the downloaded file, whose content must
                    // equal the file on the server.
                    Assert.Equal(File.ReadAllText(Path.Combine(folder, "in", "zam.csv")), File.ReadAllText(s.Sciezka));

                    // otwarty ponownie łączy się sam po przejściu na stronę źródła
                    okno.Dispose();
                    okno = new FormSchematImportu(s);
                    okno.Show();
                    Assert.True(Kontrolka<CheckBox>("checkBoxFTP").Checked);
                    // A form opened from a schema with FTP set connects again by itself when
                    // moving to the source page, which shows the same message and status label.
                    Assert.Equal(new[] { "Połączono" }, Kliknij("buttonDalej1"));
                    Assert.Equal("Połączono", Kontrolka<Label>("labelStatusPolaczeniaFTP").Text);
                }
                finally
                {
                    // Kill runs in finally, so a failed assertion does not leave the server
                    // process running.
                    serwer.Kill();
                }
            }
        }

        [Fact]
        public void ZrodloFtpZSslPobieraPrzygotowujeIUsuwaPlikiPrzezTls()
        {
            // certyfikat serwera testu jest własny
            ServicePointManager.ServerCertificateValidationCallback = (nadawca, certyfikat, lancuch, bledy) => true;
            using (Process serwer = SerwerFtp(true, out int port))
            {
                try
                {
                    PolaczFtp(port, true);
                    Kliknij("buttonDalej2");
                    Assert.Equal(new[] { "Symbol", "Ilość", "Klient-Symbol" }, Kolumny());

                    var ftp = new PolaczenieFTP("127.0.0.1:" + port, "/in", "jan", "haslo", true);
                    // Downloads the files from /in and returns their local paths. There is one
                    // file here, zam.csv.
                    List<string> pliki = ftp.PrzygotujPlikiDlaImportu();
                    Assert.Equal(File.ReadAllText(Path.Combine(folder, "in", "zam.csv")), File.ReadAllText(pliki.Single()));
                    // UsunPlik takes the local path and deletes the matching file on the server,
                    // as the check of folder/in shows.
                    Assert.True(ftp.UsunPlik(pliki.Single()));
                    Assert.False(File.Exists(Path.Combine(folder, "in", "zam.csv")));
                    ftp.WyczyscTemp();
                }
                finally
                {
                    serwer.Kill();
                    ServicePointManager.ServerCertificateValidationCallback = null;
                    File.Delete(folder + ".py");
                    File.Delete(folder + ".pem");
                }
            }
        }

        private static bool Polacz(int port)
        {
            try
            {
                // The connection succeeds only once the server listens. A SocketException means it
                // is not ready yet.
                using (new TcpClient("127.0.0.1", port))
                    return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        [Fact]
        public void CsvKazdySeparatorINaglowekKolumnyPrzypisaneDoPol()
        {
            string plik = Path.Combine(folder, "dok.csv");
            // The quoted first field 'TW;1' contains the separator, so the file has four columns
            // only if apostrophes are treated as text quotes.
            File.WriteAllText(plik, "Symbol;Nazwa;Ilość;Kontrahent\n'TW;1';Towar;2;KH1\n");
            Nowy("radioButton1Plik1Dok", folder);
            Kliknij("buttonDalej2");
            Assert.Equal(new[] { "Symbol", "Nazwa", "Ilość", "Kontrahent" }, Kolumny());

            // Each radio is paired with its separator. The last pair uses the manual box with '|',
            // and that is what ends up saved.
            var separatory = new[] { ("radioButtonPrzecinek", ','), ("radioButtonTabulator", '\t'), ("radioButtonSpacja", ' '), ("radioButtonSrednik", ';'), ("radioButtonRecznyKolumn", '|') };
            foreach (var (radio, znak) in separatory)
            {
                // The file is rewritten with this separator, with the separator again inside the
                // quoted field. For ',' the row is 'TW,1',Towar,2,KH1.
                File.WriteAllText(plik, string.Join(znak.ToString(), "Symbol", "Nazwa", "Ilość", "Kontrahent") + "\n" + string.Join(znak.ToString(), "'TW" + znak + "1'", "Towar", "2", "KH1") + "\n");
                Kontrolka<RadioButton>(radio).Checked = true;
                Kontrolka<TextBox>("textBoxCsvSepRecznyKolumn").Text = znak.ToString();
                Kontrolka<CheckBox>("checkBoxCsvPierwszyJakoNaglowek").Checked = false;
                Kliknij("buttonWczytajCSV");
                // With the header option off, the first row is data and the columns get default
                // names Column1 to Column4.
                Assert.Equal(new[] { "Column1", "Column2", "Column3", "Column4" }, Kolumny());
                Kontrolka<CheckBox>("checkBoxCsvPierwszyJakoNaglowek").Checked = true;
                Kliknij("buttonWczytajCSV");
                Assert.Equal(new[] { "Symbol", "Nazwa", "Ilość", "Kontrahent" }, Kolumny());
            }

            var pola = Kontrolka<DataGridView>("dataGridView1").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1]).ToList();
            // Mapping follows the header names. "Kontrahent" matches no field and is set to Pomin,
            // so it is switched to Klient_Symbol by hand.
            Assert.Equal(new object[] { EPoleSchematu.Towar_Symbol, EPoleSchematu.Towar_Nazwa, EPoleSchematu.Pozycja_Ilosc, EPoleSchematu.Pomin }, pola.Select(c => c.Value));
            pola[3].Value = EPoleSchematu.Klient_Symbol;
            Kliknij("buttonDalej3");
            Kliknij("buttonDalej4");
            string nazwa = Nazwa();
            Assert.Equal(new[] { "Zapisano schemat" }, Zapisz(nazwa));

            SchematImportu s = Wczytaj(nazwa);
            Assert.Equal(new[] { (0, EPoleSchematu.Towar_Symbol), (1, EPoleSchematu.Towar_Nazwa), (2, EPoleSchematu.Pozycja_Ilosc), (3, EPoleSchematu.Klient_Symbol) }, s.ListaZmapowanychPolSchematu.Select(p => (p.NrKolumny, p.WybranePole.Pole)));
            // The saved values are from the last loop pass: separator '|', apostrophe as text
            // quote, first row as header.
            Assert.Equal(('|', '\'', true), (s.CsvUstawienia.SeparatorKolumn, s.CsvUstawienia.SeparatorTekstu, s.CsvUstawienia.PierwszyWierszNaglowkiem));
        }

        [Fact]
        public void XlsxDwaArkuszeWybranyDrugi()
        {
            // Three sheets: Naglowki with one column, Pozycje with three headers, Pusty with
            // nothing.
            using (var excel = new ExcelPackage(new FileInfo(Path.Combine(folder, "dok.xlsx"))))
            {
                var naglowki = excel.Workbook.Worksheets.Add("Naglowki");
                naglowki.Cells[1, 1].Value = "Numer";
                naglowki.Cells[2, 1].Value = "FS 1";
                var pozycje = excel.Workbook.Worksheets.Add("Pozycje");
                pozycje.Cells[1, 1].Value = "Symbol";
                pozycje.Cells[1, 2].Value = "Ilość";
                pozycje.Cells[1, 3].Value = "Klient-Symbol";
                pozycje.Cells[2, 1].Value = "TW1";
                excel.Workbook.Worksheets.Add("Pusty");
                excel.Save();
            }
            Nowy("radioButton1Plik1Dok", folder);
            Kliknij("buttonDalej2");
            var arkusze = Kontrolka<ComboBox>("comboBoxArkuszExcela");
            Assert.Equal(new[] { "Naglowki", "Pozycje", "Pusty" }, arkusze.Items.Cast<string>());
            // Sheets are numbered from 1: number 3 is Pusty, which gives a table with no columns.
            Assert.Empty(new CzytaczCsvExcel().WczytajExcel(Path.Combine(folder, "dok.xlsx"), 3).Columns);
            Assert.Equal(new[] { "Numer" }, Kolumny());

            // Selecting a sheet reloads the grid with no button click. Index 1 is saved as sheet
            // number 2.
            arkusze.SelectedIndex = 1;
            Assert.Equal(new[] { "Symbol", "Ilość", "Klient-Symbol" }, Kolumny());
            Kliknij("buttonDalej3");
            Kliknij("buttonDalej4");
            string nazwa = Nazwa();
            Assert.Equal(new[] { "Zapisano schemat" }, Zapisz(nazwa));
            SchematImportu s = Wczytaj(nazwa);
            Assert.Equal(2, s.NrArkuszaExcel);
            Assert.Equal(new[] { EPoleSchematu.Towar_Symbol, EPoleSchematu.Pozycja_Ilosc, EPoleSchematu.Klient_Symbol }, s.ListaZmapowanychPolSchematu.Select(p => p.WybranePole.Pole).ToArray());
        }

        [Fact]
        public void UstawieniaDokumentuZeSlownikowERP()
        {
            File.WriteAllText(Path.Combine(folder, "dok.csv"), "Symbol;Ilość;Klient-Symbol\nTW1;2;KH1\n");
            Nowy("radioButton1Plik1Dok", folder);
            Kliknij("buttonDalej2");
            Kliknij("buttonDalej3");

            NormeTorCore erp = UstawieniaGlobalne.ERPHelper;
            var magazyny = Kontrolka<ComboBox>("comboBoxMagazyn");
            var waluty = Kontrolka<ComboBox>("comboBoxWaluta");
            var kategorie = Kontrolka<ComboBox>("comboBoxKategoria");
            // The combos list the ERP dictionaries in the same order as the ERP calls return them.
            // The currency starts at PLN.
            Assert.Equal(erp.Magazyny().Select(m => m.Symbol), magazyny.Items.Cast<Magazyn>().Select(m => m.Symbol));
            Assert.Equal(erp.Waluty().Select(w => w.Symbol), waluty.Items.Cast<Waluta>().Select(w => w.Symbol));
            Assert.Equal(erp.KategorieDokumentow().Select(k => k.Nazwa), kategorie.Items.Cast<KategoriaDokumentu>().Select(k => k.Nazwa));
            Assert.Equal("PLN", waluty.Text);

            var typy = Kontrolka<ComboBox>("comboBoxTypDokumentu");
            typy.SelectedItem = TypyDokumentow_HandloMag.PW;
            // The type decides which options can be used: PW enables only deleting earlier PW, and
            // ZK only reserving stock. Skipping reservations stays disabled for both.
            Assert.Equal((true, false, false), (Kontrolka<CheckBox>("checkBoxUsuwajPoprzedniePW").Enabled, Kontrolka<CheckBox>("checkBoxRezerwujStanyZK").Enabled, Kontrolka<CheckBox>("checkBoxPomijajRezerwacje").Enabled));
            typy.SelectedItem = TypyDokumentow_HandloMag.ZK;
            Assert.Equal((false, true, false), (Kontrolka<CheckBox>("checkBoxUsuwajPoprzedniePW").Enabled, Kontrolka<CheckBox>("checkBoxRezerwujStanyZK").Enabled, Kontrolka<CheckBox>("checkBoxPomijajRezerwacje").Enabled));
            Kontrolka<CheckBox>("checkBoxRezerwujStanyZK").Checked = true;
            magazyny.SelectedIndex = magazyny.Items.Count - 1;
            kategorie.SelectedIndex = kategorie.Items.Count - 1;
            Kontrolka<ComboBox>("comboBoxSkutekMagazynowy").SelectedItem = SkutkiMagazynowe.Wycofaj;
            // The SP_WDT choice is saved as the WDT transaction kind.
            Kontrolka<ComboBox>("comboBoxRodzajTransakcjiVat").SelectedItem = RodzajTransakcjiVatPoleWyboru.SP_WDT;
            Kontrolka<RadioButton>("radioButtonLiczWgCenBrutto").Checked = true;
            Kliknij("buttonDalej4");
            string nazwa = Nazwa();
            Assert.Equal(new[] { "Zapisano schemat" }, Zapisz(nazwa));

            SchematImportu s = Wczytaj(nazwa);
            Assert.Equal((ETypDokumentu_HandloMag.ZK, true, ESkutekMagazynowy.Wycofaj, ERodzajTransakcjiVAT.WDT, ELiczCenyWg.Brutto), (s.TypDokumentu.Typ, s.RezerwujStanyZK, s.SkutekMagazynowy, s.RodzajTransakcjiVat.Value, s.LiczCenyWg));
            Assert.Equal((erp.Magazyny().Last().Symbol, erp.KategorieDokumentow().Last().Nazwa, "PLN"), (s.Magazyn.Symbol, s.Kategoria.Nazwa, s.Waluta));
        }

        [Fact]
        public void RozpoznawanieWgDowolnegoPolaBezKolumnyIWgBrakujacejKolumny()
        {
            // No column holds a symbol or barcode, only the name, quantity and client NIP.
            File.WriteAllText(Path.Combine(folder, "dok.csv"), "Nazwa;Ilość;Klient-NIP\nTowar;2;1234563218\n");
            Nowy("radioButton1Plik1Dok", folder);
            Kliknij("buttonDalej2");
            Kliknij("buttonDalej3");
            Kliknij("buttonDalej4");
            string nazwa = Nazwa();
            Kontrolka<ComboBox>("comboBoxRozpTowarow").SelectedItem = RozpoznawanieTowarow.KodKreskowy;
            // Recognition by barcode without such a column is refused with "Błędne pole", and
            // nothing is written.
            Assert.Equal(new[] { "Błędne pole" }, Zapisz(nazwa));
            Assert.False(File.Exists(UstawieniaGlobalne.FolderSchematow + nazwa + ".xml"));

            Kontrolka<ComboBox>("comboBoxRozpTowarow").SelectedItem = RozpoznawanieTowarow.Dowolne;
            Kontrolka<ComboBox>("comboBoxRozpKontrahentow").SelectedItem = RozpoznawanieKlientow.Dowolne;
            Assert.Equal(new[] { "Zapisano schemat" }, Zapisz(nazwa));
            SchematImportu s = Wczytaj(nazwa);
            Assert.Equal((ERozpoznajTowarWg.Dowolne, ERozpoznajKontrahentaWg.Dowolne), (s.RozpoznawanieTowarow, s.RozpoznawanieKontrahentow));
        }

        [Fact]
        public void StalyTowarIKontrahentWybraniZListERP()
        {
            // A product and a contractor are added first so the ERP selection lists have rows TW1
            // and KH1 to pick.
            var tw = UstawieniaGlobalne.ERPHelper.Towary.TwManager.DodajTowar();
            tw.Symbol = "TW1";
            tw.Nazwa = "Towar 1";
            tw.Zapisz();
            var kh = UstawieniaGlobalne.ERPHelper.Klienci.KhManager.DodajKontrahenta();
            kh.Symbol = "KH1";
            kh.Nazwa = "Kontrahent 1";
            kh.Zapisz();
            File.WriteAllText(Path.Combine(folder, "dok.csv"), "Ilość;Opis pozycji\n2;x\n");
            Nowy("radioButton1Plik1Dok", folder);
            Kliknij("buttonDalej2");

            // Each button opens an ERP list ("Towary", "Kontrahenci"). Kliknij selects the row by
            // symbol and confirms, and the symbol appears in the text box.
            Assert.Equal(new[] { "Towary" }, Kliknij("buttonWybierzTowar", "TW1"));
            Assert.Equal(new[] { "Kontrahenci" }, Kliknij("buttonWybierzKontrahenta", "KH1"));
            Assert.Equal(("TW1", "KH1"), (Kontrolka<TextBox>("textBoxSymbolTowaru").Text, Kontrolka<TextBox>("textBoxSymbolKontrahenta").Text));
            Kliknij("buttonDalej3");
            Kliknij("buttonDalej4");
            // With a fixed product and contractor, both recognition combos are disabled. The
            // NazwaTw set here is still saved as Symbol.
            Assert.False(Kontrolka<ComboBox>("comboBoxRozpTowarow").Enabled || Kontrolka<ComboBox>("comboBoxRozpKontrahentow").Enabled);
            Kontrolka<ComboBox>("comboBoxRozpTowarow").SelectedItem = RozpoznawanieTowarow.NazwaTw;
            string nazwa = Nazwa();
            Assert.Equal(new[] { "Zapisano schemat" }, Zapisz(nazwa));

            SchematImportu s = Wczytaj(nazwa);
            Assert.Equal(("TW1", "KH1", ERozpoznajTowarWg.Symbol, ERozpoznajKontrahentaWg.Symbol), (s.TowarWybrany_Symbol, s.KontrahentWybrany_Symbol, s.RozpoznawanieTowarow, s.RozpoznawanieKontrahentow));
        }

        [Fact]
        public void ZapisOdmawiaPustejIZajetejNazwy()
        {
            File.WriteAllText(Path.Combine(folder, "dok.xml"), "<PreDokument/>");
            Nowy("radioButtonXML", folder);
            Kliknij("buttonDalej2");
            Kliknij("buttonDalej4");
            string zajeta = Nazwa();
            // Adding the name to the global list marks it as taken.
            UstawieniaGlobalne.NazwySchematow.Add(zajeta);

            Assert.Equal(new[] { "Brak nazwy schematu" }, Zapisz(""));
            // The upper-case form of a taken name is also refused, so the comparison ignores case,
            // and no file is written.
            Assert.Equal(new[] { "Błąd" }, Zapisz(zajeta.ToUpper()));
            Assert.False(File.Exists(UstawieniaGlobalne.FolderSchematow + zajeta + ".xml"));
            Assert.NotEqual(DialogResult.OK, okno.DialogResult);

            string nazwa = Nazwa();
            Assert.Equal(new[] { "Zapisano schemat" }, Zapisz(nazwa));
            Assert.True(File.Exists(UstawieniaGlobalne.FolderSchematow + nazwa + ".xml"));
        }

        [Fact]
        public void ZapisanySchematOtwartyPonowniePokazujeUstawieniaIZapisujeSie()
        {
            // The file uses commas, so the comma radio is ticked and the file reloaded before
            // mapping.
            File.WriteAllText(Path.Combine(folder, "dok.csv"), "Symbol,Ilość,Klient-Symbol\nTW1,2,KH1\n");
            Nowy("radioButton1Plik1Dok", folder);
            Kliknij("buttonDalej2");
            Kontrolka<RadioButton>("radioButtonPrzecinek").Checked = true;
            Kliknij("buttonWczytajCSV");
            Kliknij("buttonDalej3");
            Kontrolka<ComboBox>("comboBoxTypDokumentu").SelectedItem = TypyDokumentow_HandloMag.ZK;
            Kontrolka<CheckBox>("checkBoxRezerwujStanyZK").Checked = true;
            Kontrolka<RadioButton>("radioButtonLiczWgCenBrutto").Checked = true;
            Kliknij("buttonDalej4");
            Kontrolka<CheckBox>("checkBoxKhNieDodawajAutomatycznie").Checked = true;
            string nazwa = Nazwa();
            Zapisz(nazwa);
            okno.Dispose();

            okno = new FormSchematImportu(Wczytaj(nazwa));
            okno.Show();
            Assert.True(Kontrolka<RadioButton>("radioButton1Plik1Dok").Checked);
            // The reopened form shows the stored path, name and separator. The separator appears
            // in the manual separator box.
            Assert.Equal((folder, nazwa, ","), (Kontrolka<TextBox>("textBoxSciezka").Text, Kontrolka<TextBox>("textBoxNazwaSchematu").Text, Kontrolka<TextBox>("textBoxCsvSepRecznyKolumn").Text));
            Assert.Equal(TypyDokumentow_HandloMag.ZK, Kontrolka<ComboBox>("comboBoxTypDokumentu").SelectedItem);
            Assert.True(Kontrolka<CheckBox>("checkBoxRezerwujStanyZK").Checked && Kontrolka<RadioButton>("radioButtonLiczWgCenBrutto").Checked && Kontrolka<CheckBox>("checkBoxKhNieDodawajAutomatycznie").Checked);
            Kliknij("buttonDalej1");
            Kliknij("buttonDalej2");
            Assert.Equal(new object[] { EPoleSchematu.Towar_Symbol, EPoleSchematu.Pozycja_Ilosc, EPoleSchematu.Klient_Symbol }, Kontrolka<DataGridView>("dataGridView1").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));
            Kliknij("buttonDalej3");
            Kontrolka<RadioButton>("radioButtonLiczWgCenNetto").Checked = true;
            Kliknij("buttonDalej4");
            // buttonDalej5 is clicked directly because the name box is already filled and the name
            // is already in zapisane. Saving under the same name succeeds, and the file now holds
            // net pricing.
            Assert.Equal(new[] { "Zapisano schemat" }, Kliknij("buttonDalej5"));

            SchematImportu s = Wczytaj(nazwa);
            Assert.Equal((ELiczCenyWg.Netto, ETypDokumentu_HandloMag.ZK, true, ','), (s.LiczCenyWg, s.TypDokumentu.Typ, s.RezerwujStanyZK, s.CsvUstawienia.SeparatorKolumn));
            Assert.Equal(3, s.ListaZmapowanychPolSchematu.Count);
        }
    }
}
