/*
 * A Windows Forms wizard that builds a new import schema or edits an existing one, kept in
 * tworzonySchemat, across five tab pages whose headers are hidden so the user moves only with the
 * Dalej/Wstecz buttons. Stage 1 picks the file type, stage 2 the source (local disk or FTP), stage
 * 3 the column mapping, stage 4 the document settings and stage 5 the final settings. The editing
 * constructor copies the schema into the controls that need no data source. The Load handler then
 * binds the ERP lists to the combo boxes and selects the stored values. Moving to index 2 runs
 * Etap3 unless SchematZrobiony is set, and moving to index 4 always runs Etap5; XML-type schemas
 * skip the mapping page in both directions.
 */
using zenrilor.PreEncjeERP;
using GenericParsing;
using OfficeOpenXml;
using NormeTor;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace zensatia
{
    public partial class FormSchematImportu : Form
    {
        /// <summary>
        /// The schema the wizard reads from and writes into; the editing constructor replaces this
        /// default instance with the caller's object, so changes made by the wizard land in that
        /// object.
        /// </summary>
        public SchematImportu tworzonySchemat = new SchematImportu();
        /// <summary>
        /// Stays true from construction until the very end of FormSchematImportu_Load, while
        /// control values are being set from code rather than by the user; it is cleared even when
        /// loading throws.
        /// </summary>
        private bool UI_WczytywanieSchematu = true;
        private System.ComponentModel.IContainer components;
        private Label label1;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private Label label2;
        private Button buttonDalej1;
        private Panel panel3;
        private Panel panel4;
        private RadioButton radioButtonXML;
        private Label label4;
        private Label label3;
        private RadioButton radioButton1Plik1Dok;
        private Label label6;
        private Label label5;
        private RadioButton radioButton1PlikWieleDok;
        private Label label8;
        private Label label7;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPageUstawieniaKoncowe;
        private Button buttonDalej5;
        private Label label12;
        private GroupBox groupBox2;
        private ComboBox comboBoxRozpKontrahentow;
        private Label label18;
        private ComboBox comboBoxRozpTowarow;
        private Label label19;
        private TabPage tabPageSchemat;
        private GroupBox groupBox3;
        private Button buttonWstecz3;
        private Button buttonDalej3;
        private Button buttonWstecz5;
        private TabPage tabPagePliki;
        private GroupBox groupBoxDysk;
        private Button buttonWybierzPliki;
        private TextBox textBoxSciezka;
        private Button buttonWstecz2;
        private Button buttonDalej2;
        private CheckBox checkBoxFTP;
        private CheckBox checkBoxDysk;
        private Label labelEtap2;
        private GroupBox groupBoxFTP;
        private TextBox textBoxFTP_Password;
        private Button buttonFTP_Polacz;
        private Label label25;
        private Label label26;
        private TextBox textBoxFTP_User;
        private Label label27;
        private TextBox textBoxFTP_Serwer;
        private Label labelStatusPolaczeniaFTP;
        private Label label28;
        private GroupBox groupBox5;
        private ComboBox comboBoxArkuszExcela;
        private Label label29;
        private GroupBox groupBox6;
        private TextBox textBoxNazwaSchematu;
        private Label label30;
        private CheckBox checkBoxZapiszMimoBleduPozycji;
        private CheckBox checkBoxUmieszczajTransportGdyZero;
        private CheckBox checkBoxAktualizujTowary;
        private Label label32;
        private TextBox textBoxFtpNazwaPliku;
        private LinkLabel linkLabelPreEncje;
        private LinkLabel linkLabelErpLinkerEdiXml;
        private Label label10;
        private Label label9;
        private GroupBox groupBox8;
        private Button buttonResetujWybranegoKontrahenta;
        private Button buttonWybierzKontrahenta;
        private TextBox textBoxSymbolKontrahenta;
        private Label label11;
        private GroupBox groupBoxUstawieniaCSV;
        private Button buttonWczytajCSV;
        private GroupBox groupBox4;
        private RadioButton radioButtonRecznyKolumn;
        private TextBox textBoxCsvSepRecznyKolumn;
        private RadioButton radioButtonSpacja;
        private RadioButton radioButtonSrednik;
        private RadioButton radioButtonPrzecinek;
        private RadioButton radioButtonTabulator;
        private CheckBox checkBoxCsvPierwszyJakoNaglowek;
        private ComboBox comboBoxCsvSeparatorTekstu;
        private Label label23;
        private TextBox textBoxCsvSepRecznyTekstu;
        private CheckBox checkBoxCsvSepRecznyTekstu;
        private ComboBox comboBoxCsvKodowanie;
        private Label label22;
        private DataGridView dataGridView1;
        private GroupBox groupBoxPozycja;
        private TextBox textBoxSymbolTowaru;
        private Label label21;
        private Label label20;
        private Button buttonWybierzTowar;
        private Button buttonResetujWybranyTowar;
        private Button buttonWyczyscPola;
        private GroupBox groupBoxUstawieniaKh;
        private CheckBox checkBoxKhNieDodawajAutomatycznie;
        private CheckBox checkBoxKhPobierajDaneGUS;
        private CheckBox checkBoxTwNieDodawajAutomatycznie;
        private CheckBox checkBoxKhAktualizuj;
        private TabPage tabPageUstawieniaDok;
        private Label label24;
        private GroupBox groupBox10;
        private GroupBox groupBox7;
        private RadioButton radioButtonLiczWgCenNetto;
        private RadioButton radioButtonLiczWgCenBrutto;
        private ComboBox comboBoxWaluta;
        private Label label33;
        private ComboBox comboBoxRodzajTransakcjiVat;
        private Label label36;
        private Button buttonWstecz4;
        private Button buttonDalej4;
        private Label label17;
        private GroupBox groupBox1;
        private CheckBox checkBoxPomijajRezerwacje;
        private CheckBox checkBoxRezerwujStanyZK;
        private CheckBox checkBoxUsuwajPoprzedniePW;
        private ComboBox comboBoxTypDokumentu;
        private Label label13;
        private ComboBox comboBoxSkutekMagazynowy;
        private Label label14;
        private ComboBox comboBoxKategoria;
        private Label label15;
        private ComboBox comboBoxMagazyn;
        private Label label16;
        private GroupBox groupBoxUstawKhTab5;
        private Button buttonResetujKontrahentaTab5;
        private Button buttonWybierzKontrahentaTab5;
        private TextBox textBoxSymbolKontrahentaTab5;
        private Label label31;
        private CheckBox checkBoxNadpisujTypDokumentu;
        private DataGridViewTextBoxColumn Kolumna;
        private DataGridViewComboBoxColumn Pole;
        private ToolTip toolTip1;
        private Label label34;
        private TextBox textBoxFTP_Katalog;
        private CheckBox checkBoxFTP_SSL;
        private Label label35;
        private CheckBox checkBoxPomijajNumerDok;
        /// <summary>
        /// Starts a blank schema: tworzonySchemat keeps its default instance and no file-type
        /// option is preselected, so the user must choose one on stage 1.
        /// </summary>
        public FormSchematImportu()
        {
            InitializeComponent();

            NowySchemat = true;
            SchematZrobiony = false;
            
        }

        /// <summary>
        /// Restores the parts of an existing schema that need no bound lists; combo-box selections
        /// wait for the Load handler, because their data sources are only attached there.
        /// </summary>
        public FormSchematImportu(SchematImportu schematIn)
        {
            InitializeComponent();

            tworzonySchemat = schematIn;

            SchematZrobiony = false;
            NowySchemat = false;

            // Setting Checked here raises radioButton_CheckedChanged, which clears the other two
            // options. A type with no matching option, such as Schemat, leaves all three
            // unchecked, and stage 1 then reports it as unimplemented.
            switch (tworzonySchemat.TypPliku)
            {
                case ETypPliku.XML:
                    radioButtonXML.Checked = true;
                    break;
                case ETypPliku.JedenPlik_JedenDokument:
                    radioButton1Plik1Dok.Checked = true;
                    break;
                case ETypPliku.JedenPlik_WieleDokumentow:
                    radioButton1PlikWieleDok.Checked = true;
                    break;
                default:
                    break;
            }

            // Non-null FTP data is what marks a schema as FTP-sourced. All connection fields, the
            // password included, are copied back into the text boxes. Otherwise the schema is
            // treated as disk-based and only the stored path is shown.
            if (tworzonySchemat.DanePolaczeniaFTP != null)
            {
                checkBoxFTP.Checked = true;
                textBoxFTP_Serwer.Text = tworzonySchemat.DanePolaczeniaFTP.FTP_Serwer;
                textBoxFTP_Katalog.Text = tworzonySchemat.DanePolaczeniaFTP.FTP_Katalog;
                textBoxFTP_User.Text = tworzonySchemat.DanePolaczeniaFTP.FTP_Uzytkownik;
                textBoxFTP_Password.Text = tworzonySchemat.DanePolaczeniaFTP.FTP_Haslo;
                textBoxFtpNazwaPliku.Text = tworzonySchemat.DanePolaczeniaFTP.FTP_Plik;
                checkBoxFTP_SSL.Checked = tworzonySchemat.DanePolaczeniaFTP.FTP_SSL;
            }
            else
            {
                checkBoxDysk.Checked = true;
                textBoxSciezka.Text = tworzonySchemat.Sciezka;
            }

            textBoxSymbolTowaru.Text = tworzonySchemat.TowarWybrany_Symbol;

            // The same fixed-contractor symbol appears on the mapping page and on the
            // final-settings page, so both text boxes start from the one schema value.
            textBoxSymbolKontrahenta.Text = tworzonySchemat.KontrahentWybrany_Symbol;
            textBoxSymbolKontrahentaTab5.Text = tworzonySchemat.KontrahentWybrany_Symbol;


            // CSV controls are filled only when the schema carries CSV settings; schemas without
            // them keep the designer defaults.
            if (tworzonySchemat.CsvUstawienia != null)
            {
                UstawCsvUI();
            }

            textBoxNazwaSchematu.Text = tworzonySchemat.Nazwa;

        }




        /// <summary>
        /// Runs after either constructor. It hides the tab strip, fills every combo box from the
        /// ERP and enum lists, and for an existing schema selects its saved values and ticks its
        /// option check boxes.
        /// </summary>
        private void FormSchematImportu_Load(object sender, EventArgs e)
        {
            try
            {

                // An item height of 1 with fixed sizing and flat buttons leaves the tab headers
                // invisible, so the pages can only be changed by setting SelectedIndex from the
                // buttons.
                tabControl1.Appearance = TabAppearance.FlatButtons;
                tabControl1.ItemSize = new Size(0, 1);
                tabControl1.SizeMode = TabSizeMode.Fixed;

                List<NormeTor.TypyDokumentow_HandloMag> typyDokumentow 
                    = NormeTor.TypyDokumentow_HandloMag.Wszystkie();

                List<Magazyn> magazyny = UstawieniaGlobalne.ERPHelper.Magazyny();
                List<KategoriaDokumentu> kategorieDok = UstawieniaGlobalne.ERPHelper.KategorieDokumentow();
                List<SkutkiMagazynowe> skutkiMag = SkutkiMagazynowe.PobierzListe();

                List<RozpoznawanieTowarow> rozpoznawanieTw = RozpoznawanieTowarow.PobierzListePelna();
                List<RozpoznawanieKlientow> rozpoznawanieKh = RozpoznawanieKlientow.PobierzListe();

                List<Waluta> waluty = UstawieniaGlobalne.ERPHelper.Waluty();

                List<RodzajTransakcjiVatPoleWyboru> rodzajeTransakcjiVAT = RodzajTransakcjiVatPoleWyboru.Wszystkie();

                // ToList gives each combo box its own list instance; the selections below still
                // search the original lists, whose elements are the same objects, so SelectedItem
                // matches an element of the bound list.
                comboBoxTypDokumentu.DataSource = typyDokumentow.ToList();
                comboBoxTypDokumentu.DisplayMember = "Nazwa";

                comboBoxMagazyn.DataSource = magazyny.ToList();
                comboBoxMagazyn.DisplayMember = "Symbol";

                comboBoxKategoria.DataSource = kategorieDok.ToList();
                comboBoxKategoria.DisplayMember = "Nazwa";

                comboBoxSkutekMagazynowy.DataSource = skutkiMag.ToList();
                comboBoxSkutekMagazynowy.DisplayMember = "Nazwa";

                comboBoxRozpTowarow.DataSource = rozpoznawanieTw.ToList();
                comboBoxRozpTowarow.DisplayMember = "Nazwa";

                comboBoxRozpKontrahentow.DataSource = rozpoznawanieKh.ToList();
                comboBoxRozpKontrahentow.DisplayMember = "Nazwa";

                comboBoxWaluta.DataSource = waluty.ToList();
                comboBoxWaluta.DisplayMember = "Symbol";

                comboBoxRodzajTransakcjiVat.DataSource = rodzajeTransakcjiVAT.ToList();
                comboBoxRodzajTransakcjiVat.DisplayMember = "Nazwa";

                // Currency and VAT type are applied for new schemas too, taking their values from
                // the defaults of a fresh SchematImportu. FirstOrDefault returns null when no list
                // element matches the stored value.
                comboBoxWaluta.SelectedItem = waluty.Where(x => x.Symbol == tworzonySchemat.Waluta).FirstOrDefault();
                comboBoxRodzajTransakcjiVat.SelectedItem = rodzajeTransakcjiVAT.Where(x => x.RodzajTransakcjiVAT == tworzonySchemat.RodzajTransakcjiVat).FirstOrDefault();

                // Only an edited schema has meaningful values for these settings; a new one keeps
                // the first entry of each bound list.
                if (!NowySchemat)
                {
                    // These lines read nested members such as TypDokumentu.Typ, Kategoria.Nazwa
                    // and Magazyn.Symbol. If one of those objects is null, the exception goes to
                    // the catch below and none of the later assignments in this block, check boxes
                    // included, are made.
                    comboBoxTypDokumentu.SelectedItem = typyDokumentow.Where(t => t.Typ == tworzonySchemat.TypDokumentu.Typ).FirstOrDefault();
                    comboBoxKategoria.SelectedItem = kategorieDok.Where(k => k.Nazwa == tworzonySchemat.Kategoria.Nazwa).FirstOrDefault();
                    comboBoxMagazyn.SelectedItem = magazyny.Where(m => m.Symbol == tworzonySchemat.Magazyn.Symbol).FirstOrDefault();
                    comboBoxSkutekMagazynowy.SelectedItem = skutkiMag.Where(s => s.Skutek == tworzonySchemat.SkutekMagazynowy).FirstOrDefault();
                    comboBoxRozpTowarow.SelectedItem = rozpoznawanieTw.Where(r => r.RozpoznawanieWg == tworzonySchemat.RozpoznawanieTowarow).FirstOrDefault();
                    comboBoxRozpKontrahentow.SelectedItem = rozpoznawanieKh.Where(r => r.RozpoznawanieWg == tworzonySchemat.RozpoznawanieKontrahentow).FirstOrDefault();






                    checkBoxNadpisujTypDokumentu.Checked = tworzonySchemat.NadpisujTypDokumentu;
                    checkBoxZapiszMimoBleduPozycji.Checked = tworzonySchemat.ZapisujMimoBleduImportuPozycji;
                    checkBoxUmieszczajTransportGdyZero.Checked = tworzonySchemat.DopisujTransportGdyZerowy;
                    checkBoxUsuwajPoprzedniePW.Checked = tworzonySchemat.UsuwajPwPrzedImportem;
                    checkBoxAktualizujTowary.Checked = tworzonySchemat.AktualizujTowary;
                    checkBoxRezerwujStanyZK.Checked = tworzonySchemat.RezerwujStanyZK;
                    checkBoxTwNieDodawajAutomatycznie.Checked = tworzonySchemat.TowarNieDodawajAutomatycznie;
                    checkBoxKhNieDodawajAutomatycznie.Checked = tworzonySchemat.KontrahentNieDodawajAutomatycznie;
                    checkBoxKhPobierajDaneGUS.Checked = tworzonySchemat.KontrahentAktualizujZGus;
                    checkBoxKhAktualizuj.Checked = tworzonySchemat.KontrahentAktualizujODaneZPliku;
                    checkBoxPomijajRezerwacje.Checked = tworzonySchemat.PomijajRezerwacje;
                    checkBoxPomijajNumerDok.Checked = tworzonySchemat.PomijajNumerDokumentuZPliku;

                    // Only ELiczCenyWg.Brutto selects gross prices; every other value falls back
                    // to net, and both buttons are set explicitly so exactly one is checked.
                    if (tworzonySchemat.LiczCenyWg == ELiczCenyWg.Brutto)
                    {
                        radioButtonLiczWgCenBrutto.Checked = true;
                        radioButtonLiczWgCenNetto.Checked = false;
                    }
                    else
                    {
                        radioButtonLiczWgCenBrutto.Checked = false;
                        radioButtonLiczWgCenNetto.Checked = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // A loading error is shown but the form stays open, with whatever controls were
                // filled before the failure.
                MessageBox.Show("Błąd podczas wyczytywania danych schematu:\n" + ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            UI_WczytywanieSchematu = false;
        }
        #region Panel1 ETAP1
        /// <summary>
        /// Makes the three file-type options mutually exclusive by hand, so whichever option raised
        /// the event ends up as the only checked one.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            if(sender is RadioButton)
            {
                // The handler is detached from all three buttons first; otherwise each Checked =
                // false below would re-enter this method with that button as sender and check it
                // again.
                radioButtonXML.CheckedChanged -= radioButton_CheckedChanged;
                radioButton1Plik1Dok.CheckedChanged -= radioButton_CheckedChanged;
                radioButton1PlikWieleDok.CheckedChanged -= radioButton_CheckedChanged;

                radioButtonXML.Checked = false;
                radioButton1Plik1Dok.Checked = false;
                radioButton1PlikWieleDok.Checked = false;

                (sender as RadioButton).Checked = true;

                // Reattached only after the final state is set, so the next user click is handled
                // normally.
                radioButtonXML.CheckedChanged += radioButton_CheckedChanged;
                radioButton1Plik1Dok.CheckedChanged += radioButton_CheckedChanged;
                radioButton1PlikWieleDok.CheckedChanged += radioButton_CheckedChanged;
            }
            
        }

        /// <summary>
        /// Clicking the area around an option selects it; the CheckedChanged handler then clears
        /// the other options.
        /// </summary>
        private void col1_Click(object sender, EventArgs e) => radioButtonXML.Checked = true;

        private void col3_Click(object sender, EventArgs e) => radioButton1Plik1Dok.Checked = true;

        private void col4_Click(object sender, EventArgs e) => radioButton1PlikWieleDok.Checked = true;

        /// <summary>
        /// Stages are identified by tab index. Entering index 2 builds the mapping page and
        /// entering index 4 prepares the final page; errors are shown while the new tab stays
        /// selected.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (tabControl1.SelectedIndex == 2) // Etap3
            {
                try
                {
                    // Skipped once SchematZrobiony is true, so returning to the mapping page does
                    // not rebuild it over the user's work.
                    if (!SchematZrobiony)
                        Etap3();
                    
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Błąd podczas ładowania pliku:\n\n" + ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if(tabControl1.SelectedIndex == 4) // Etap 5
            {
                try
                {
                    // Unlike stage 3, this runs on every entry to the final page, so it reflects
                    // any change made on earlier pages.
                    Etap5();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Błąd podczas ładowania pliku:\n\n" + ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Stores the chosen file type and adapts stage 2: XML and one-document-per-file types
        /// import a folder, while the many-documents type imports a single file, which also enables
        /// the FTP file-name box.
        /// </summary>
        private void buttonDalej1_Click(object sender, EventArgs e)
        {
            bool wybranoTypPliku = true;

            if (radioButtonXML.Checked)
            {
                tworzonySchemat.TypPliku = ETypPliku.XML;
                buttonWybierzPliki.Text = "Wybierz folder";
                labelEtap2.Text = "WYBIERZ FOLDER Z PLIKAMI DO IMPORTU";
                textBoxFtpNazwaPliku.Enabled = false;
            }
            else if (radioButton1Plik1Dok.Checked)
            {
                tworzonySchemat.TypPliku = ETypPliku.JedenPlik_JedenDokument;
                buttonWybierzPliki.Text = "Wybierz folder";
                labelEtap2.Text = "WYBIERZ FOLDER Z PLIKAMI DO IMPORTU";
                textBoxFtpNazwaPliku.Enabled = false;
            }
            else if (radioButton1PlikWieleDok.Checked)
            {
                tworzonySchemat.TypPliku = ETypPliku.JedenPlik_WieleDokumentow;
                buttonWybierzPliki.Text = "Wybierz plik";
                labelEtap2.Text = "WYBIERZ PLIK DO IMPORTU";
                textBoxFtpNazwaPliku.Enabled = true;
            }
            else
            {
                wybranoTypPliku = false;
                MessageBox.Show("Wybrano niezaimplementowany typ plików do importu.");
            }

            // The page changes only for a recognised type; with no option checked the user stays
            // on stage 1 after the message.
            if (wybranoTypPliku)
            {
                tabControl1.SelectedIndex = 1;
            }

            // An edited FTP schema reconnects automatically by calling the connect handler
            // directly with null sender and arguments. This runs on every click, whether or not a
            // type was chosen above.
            if (!NowySchemat && tworzonySchemat.DanePolaczeniaFTP != null)
            {
                buttonFTP_Polacz_Click(null, null);
            }

        }
        #endregion

        #region Panel2 ETAP2
        private void buttonWstecz2_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedIndex = 0;
        }

        /// <summary>
        /// Checks that a source is ready, then routes by file type. Example: an XML schema read
        /// from disk with a non-empty path jumps to index 3, skipping the mapping page, while a
        /// one-file type goes to index 2.
        /// </summary>
        private void buttonDalej2_Click(object sender, EventArgs e)
        {
            if(tworzonySchemat.TypZrodla == ETypZrodla.DyskLokalny)
            {
                // The disk branch accepts any non-null, non-empty path; a path with a file type
                // outside the four listed leaves the page unchanged without a message.
                if (tworzonySchemat.Sciezka != null && tworzonySchemat.Sciezka != "")
                {
                    if (tworzonySchemat.TypPliku == ETypPliku.JedenPlik_JedenDokument || tworzonySchemat.TypPliku == ETypPliku.JedenPlik_WieleDokumentow)
                    {
                        tabControl1.SelectedIndex = 2;
                        return;
                    }
                    else if (tworzonySchemat.TypPliku == ETypPliku.XML || tworzonySchemat.TypPliku == ETypPliku.Schemat)
                    {
                        tabControl1.SelectedIndex = 3;
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("Nie wybrano folderu/pliku do importu.", "Wybierz plik lub folder", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            else // Pliki FTP
            {
                // For FTP, only a connection already marked Polaczono allows moving on; null
                // connection data counts as not connected.
                if(tworzonySchemat.DanePolaczeniaFTP != null && tworzonySchemat.DanePolaczeniaFTP.Polaczono)
                {
                    if (tworzonySchemat.TypPliku == ETypPliku.JedenPlik_JedenDokument || tworzonySchemat.TypPliku == ETypPliku.JedenPlik_WieleDokumentow)
                    {
                        tabControl1.SelectedIndex = 2;
                        return;
                    }
                    else if (tworzonySchemat.TypPliku == ETypPliku.XML || tworzonySchemat.TypPliku == ETypPliku.Schemat)
                    {
                        tabControl1.SelectedIndex = 3;
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("Nie ustanowiono poprawnego połączenia z serwerem FTP.", "Wybierz plik lub folder", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        #endregion

        #region Panel3 ETAP3
        private void buttonWstecz3_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedIndex = 1;
        }
        /// <summary>
        /// Validates the mapping before document settings. Any exception, whether thrown here or
        /// from PobierzSchemat or SprawdzDuplikatySchematu, is shown as a warning and the user
        /// stays on stage 3.
        /// </summary>
        private void buttonDalej3_Click(object sender, EventArgs e)
        {
            try
            {
                PobierzSchemat();

                SprawdzDuplikatySchematu();

                // A document line needs a product: either one fixed product chosen manually, or a
                // mapped column that carries product data. With neither, the step is refused.
                if(!CzyRecznieWybranyTowar() && !CzySchematMaInfoOTowarze())
                {
                    throw new Exception(@"Należy wybrać kolumnę w excelu, która zawiera informacje o towarze lub usłudze na dokumencie, albo ręcznie wybrać ją z Subiekta na stałe za pomocą przycisku ""Wybierz"" w sekcji ""Ustaw stałą kartotekę"".");
                }



                // Equivalent to an empty-or-null check on the path; either case means no file or
                // folder has been loaded.
                if(tworzonySchemat.Sciezka == null || (tworzonySchemat.Sciezka != null && tworzonySchemat.Sciezka == ""))
                {
                    throw new Exception("Nie wczytano żadnego pliku/folderu z dokumentami");
                }

                if(tworzonySchemat.ListaZmapowanychPolSchematu.Count == 0)
                {
                    throw new Exception("Schemat jest pusty. Utwórz powiązania kolumn na schemacie.");
                }

                // When the product or contractor is fixed manually, its recognition method cannot
                // apply, so the matching combo box is disabled on the next page.
                comboBoxRozpTowarow.Enabled = !tworzonySchemat.TowarWybranyRecznie();
                comboBoxRozpKontrahentow.Enabled = !tworzonySchemat.KontrahentyWybranyRecznie();

                tabControl1.SelectedIndex = 3;
            }
            catch(Exception ex)
            {
                MessageBox.Show("Nie można przejść dalej:\n\n" + ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }
        #endregion

        #region Panel4 ETAP4
        /// <summary>
        /// Mirrors the forward routing of stage 2: file types that went through the mapping page
        /// return to it (index 2), XML and Schemat types return to the source page (index 1). Other
        /// types do nothing.
        /// </summary>
        private void buttonWstecz4_Click(object sender, EventArgs e)
        {
            if (tworzonySchemat.TypPliku == ETypPliku.JedenPlik_JedenDokument || tworzonySchemat.TypPliku == ETypPliku.JedenPlik_WieleDokumentow)
            {
                tabControl1.SelectedIndex = 2;
                return;
            }
            else if (tworzonySchemat.TypPliku == ETypPliku.XML || tworzonySchemat.TypPliku == ETypPliku.Schemat)
            {
                tabControl1.SelectedIndex = 1;
                return;
            }
        }

        private void buttonDalej4_Click(object sender, EventArgs e)
        {
            // Moving to index 4 triggers Etap5 through the SelectedIndexChanged handler.
            tabControl1.SelectedIndex = 4;
        }

        #endregion

        #region Panel5 ETAP5
        private void buttonWstecz5_Click(object sender, EventArgs e)
        {
            tabControl1.SelectedIndex = 3;
        }
        #endregion

    }
}
