namespace zensatia
{
    partial class FormSchematImportu
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButtonXML = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.linkLabelPreEncje = new System.Windows.Forms.LinkLabel();
            this.label10 = new System.Windows.Forms.Label();
            this.linkLabelErpLinkerEdiXml = new System.Windows.Forms.LinkLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.radioButton1Plik1Dok = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.radioButton1PlikWieleDok = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonDalej1 = new System.Windows.Forms.Button();
            this.tabPagePliki = new System.Windows.Forms.TabPage();
            this.labelEtap2 = new System.Windows.Forms.Label();
            this.checkBoxDysk = new System.Windows.Forms.CheckBox();
            this.groupBoxDysk = new System.Windows.Forms.GroupBox();
            this.buttonWybierzPliki = new System.Windows.Forms.Button();
            this.textBoxSciezka = new System.Windows.Forms.TextBox();
            this.checkBoxFTP = new System.Windows.Forms.CheckBox();
            this.groupBoxFTP = new System.Windows.Forms.GroupBox();
            this.label27 = new System.Windows.Forms.Label();
            this.textBoxFTP_Serwer = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.textBoxFTP_Katalog = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.textBoxFTP_User = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.textBoxFTP_Password = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.textBoxFtpNazwaPliku = new System.Windows.Forms.TextBox();
            this.checkBoxFTP_SSL = new System.Windows.Forms.CheckBox();
            this.buttonFTP_Polacz = new System.Windows.Forms.Button();
            this.label28 = new System.Windows.Forms.Label();
            this.labelStatusPolaczeniaFTP = new System.Windows.Forms.Label();
            this.buttonWstecz2 = new System.Windows.Forms.Button();
            this.buttonDalej2 = new System.Windows.Forms.Button();
            this.tabPageSchemat = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.buttonWyczyscPola = new System.Windows.Forms.Button();
            this.groupBoxUstawieniaCSV = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.comboBoxCsvKodowanie = new System.Windows.Forms.ComboBox();
            this.checkBoxCsvPierwszyJakoNaglowek = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.comboBoxCsvSeparatorTekstu = new System.Windows.Forms.ComboBox();
            this.checkBoxCsvSepRecznyTekstu = new System.Windows.Forms.CheckBox();
            this.textBoxCsvSepRecznyTekstu = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.radioButtonSrednik = new System.Windows.Forms.RadioButton();
            this.radioButtonPrzecinek = new System.Windows.Forms.RadioButton();
            this.radioButtonTabulator = new System.Windows.Forms.RadioButton();
            this.radioButtonSpacja = new System.Windows.Forms.RadioButton();
            this.radioButtonRecznyKolumn = new System.Windows.Forms.RadioButton();
            this.textBoxCsvSepRecznyKolumn = new System.Windows.Forms.TextBox();
            this.buttonWczytajCSV = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label29 = new System.Windows.Forms.Label();
            this.comboBoxArkuszExcela = new System.Windows.Forms.ComboBox();
            this.groupBoxPozycja = new System.Windows.Forms.GroupBox();
            this.label20 = new System.Windows.Forms.Label();
            this.textBoxSymbolTowaru = new System.Windows.Forms.TextBox();
            this.buttonWybierzTowar = new System.Windows.Forms.Button();
            this.buttonResetujWybranyTowar = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxSymbolKontrahenta = new System.Windows.Forms.TextBox();
            this.buttonWybierzKontrahenta = new System.Windows.Forms.Button();
            this.buttonResetujWybranegoKontrahenta = new System.Windows.Forms.Button();
            this.buttonWstecz3 = new System.Windows.Forms.Button();
            this.buttonDalej3 = new System.Windows.Forms.Button();
            this.tabPageUstawieniaDok = new System.Windows.Forms.TabPage();
            this.label24 = new System.Windows.Forms.Label();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.comboBoxTypDokumentu = new System.Windows.Forms.ComboBox();
            this.checkBoxNadpisujTypDokumentu = new System.Windows.Forms.CheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.comboBoxMagazyn = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.comboBoxKategoria = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.comboBoxSkutekMagazynowy = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.comboBoxWaluta = new System.Windows.Forms.ComboBox();
            this.label36 = new System.Windows.Forms.Label();
            this.comboBoxRodzajTransakcjiVat = new System.Windows.Forms.ComboBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.radioButtonLiczWgCenNetto = new System.Windows.Forms.RadioButton();
            this.radioButtonLiczWgCenBrutto = new System.Windows.Forms.RadioButton();
            this.label35 = new System.Windows.Forms.Label();
            this.checkBoxPomijajNumerDok = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxUsuwajPoprzedniePW = new System.Windows.Forms.CheckBox();
            this.checkBoxRezerwujStanyZK = new System.Windows.Forms.CheckBox();
            this.checkBoxPomijajRezerwacje = new System.Windows.Forms.CheckBox();
            this.label17 = new System.Windows.Forms.Label();
            this.buttonWstecz4 = new System.Windows.Forms.Button();
            this.buttonDalej4 = new System.Windows.Forms.Button();
            this.tabPageUstawieniaKoncowe = new System.Windows.Forms.TabPage();
            this.label12 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label19 = new System.Windows.Forms.Label();
            this.comboBoxRozpTowarow = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.comboBoxRozpKontrahentow = new System.Windows.Forms.ComboBox();
            this.checkBoxTwNieDodawajAutomatycznie = new System.Windows.Forms.CheckBox();
            this.checkBoxAktualizujTowary = new System.Windows.Forms.CheckBox();
            this.checkBoxZapiszMimoBleduPozycji = new System.Windows.Forms.CheckBox();
            this.checkBoxUmieszczajTransportGdyZero = new System.Windows.Forms.CheckBox();
            this.groupBoxUstawieniaKh = new System.Windows.Forms.GroupBox();
            this.checkBoxKhNieDodawajAutomatycznie = new System.Windows.Forms.CheckBox();
            this.checkBoxKhAktualizuj = new System.Windows.Forms.CheckBox();
            this.checkBoxKhPobierajDaneGUS = new System.Windows.Forms.CheckBox();
            this.groupBoxUstawKhTab5 = new System.Windows.Forms.GroupBox();
            this.label31 = new System.Windows.Forms.Label();
            this.textBoxSymbolKontrahentaTab5 = new System.Windows.Forms.TextBox();
            this.buttonWybierzKontrahentaTab5 = new System.Windows.Forms.Button();
            this.buttonResetujKontrahentaTab5 = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label30 = new System.Windows.Forms.Label();
            this.textBoxNazwaSchematu = new System.Windows.Forms.TextBox();
            this.buttonWstecz5 = new System.Windows.Forms.Button();
            this.buttonDalej5 = new System.Windows.Forms.Button();
            this.Kolumna = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Pole = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tabPagePliki.SuspendLayout();
            this.groupBoxDysk.SuspendLayout();
            this.groupBoxFTP.SuspendLayout();
            this.tabPageSchemat.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBoxUstawieniaCSV.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBoxPozycja.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.tabPageUstawieniaDok.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPageUstawieniaKoncowe.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBoxUstawieniaKh.SuspendLayout();
            this.groupBoxUstawKhTab5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPagePliki);
            this.tabControl1.Controls.Add(this.tabPageSchemat);
            this.tabControl1.Controls.Add(this.tabPageUstawieniaDok);
            this.tabControl1.Controls.Add(this.tabPageUstawieniaKoncowe);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(820, 600);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.tableLayoutPanel1);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.buttonDalej1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(812, 574);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Etap 1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(20, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(198, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "WYBIERZ RODZAJ PLIKÓW DO IMPORTU";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel4, 2, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(20, 50);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(770, 400);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioButtonXML);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.linkLabelPreEncje);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Controls.Add(this.linkLabelErpLinkerEdiXml);
            this.panel1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(4, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(249, 394);
            this.panel1.TabIndex = 0;
            this.panel1.Click += new System.EventHandler(this.col1_Click);
            // 
            // radioButtonXML
            // 
            this.radioButtonXML.AutoSize = true;
            this.radioButtonXML.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.radioButtonXML.Location = new System.Drawing.Point(10, 12);
            this.radioButtonXML.Name = "radioButtonXML";
            this.radioButtonXML.Size = new System.Drawing.Size(87, 17);
            this.radioButtonXML.TabIndex = 0;
            this.radioButtonXML.Text = "Pliki XML";
            this.radioButtonXML.UseVisualStyleBackColor = true;
            this.radioButtonXML.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label3.Location = new System.Drawing.Point(10, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(124, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Folder z plikami XML";
            this.label3.Click += new System.EventHandler(this.col1_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(10, 70);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(225, 80);
            this.label4.TabIndex = 2;
            this.label4.Text = "Każdy plik XML w wybranym folderze to jeden dokument. Pola dokumentu są w pliku, więc schemat nie przypisuje kolumn.";
            this.label4.Click += new System.EventHandler(this.col1_Click);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 170);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(99, 13);
            this.label9.TabIndex = 3;
            this.label9.Text = "Format PreEncje:";
            this.label9.Click += new System.EventHandler(this.col1_Click);
            // 
            // linkLabelPreEncje
            // 
            this.linkLabelPreEncje.AutoSize = true;
            this.linkLabelPreEncje.Location = new System.Drawing.Point(10, 190);
            this.linkLabelPreEncje.Name = "linkLabelPreEncje";
            this.linkLabelPreEncje.Size = new System.Drawing.Size(90, 13);
            this.linkLabelPreEncje.TabIndex = 4;
            this.linkLabelPreEncje.TabStop = true;
            this.linkLabelPreEncje.Text = "specyfikacja PreEncje";
            this.linkLabelPreEncje.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelPreEncje_LinkClicked);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 220);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(155, 13);
            this.label10.TabIndex = 5;
            this.label10.Text = "Format erpLinker EDI XML:";
            this.label10.Click += new System.EventHandler(this.col1_Click);
            // 
            // linkLabelErpLinkerEdiXml
            // 
            this.linkLabelErpLinkerEdiXml.AutoSize = true;
            this.linkLabelErpLinkerEdiXml.Location = new System.Drawing.Point(10, 240);
            this.linkLabelErpLinkerEdiXml.Name = "linkLabelErpLinkerEdiXml";
            this.linkLabelErpLinkerEdiXml.Size = new System.Drawing.Size(90, 13);
            this.linkLabelErpLinkerEdiXml.TabIndex = 6;
            this.linkLabelErpLinkerEdiXml.TabStop = true;
            this.linkLabelErpLinkerEdiXml.Text = "specyfikacja erpLinker EDI XML";
            this.linkLabelErpLinkerEdiXml.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelErpLinkerEdiXml_LinkClicked);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.radioButton1Plik1Dok);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(4, 4);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(249, 394);
            this.panel3.TabIndex = 1;
            this.panel3.Click += new System.EventHandler(this.col3_Click);
            // 
            // radioButton1Plik1Dok
            // 
            this.radioButton1Plik1Dok.AutoSize = true;
            this.radioButton1Plik1Dok.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.radioButton1Plik1Dok.Location = new System.Drawing.Point(10, 12);
            this.radioButton1Plik1Dok.Name = "radioButton1Plik1Dok";
            this.radioButton1Plik1Dok.Size = new System.Drawing.Size(222, 17);
            this.radioButton1Plik1Dok.TabIndex = 0;
            this.radioButton1Plik1Dok.Text = "Jeden plik - jeden dokument";
            this.radioButton1Plik1Dok.UseVisualStyleBackColor = true;
            this.radioButton1Plik1Dok.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label5.Location = new System.Drawing.Point(10, 45);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(155, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Pliki CSV, TXT, XLS, XLSX";
            this.label5.Click += new System.EventHandler(this.col3_Click);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(10, 70);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(225, 80);
            this.label6.TabIndex = 2;
            this.label6.Text = "Folder z plikami, każdy plik to jeden dokument. Kolumny pliku przypisujesz do pól dokumentu w następnym etapie.";
            this.label6.Click += new System.EventHandler(this.col3_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.radioButton1PlikWieleDok);
            this.panel4.Controls.Add(this.label7);
            this.panel4.Controls.Add(this.label8);
            this.panel4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(4, 4);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(249, 394);
            this.panel4.TabIndex = 2;
            this.panel4.Click += new System.EventHandler(this.col4_Click);
            // 
            // radioButton1PlikWieleDok
            // 
            this.radioButton1PlikWieleDok.AutoSize = true;
            this.radioButton1PlikWieleDok.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.radioButton1PlikWieleDok.Location = new System.Drawing.Point(10, 12);
            this.radioButton1PlikWieleDok.Name = "radioButton1PlikWieleDok";
            this.radioButton1PlikWieleDok.Size = new System.Drawing.Size(237, 17);
            this.radioButton1PlikWieleDok.TabIndex = 0;
            this.radioButton1PlikWieleDok.Text = "Jeden plik - wiele dokumentów";
            this.radioButton1PlikWieleDok.UseVisualStyleBackColor = true;
            this.radioButton1PlikWieleDok.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label7.Location = new System.Drawing.Point(10, 45);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(148, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "Plik CSV, TXT, XLS, XLSX";
            this.label7.Click += new System.EventHandler(this.col4_Click);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(10, 70);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(225, 80);
            this.label8.TabIndex = 2;
            this.label8.Text = "Jeden plik z wieloma dokumentami; wiersze jednego dokumentu mają ten sam numer dokumentu. Kolumny przypisujesz w następnym etapie.";
            this.label8.Click += new System.EventHandler(this.col4_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 470);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(372, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Kliknij w kolumnę z rodzajem plików, a potem przycisk Dalej.";
            // 
            // buttonDalej1
            // 
            this.buttonDalej1.Location = new System.Drawing.Point(690, 520);
            this.buttonDalej1.Name = "buttonDalej1";
            this.buttonDalej1.Size = new System.Drawing.Size(100, 30);
            this.buttonDalej1.TabIndex = 3;
            this.buttonDalej1.Text = "Dalej >";
            this.buttonDalej1.UseVisualStyleBackColor = true;
            this.buttonDalej1.Click += new System.EventHandler(this.buttonDalej1_Click);
            // 
            // tabPagePliki
            // 
            this.tabPagePliki.Controls.Add(this.labelEtap2);
            this.tabPagePliki.Controls.Add(this.checkBoxDysk);
            this.tabPagePliki.Controls.Add(this.groupBoxDysk);
            this.tabPagePliki.Controls.Add(this.checkBoxFTP);
            this.tabPagePliki.Controls.Add(this.groupBoxFTP);
            this.tabPagePliki.Controls.Add(this.buttonWstecz2);
            this.tabPagePliki.Controls.Add(this.buttonDalej2);
            this.tabPagePliki.Location = new System.Drawing.Point(4, 22);
            this.tabPagePliki.Name = "tabPagePliki";
            this.tabPagePliki.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePliki.Size = new System.Drawing.Size(812, 574);
            this.tabPagePliki.TabIndex = 1;
            this.tabPagePliki.Text = "Etap 2";
            this.tabPagePliki.UseVisualStyleBackColor = true;
            // 
            // labelEtap2
            // 
            this.labelEtap2.AutoSize = true;
            this.labelEtap2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelEtap2.Location = new System.Drawing.Point(20, 15);
            this.labelEtap2.Name = "labelEtap2";
            this.labelEtap2.Size = new System.Drawing.Size(217, 13);
            this.labelEtap2.TabIndex = 0;
            this.labelEtap2.Text = "WYBIERZ FOLDER Z PLIKAMI DO IMPORTU";
            // 
            // checkBoxDysk
            // 
            this.checkBoxDysk.AutoSize = true;
            this.checkBoxDysk.Checked = true;
            this.checkBoxDysk.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDysk.Location = new System.Drawing.Point(20, 55);
            this.checkBoxDysk.Name = "checkBoxDysk";
            this.checkBoxDysk.Size = new System.Drawing.Size(94, 17);
            this.checkBoxDysk.TabIndex = 1;
            this.checkBoxDysk.Text = "Dysk lokalny";
            this.checkBoxDysk.UseVisualStyleBackColor = true;
            this.checkBoxDysk.CheckedChanged += new System.EventHandler(this.checkBoxDysk_CheckedChanged);
            // 
            // groupBoxDysk
            // 
            this.groupBoxDysk.Controls.Add(this.buttonWybierzPliki);
            this.groupBoxDysk.Controls.Add(this.textBoxSciezka);
            this.groupBoxDysk.Location = new System.Drawing.Point(20, 78);
            this.groupBoxDysk.Name = "groupBoxDysk";
            this.groupBoxDysk.Size = new System.Drawing.Size(770, 75);
            this.groupBoxDysk.TabIndex = 2;
            this.groupBoxDysk.TabStop = false;
            this.groupBoxDysk.Text = "Pliki na dysku";
            // 
            // buttonWybierzPliki
            // 
            this.buttonWybierzPliki.Location = new System.Drawing.Point(15, 30);
            this.buttonWybierzPliki.Name = "buttonWybierzPliki";
            this.buttonWybierzPliki.Size = new System.Drawing.Size(120, 27);
            this.buttonWybierzPliki.TabIndex = 0;
            this.buttonWybierzPliki.Text = "Wybierz folder";
            this.buttonWybierzPliki.UseVisualStyleBackColor = true;
            this.buttonWybierzPliki.Click += new System.EventHandler(this.buttonWybierzPliki_Click);
            // 
            // textBoxSciezka
            // 
            this.textBoxSciezka.Location = new System.Drawing.Point(145, 33);
            this.textBoxSciezka.Name = "textBoxSciezka";
            this.textBoxSciezka.ReadOnly = true;
            this.textBoxSciezka.Size = new System.Drawing.Size(605, 20);
            this.textBoxSciezka.TabIndex = 1;
            // 
            // checkBoxFTP
            // 
            this.checkBoxFTP.AutoSize = true;
            this.checkBoxFTP.Location = new System.Drawing.Point(20, 175);
            this.checkBoxFTP.Name = "checkBoxFTP";
            this.checkBoxFTP.Size = new System.Drawing.Size(82, 17);
            this.checkBoxFTP.TabIndex = 3;
            this.checkBoxFTP.Text = "Serwer FTP";
            this.checkBoxFTP.UseVisualStyleBackColor = true;
            this.checkBoxFTP.CheckedChanged += new System.EventHandler(this.checkBoxFTP_CheckedChanged);
            // 
            // groupBoxFTP
            // 
            this.groupBoxFTP.Controls.Add(this.label27);
            this.groupBoxFTP.Controls.Add(this.textBoxFTP_Serwer);
            this.groupBoxFTP.Controls.Add(this.label34);
            this.groupBoxFTP.Controls.Add(this.textBoxFTP_Katalog);
            this.groupBoxFTP.Controls.Add(this.label26);
            this.groupBoxFTP.Controls.Add(this.textBoxFTP_User);
            this.groupBoxFTP.Controls.Add(this.label25);
            this.groupBoxFTP.Controls.Add(this.textBoxFTP_Password);
            this.groupBoxFTP.Controls.Add(this.label32);
            this.groupBoxFTP.Controls.Add(this.textBoxFtpNazwaPliku);
            this.groupBoxFTP.Controls.Add(this.checkBoxFTP_SSL);
            this.groupBoxFTP.Controls.Add(this.buttonFTP_Polacz);
            this.groupBoxFTP.Controls.Add(this.label28);
            this.groupBoxFTP.Controls.Add(this.labelStatusPolaczeniaFTP);
            this.groupBoxFTP.Enabled = false;
            this.groupBoxFTP.Location = new System.Drawing.Point(20, 198);
            this.groupBoxFTP.Name = "groupBoxFTP";
            this.groupBoxFTP.Size = new System.Drawing.Size(770, 230);
            this.groupBoxFTP.TabIndex = 4;
            this.groupBoxFTP.TabStop = false;
            this.groupBoxFTP.Text = "Pliki na serwerze FTP";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(15, 33);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(43, 13);
            this.label27.TabIndex = 0;
            this.label27.Text = "Serwer:";
            // 
            // textBoxFTP_Serwer
            // 
            this.textBoxFTP_Serwer.Location = new System.Drawing.Point(120, 30);
            this.textBoxFTP_Serwer.Name = "textBoxFTP_Serwer";
            this.textBoxFTP_Serwer.Size = new System.Drawing.Size(300, 20);
            this.textBoxFTP_Serwer.TabIndex = 1;
            this.textBoxFTP_Serwer.TextChanged += new System.EventHandler(this.textBoxFTP_Serwer_TextChanged);
            this.textBoxFTP_Serwer.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxFTP_KeyUp);
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(15, 63);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(49, 13);
            this.label34.TabIndex = 2;
            this.label34.Text = "Katalog:";
            // 
            // textBoxFTP_Katalog
            // 
            this.textBoxFTP_Katalog.Location = new System.Drawing.Point(120, 60);
            this.textBoxFTP_Katalog.Name = "textBoxFTP_Katalog";
            this.textBoxFTP_Katalog.Size = new System.Drawing.Size(300, 20);
            this.textBoxFTP_Katalog.TabIndex = 3;
            this.textBoxFTP_Katalog.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxFTP_KeyUp);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(15, 93);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(68, 13);
            this.label26.TabIndex = 4;
            this.label26.Text = "Użytkownik:";
            // 
            // textBoxFTP_User
            // 
            this.textBoxFTP_User.Location = new System.Drawing.Point(120, 90);
            this.textBoxFTP_User.Name = "textBoxFTP_User";
            this.textBoxFTP_User.Size = new System.Drawing.Size(300, 20);
            this.textBoxFTP_User.TabIndex = 5;
            this.textBoxFTP_User.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxFTP_KeyUp);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(15, 123);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(37, 13);
            this.label25.TabIndex = 6;
            this.label25.Text = "Hasło:";
            // 
            // textBoxFTP_Password
            // 
            this.textBoxFTP_Password.Location = new System.Drawing.Point(120, 120);
            this.textBoxFTP_Password.Name = "textBoxFTP_Password";
            this.textBoxFTP_Password.PasswordChar = '*';
            this.textBoxFTP_Password.Size = new System.Drawing.Size(300, 20);
            this.textBoxFTP_Password.TabIndex = 7;
            this.textBoxFTP_Password.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxFTP_KeyUp);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(15, 153);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(74, 13);
            this.label32.TabIndex = 8;
            this.label32.Text = "Nazwa pliku:";
            // 
            // textBoxFtpNazwaPliku
            // 
            this.textBoxFtpNazwaPliku.Location = new System.Drawing.Point(120, 150);
            this.textBoxFtpNazwaPliku.Name = "textBoxFtpNazwaPliku";
            this.textBoxFtpNazwaPliku.Size = new System.Drawing.Size(300, 20);
            this.textBoxFtpNazwaPliku.TabIndex = 9;
            this.textBoxFtpNazwaPliku.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxFTP_KeyUp);
            // 
            // checkBoxFTP_SSL
            // 
            this.checkBoxFTP_SSL.AutoSize = true;
            this.checkBoxFTP_SSL.Location = new System.Drawing.Point(120, 185);
            this.checkBoxFTP_SSL.Name = "checkBoxFTP_SSL";
            this.checkBoxFTP_SSL.Size = new System.Drawing.Size(187, 17);
            this.checkBoxFTP_SSL.TabIndex = 10;
            this.checkBoxFTP_SSL.Text = "Połączenie szyfrowane (SSL)";
            this.checkBoxFTP_SSL.UseVisualStyleBackColor = true;
            // 
            // buttonFTP_Polacz
            // 
            this.buttonFTP_Polacz.Location = new System.Drawing.Point(460, 28);
            this.buttonFTP_Polacz.Name = "buttonFTP_Polacz";
            this.buttonFTP_Polacz.Size = new System.Drawing.Size(140, 30);
            this.buttonFTP_Polacz.TabIndex = 11;
            this.buttonFTP_Polacz.Text = "Połącz";
            this.buttonFTP_Polacz.UseVisualStyleBackColor = true;
            this.buttonFTP_Polacz.Click += new System.EventHandler(this.buttonFTP_Polacz_Click);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(460, 75);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(43, 13);
            this.label28.TabIndex = 12;
            this.label28.Text = "Status:";
            // 
            // labelStatusPolaczeniaFTP
            // 
            this.labelStatusPolaczeniaFTP.AutoSize = true;
            this.labelStatusPolaczeniaFTP.ForeColor = System.Drawing.Color.DarkRed;
            this.labelStatusPolaczeniaFTP.Location = new System.Drawing.Point(510, 75);
            this.labelStatusPolaczeniaFTP.Name = "labelStatusPolaczeniaFTP";
            this.labelStatusPolaczeniaFTP.Size = new System.Drawing.Size(70, 13);
            this.labelStatusPolaczeniaFTP.TabIndex = 13;
            this.labelStatusPolaczeniaFTP.Text = "Niepołączony";
            // 
            // buttonWstecz2
            // 
            this.buttonWstecz2.Location = new System.Drawing.Point(580, 520);
            this.buttonWstecz2.Name = "buttonWstecz2";
            this.buttonWstecz2.Size = new System.Drawing.Size(100, 30);
            this.buttonWstecz2.TabIndex = 5;
            this.buttonWstecz2.Text = "< Wstecz";
            this.buttonWstecz2.UseVisualStyleBackColor = true;
            this.buttonWstecz2.Click += new System.EventHandler(this.buttonWstecz2_Click);
            // 
            // buttonDalej2
            // 
            this.buttonDalej2.Location = new System.Drawing.Point(690, 520);
            this.buttonDalej2.Name = "buttonDalej2";
            this.buttonDalej2.Size = new System.Drawing.Size(100, 30);
            this.buttonDalej2.TabIndex = 6;
            this.buttonDalej2.Text = "Dalej >";
            this.buttonDalej2.UseVisualStyleBackColor = true;
            this.buttonDalej2.Click += new System.EventHandler(this.buttonDalej2_Click);
            // 
            // tabPageSchemat
            // 
            this.tabPageSchemat.Controls.Add(this.groupBox3);
            this.tabPageSchemat.Controls.Add(this.buttonWyczyscPola);
            this.tabPageSchemat.Controls.Add(this.groupBoxUstawieniaCSV);
            this.tabPageSchemat.Controls.Add(this.groupBox5);
            this.tabPageSchemat.Controls.Add(this.groupBoxPozycja);
            this.tabPageSchemat.Controls.Add(this.groupBox8);
            this.tabPageSchemat.Controls.Add(this.buttonWstecz3);
            this.tabPageSchemat.Controls.Add(this.buttonDalej3);
            this.tabPageSchemat.Location = new System.Drawing.Point(4, 22);
            this.tabPageSchemat.Name = "tabPageSchemat";
            this.tabPageSchemat.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSchemat.Size = new System.Drawing.Size(812, 574);
            this.tabPageSchemat.TabIndex = 2;
            this.tabPageSchemat.Text = "Etap 3";
            this.tabPageSchemat.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.dataGridView1);
            this.groupBox3.Location = new System.Drawing.Point(10, 10);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(420, 470);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Schemat - przypisz kolumny pliku do pól dokumentu";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Kolumna,
            this.Pole});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(3, 16);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new System.Drawing.Size(414, 451);
            this.dataGridView1.TabIndex = 0;
            // 
            // buttonWyczyscPola
            // 
            this.buttonWyczyscPola.Location = new System.Drawing.Point(10, 487);
            this.buttonWyczyscPola.Name = "buttonWyczyscPola";
            this.buttonWyczyscPola.Size = new System.Drawing.Size(120, 27);
            this.buttonWyczyscPola.TabIndex = 1;
            this.buttonWyczyscPola.Text = "Wyczyść pola";
            this.buttonWyczyscPola.UseVisualStyleBackColor = true;
            this.buttonWyczyscPola.Click += new System.EventHandler(this.buttonWyczyscPola_Click);
            // 
            // groupBoxUstawieniaCSV
            // 
            this.groupBoxUstawieniaCSV.Controls.Add(this.label22);
            this.groupBoxUstawieniaCSV.Controls.Add(this.comboBoxCsvKodowanie);
            this.groupBoxUstawieniaCSV.Controls.Add(this.checkBoxCsvPierwszyJakoNaglowek);
            this.groupBoxUstawieniaCSV.Controls.Add(this.label23);
            this.groupBoxUstawieniaCSV.Controls.Add(this.comboBoxCsvSeparatorTekstu);
            this.groupBoxUstawieniaCSV.Controls.Add(this.checkBoxCsvSepRecznyTekstu);
            this.groupBoxUstawieniaCSV.Controls.Add(this.textBoxCsvSepRecznyTekstu);
            this.groupBoxUstawieniaCSV.Controls.Add(this.groupBox4);
            this.groupBoxUstawieniaCSV.Controls.Add(this.buttonWczytajCSV);
            this.groupBoxUstawieniaCSV.Location = new System.Drawing.Point(440, 10);
            this.groupBoxUstawieniaCSV.Name = "groupBoxUstawieniaCSV";
            this.groupBoxUstawieniaCSV.Size = new System.Drawing.Size(362, 215);
            this.groupBoxUstawieniaCSV.TabIndex = 2;
            this.groupBoxUstawieniaCSV.TabStop = false;
            this.groupBoxUstawieniaCSV.Text = "Ustawienia CSV";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(10, 25);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(62, 13);
            this.label22.TabIndex = 0;
            this.label22.Text = "Kodowanie:";
            // 
            // comboBoxCsvKodowanie
            // 
            this.comboBoxCsvKodowanie.Items.AddRange(new object[] {
            "utf-8",
            "windows-1250",
            "iso-8859-2"});
            this.comboBoxCsvKodowanie.FormattingEnabled = true;
            this.comboBoxCsvKodowanie.Location = new System.Drawing.Point(120, 22);
            this.comboBoxCsvKodowanie.Name = "comboBoxCsvKodowanie";
            this.comboBoxCsvKodowanie.Size = new System.Drawing.Size(120, 21);
            this.comboBoxCsvKodowanie.TabIndex = 1;
            this.comboBoxCsvKodowanie.Text = "utf-8";
            // 
            // checkBoxCsvPierwszyJakoNaglowek
            // 
            this.checkBoxCsvPierwszyJakoNaglowek.AutoSize = true;
            this.checkBoxCsvPierwszyJakoNaglowek.Checked = true;
            this.checkBoxCsvPierwszyJakoNaglowek.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCsvPierwszyJakoNaglowek.Location = new System.Drawing.Point(10, 52);
            this.checkBoxCsvPierwszyJakoNaglowek.Name = "checkBoxCsvPierwszyJakoNaglowek";
            this.checkBoxCsvPierwszyJakoNaglowek.Size = new System.Drawing.Size(230, 17);
            this.checkBoxCsvPierwszyJakoNaglowek.TabIndex = 2;
            this.checkBoxCsvPierwszyJakoNaglowek.Text = "Pierwszy wiersz to nagłówki kolumn";
            this.checkBoxCsvPierwszyJakoNaglowek.UseVisualStyleBackColor = true;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(10, 80);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(105, 13);
            this.label23.TabIndex = 3;
            this.label23.Text = "Separator tekstu:";
            // 
            // comboBoxCsvSeparatorTekstu
            // 
            this.comboBoxCsvSeparatorTekstu.Items.AddRange(new object[] {
            "'",
            "\""});
            this.comboBoxCsvSeparatorTekstu.FormattingEnabled = true;
            this.comboBoxCsvSeparatorTekstu.Location = new System.Drawing.Point(120, 77);
            this.comboBoxCsvSeparatorTekstu.Name = "comboBoxCsvSeparatorTekstu";
            this.comboBoxCsvSeparatorTekstu.Size = new System.Drawing.Size(45, 21);
            this.comboBoxCsvSeparatorTekstu.TabIndex = 4;
            this.comboBoxCsvSeparatorTekstu.Text = "'";
            this.comboBoxCsvSeparatorTekstu.SelectedIndexChanged += new System.EventHandler(this.comboBoxCsvSeparatorTekstu_SelectedIndexChanged);
            // 
            // checkBoxCsvSepRecznyTekstu
            // 
            this.checkBoxCsvSepRecznyTekstu.AutoSize = true;
            this.checkBoxCsvSepRecznyTekstu.Location = new System.Drawing.Point(180, 79);
            this.checkBoxCsvSepRecznyTekstu.Name = "checkBoxCsvSepRecznyTekstu";
            this.checkBoxCsvSepRecznyTekstu.Size = new System.Drawing.Size(51, 17);
            this.checkBoxCsvSepRecznyTekstu.TabIndex = 5;
            this.checkBoxCsvSepRecznyTekstu.Text = "Inny:";
            this.checkBoxCsvSepRecznyTekstu.UseVisualStyleBackColor = true;
            this.checkBoxCsvSepRecznyTekstu.CheckedChanged += new System.EventHandler(this.checkBoxCsvSepRecznyTekstu_CheckedChanged);
            // 
            // textBoxCsvSepRecznyTekstu
            // 
            this.textBoxCsvSepRecznyTekstu.Enabled = false;
            this.textBoxCsvSepRecznyTekstu.Location = new System.Drawing.Point(240, 77);
            this.textBoxCsvSepRecznyTekstu.MaxLength = 1;
            this.textBoxCsvSepRecznyTekstu.Name = "textBoxCsvSepRecznyTekstu";
            this.textBoxCsvSepRecznyTekstu.Size = new System.Drawing.Size(30, 20);
            this.textBoxCsvSepRecznyTekstu.TabIndex = 6;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.radioButtonSrednik);
            this.groupBox4.Controls.Add(this.radioButtonPrzecinek);
            this.groupBox4.Controls.Add(this.radioButtonTabulator);
            this.groupBox4.Controls.Add(this.radioButtonSpacja);
            this.groupBox4.Controls.Add(this.radioButtonRecznyKolumn);
            this.groupBox4.Controls.Add(this.textBoxCsvSepRecznyKolumn);
            this.groupBox4.Location = new System.Drawing.Point(10, 105);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(340, 70);
            this.groupBox4.TabIndex = 7;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Separator kolumn";
            // 
            // radioButtonSrednik
            // 
            this.radioButtonSrednik.AutoSize = true;
            this.radioButtonSrednik.Checked = true;
            this.radioButtonSrednik.Location = new System.Drawing.Point(10, 20);
            this.radioButtonSrednik.Name = "radioButtonSrednik";
            this.radioButtonSrednik.Size = new System.Drawing.Size(63, 17);
            this.radioButtonSrednik.TabIndex = 0;
            this.radioButtonSrednik.TabStop = true;
            this.radioButtonSrednik.Text = "Średnik";
            this.radioButtonSrednik.UseVisualStyleBackColor = true;
            this.radioButtonSrednik.CheckedChanged += new System.EventHandler(this.radioButtonCsvSeparatorKolumn_CheckedChanged);
            // 
            // radioButtonPrzecinek
            // 
            this.radioButtonPrzecinek.AutoSize = true;
            this.radioButtonPrzecinek.Location = new System.Drawing.Point(100, 20);
            this.radioButtonPrzecinek.Name = "radioButtonPrzecinek";
            this.radioButtonPrzecinek.Size = new System.Drawing.Size(75, 17);
            this.radioButtonPrzecinek.TabIndex = 1;
            this.radioButtonPrzecinek.Text = "Przecinek";
            this.radioButtonPrzecinek.UseVisualStyleBackColor = true;
            this.radioButtonPrzecinek.CheckedChanged += new System.EventHandler(this.radioButtonCsvSeparatorKolumn_CheckedChanged);
            // 
            // radioButtonTabulator
            // 
            this.radioButtonTabulator.AutoSize = true;
            this.radioButtonTabulator.Location = new System.Drawing.Point(200, 20);
            this.radioButtonTabulator.Name = "radioButtonTabulator";
            this.radioButtonTabulator.Size = new System.Drawing.Size(75, 17);
            this.radioButtonTabulator.TabIndex = 2;
            this.radioButtonTabulator.Text = "Tabulator";
            this.radioButtonTabulator.UseVisualStyleBackColor = true;
            this.radioButtonTabulator.CheckedChanged += new System.EventHandler(this.radioButtonCsvSeparatorKolumn_CheckedChanged);
            // 
            // radioButtonSpacja
            // 
            this.radioButtonSpacja.AutoSize = true;
            this.radioButtonSpacja.Location = new System.Drawing.Point(10, 45);
            this.radioButtonSpacja.Name = "radioButtonSpacja";
            this.radioButtonSpacja.Size = new System.Drawing.Size(57, 17);
            this.radioButtonSpacja.TabIndex = 3;
            this.radioButtonSpacja.Text = "Spacja";
            this.radioButtonSpacja.UseVisualStyleBackColor = true;
            this.radioButtonSpacja.CheckedChanged += new System.EventHandler(this.radioButtonCsvSeparatorKolumn_CheckedChanged);
            // 
            // radioButtonRecznyKolumn
            // 
            this.radioButtonRecznyKolumn.AutoSize = true;
            this.radioButtonRecznyKolumn.Location = new System.Drawing.Point(100, 45);
            this.radioButtonRecznyKolumn.Name = "radioButtonRecznyKolumn";
            this.radioButtonRecznyKolumn.Size = new System.Drawing.Size(51, 17);
            this.radioButtonRecznyKolumn.TabIndex = 4;
            this.radioButtonRecznyKolumn.Text = "Inny:";
            this.radioButtonRecznyKolumn.UseVisualStyleBackColor = true;
            this.radioButtonRecznyKolumn.CheckedChanged += new System.EventHandler(this.radioButtonCsvSeparatorKolumn_CheckedChanged);
            // 
            // textBoxCsvSepRecznyKolumn
            // 
            this.textBoxCsvSepRecznyKolumn.Enabled = false;
            this.textBoxCsvSepRecznyKolumn.Location = new System.Drawing.Point(160, 43);
            this.textBoxCsvSepRecznyKolumn.MaxLength = 1;
            this.textBoxCsvSepRecznyKolumn.Name = "textBoxCsvSepRecznyKolumn";
            this.textBoxCsvSepRecznyKolumn.Size = new System.Drawing.Size(30, 20);
            this.textBoxCsvSepRecznyKolumn.TabIndex = 5;
            // 
            // buttonWczytajCSV
            // 
            this.buttonWczytajCSV.Location = new System.Drawing.Point(10, 180);
            this.buttonWczytajCSV.Name = "buttonWczytajCSV";
            this.buttonWczytajCSV.Size = new System.Drawing.Size(150, 27);
            this.buttonWczytajCSV.TabIndex = 8;
            this.buttonWczytajCSV.Text = "Wczytaj ponownie";
            this.buttonWczytajCSV.UseVisualStyleBackColor = true;
            this.buttonWczytajCSV.Click += new System.EventHandler(this.buttonWczytajCSV_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label29);
            this.groupBox5.Controls.Add(this.comboBoxArkuszExcela);
            this.groupBox5.Location = new System.Drawing.Point(440, 230);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(362, 55);
            this.groupBox5.TabIndex = 3;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Arkusz Excela";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(10, 25);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(43, 13);
            this.label29.TabIndex = 0;
            this.label29.Text = "Arkusz:";
            // 
            // comboBoxArkuszExcela
            // 
            this.comboBoxArkuszExcela.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxArkuszExcela.FormattingEnabled = true;
            this.comboBoxArkuszExcela.Location = new System.Drawing.Point(70, 22);
            this.comboBoxArkuszExcela.Name = "comboBoxArkuszExcela";
            this.comboBoxArkuszExcela.Size = new System.Drawing.Size(280, 21);
            this.comboBoxArkuszExcela.TabIndex = 1;
            this.comboBoxArkuszExcela.SelectedIndexChanged += new System.EventHandler(this.comboBoxArkuszExcela_SelectedIndexChanged);
            // 
            // groupBoxPozycja
            // 
            this.groupBoxPozycja.Controls.Add(this.label20);
            this.groupBoxPozycja.Controls.Add(this.textBoxSymbolTowaru);
            this.groupBoxPozycja.Controls.Add(this.buttonWybierzTowar);
            this.groupBoxPozycja.Controls.Add(this.buttonResetujWybranyTowar);
            this.groupBoxPozycja.Controls.Add(this.label21);
            this.groupBoxPozycja.Location = new System.Drawing.Point(440, 290);
            this.groupBoxPozycja.Name = "groupBoxPozycja";
            this.groupBoxPozycja.Size = new System.Drawing.Size(362, 80);
            this.groupBoxPozycja.TabIndex = 4;
            this.groupBoxPozycja.TabStop = false;
            this.groupBoxPozycja.Text = "Ustaw stałą kartotekę";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(10, 25);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(37, 13);
            this.label20.TabIndex = 0;
            this.label20.Text = "Towar:";
            // 
            // textBoxSymbolTowaru
            // 
            this.textBoxSymbolTowaru.Location = new System.Drawing.Point(85, 22);
            this.textBoxSymbolTowaru.Name = "textBoxSymbolTowaru";
            this.textBoxSymbolTowaru.ReadOnly = true;
            this.textBoxSymbolTowaru.Size = new System.Drawing.Size(165, 20);
            this.textBoxSymbolTowaru.TabIndex = 1;
            // 
            // buttonWybierzTowar
            // 
            this.buttonWybierzTowar.Location = new System.Drawing.Point(256, 20);
            this.buttonWybierzTowar.Name = "buttonWybierzTowar";
            this.buttonWybierzTowar.Size = new System.Drawing.Size(70, 24);
            this.buttonWybierzTowar.TabIndex = 2;
            this.buttonWybierzTowar.Text = "Wybierz";
            this.buttonWybierzTowar.UseVisualStyleBackColor = true;
            this.buttonWybierzTowar.Click += new System.EventHandler(this.buttonWybierzTowar_Click);
            // 
            // buttonResetujWybranyTowar
            // 
            this.buttonResetujWybranyTowar.Location = new System.Drawing.Point(329, 20);
            this.buttonResetujWybranyTowar.Name = "buttonResetujWybranyTowar";
            this.buttonResetujWybranyTowar.Size = new System.Drawing.Size(27, 24);
            this.buttonResetujWybranyTowar.TabIndex = 3;
            this.buttonResetujWybranyTowar.Text = "R";
            this.buttonResetujWybranyTowar.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.buttonResetujWybranyTowar, "Resetuj wybrany towar");
            this.buttonResetujWybranyTowar.Click += new System.EventHandler(this.buttonResetujWybranyTowar_Click);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(10, 52);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(266, 13);
            this.label21.TabIndex = 4;
            this.label21.Text = "Każda pozycja dokumentu dostanie ten towar.";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.label11);
            this.groupBox8.Controls.Add(this.textBoxSymbolKontrahenta);
            this.groupBox8.Controls.Add(this.buttonWybierzKontrahenta);
            this.groupBox8.Controls.Add(this.buttonResetujWybranegoKontrahenta);
            this.groupBox8.Location = new System.Drawing.Point(440, 375);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(362, 60);
            this.groupBox8.TabIndex = 5;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Ustaw stałego kontrahenta";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 25);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(68, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Kontrahent:";
            // 
            // textBoxSymbolKontrahenta
            // 
            this.textBoxSymbolKontrahenta.Location = new System.Drawing.Point(85, 22);
            this.textBoxSymbolKontrahenta.Name = "textBoxSymbolKontrahenta";
            this.textBoxSymbolKontrahenta.ReadOnly = true;
            this.textBoxSymbolKontrahenta.Size = new System.Drawing.Size(165, 20);
            this.textBoxSymbolKontrahenta.TabIndex = 1;
            // 
            // buttonWybierzKontrahenta
            // 
            this.buttonWybierzKontrahenta.Location = new System.Drawing.Point(256, 20);
            this.buttonWybierzKontrahenta.Name = "buttonWybierzKontrahenta";
            this.buttonWybierzKontrahenta.Size = new System.Drawing.Size(70, 24);
            this.buttonWybierzKontrahenta.TabIndex = 2;
            this.buttonWybierzKontrahenta.Text = "Wybierz";
            this.buttonWybierzKontrahenta.UseVisualStyleBackColor = true;
            this.buttonWybierzKontrahenta.Click += new System.EventHandler(this.buttonWybierzKontrahenta_Click);
            // 
            // buttonResetujWybranegoKontrahenta
            // 
            this.buttonResetujWybranegoKontrahenta.Location = new System.Drawing.Point(329, 20);
            this.buttonResetujWybranegoKontrahenta.Name = "buttonResetujWybranegoKontrahenta";
            this.buttonResetujWybranegoKontrahenta.Size = new System.Drawing.Size(27, 24);
            this.buttonResetujWybranegoKontrahenta.TabIndex = 3;
            this.buttonResetujWybranegoKontrahenta.Text = "R";
            this.buttonResetujWybranegoKontrahenta.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.buttonResetujWybranegoKontrahenta, "Resetuj wybranego kontrahenta");
            this.buttonResetujWybranegoKontrahenta.Click += new System.EventHandler(this.buttonResetujWybranegoKontrahenta_Click);
            // 
            // buttonWstecz3
            // 
            this.buttonWstecz3.Location = new System.Drawing.Point(580, 520);
            this.buttonWstecz3.Name = "buttonWstecz3";
            this.buttonWstecz3.Size = new System.Drawing.Size(100, 30);
            this.buttonWstecz3.TabIndex = 6;
            this.buttonWstecz3.Text = "< Wstecz";
            this.buttonWstecz3.UseVisualStyleBackColor = true;
            this.buttonWstecz3.Click += new System.EventHandler(this.buttonWstecz3_Click);
            // 
            // buttonDalej3
            // 
            this.buttonDalej3.Location = new System.Drawing.Point(690, 520);
            this.buttonDalej3.Name = "buttonDalej3";
            this.buttonDalej3.Size = new System.Drawing.Size(100, 30);
            this.buttonDalej3.TabIndex = 7;
            this.buttonDalej3.Text = "Dalej >";
            this.buttonDalej3.UseVisualStyleBackColor = true;
            this.buttonDalej3.Click += new System.EventHandler(this.buttonDalej3_Click);
            // 
            // tabPageUstawieniaDok
            // 
            this.tabPageUstawieniaDok.Controls.Add(this.label24);
            this.tabPageUstawieniaDok.Controls.Add(this.groupBox10);
            this.tabPageUstawieniaDok.Controls.Add(this.label33);
            this.tabPageUstawieniaDok.Controls.Add(this.comboBoxWaluta);
            this.tabPageUstawieniaDok.Controls.Add(this.label36);
            this.tabPageUstawieniaDok.Controls.Add(this.comboBoxRodzajTransakcjiVat);
            this.tabPageUstawieniaDok.Controls.Add(this.groupBox7);
            this.tabPageUstawieniaDok.Controls.Add(this.label35);
            this.tabPageUstawieniaDok.Controls.Add(this.checkBoxPomijajNumerDok);
            this.tabPageUstawieniaDok.Controls.Add(this.groupBox1);
            this.tabPageUstawieniaDok.Controls.Add(this.label17);
            this.tabPageUstawieniaDok.Controls.Add(this.buttonWstecz4);
            this.tabPageUstawieniaDok.Controls.Add(this.buttonDalej4);
            this.tabPageUstawieniaDok.Location = new System.Drawing.Point(4, 22);
            this.tabPageUstawieniaDok.Name = "tabPageUstawieniaDok";
            this.tabPageUstawieniaDok.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUstawieniaDok.Size = new System.Drawing.Size(812, 574);
            this.tabPageUstawieniaDok.TabIndex = 3;
            this.tabPageUstawieniaDok.Text = "Etap 4";
            this.tabPageUstawieniaDok.UseVisualStyleBackColor = true;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label24.Location = new System.Drawing.Point(20, 15);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(124, 13);
            this.label24.TabIndex = 0;
            this.label24.Text = "USTAWIENIA DOKUMENTU";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.label13);
            this.groupBox10.Controls.Add(this.comboBoxTypDokumentu);
            this.groupBox10.Controls.Add(this.checkBoxNadpisujTypDokumentu);
            this.groupBox10.Controls.Add(this.label16);
            this.groupBox10.Controls.Add(this.comboBoxMagazyn);
            this.groupBox10.Controls.Add(this.label15);
            this.groupBox10.Controls.Add(this.comboBoxKategoria);
            this.groupBox10.Controls.Add(this.label14);
            this.groupBox10.Controls.Add(this.comboBoxSkutekMagazynowy);
            this.groupBox10.Location = new System.Drawing.Point(20, 50);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(380, 190);
            this.groupBox10.TabIndex = 1;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Dokument";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(15, 30);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(86, 13);
            this.label13.TabIndex = 0;
            this.label13.Text = "Typ dokumentu:";
            // 
            // comboBoxTypDokumentu
            // 
            this.comboBoxTypDokumentu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTypDokumentu.FormattingEnabled = true;
            this.comboBoxTypDokumentu.Location = new System.Drawing.Point(140, 27);
            this.comboBoxTypDokumentu.Name = "comboBoxTypDokumentu";
            this.comboBoxTypDokumentu.Size = new System.Drawing.Size(225, 21);
            this.comboBoxTypDokumentu.TabIndex = 1;
            this.comboBoxTypDokumentu.SelectedIndexChanged += new System.EventHandler(this.comboBoxTypDokumentu_SelectedIndexChanged);
            // 
            // checkBoxNadpisujTypDokumentu
            // 
            this.checkBoxNadpisujTypDokumentu.AutoSize = true;
            this.checkBoxNadpisujTypDokumentu.Location = new System.Drawing.Point(140, 54);
            this.checkBoxNadpisujTypDokumentu.Name = "checkBoxNadpisujTypDokumentu";
            this.checkBoxNadpisujTypDokumentu.Size = new System.Drawing.Size(255, 17);
            this.checkBoxNadpisujTypDokumentu.TabIndex = 2;
            this.checkBoxNadpisujTypDokumentu.Text = "Typ dokumentu z pliku ma pierwszeństwo";
            this.checkBoxNadpisujTypDokumentu.UseVisualStyleBackColor = true;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(15, 90);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(49, 13);
            this.label16.TabIndex = 3;
            this.label16.Text = "Magazyn:";
            // 
            // comboBoxMagazyn
            // 
            this.comboBoxMagazyn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMagazyn.FormattingEnabled = true;
            this.comboBoxMagazyn.Location = new System.Drawing.Point(140, 87);
            this.comboBoxMagazyn.Name = "comboBoxMagazyn";
            this.comboBoxMagazyn.Size = new System.Drawing.Size(225, 21);
            this.comboBoxMagazyn.TabIndex = 4;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(15, 120);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(62, 13);
            this.label15.TabIndex = 5;
            this.label15.Text = "Kategoria:";
            // 
            // comboBoxKategoria
            // 
            this.comboBoxKategoria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKategoria.FormattingEnabled = true;
            this.comboBoxKategoria.Location = new System.Drawing.Point(140, 117);
            this.comboBoxKategoria.Name = "comboBoxKategoria";
            this.comboBoxKategoria.Size = new System.Drawing.Size(225, 21);
            this.comboBoxKategoria.TabIndex = 6;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(15, 150);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(111, 13);
            this.label14.TabIndex = 7;
            this.label14.Text = "Skutek magazynowy:";
            // 
            // comboBoxSkutekMagazynowy
            // 
            this.comboBoxSkutekMagazynowy.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSkutekMagazynowy.FormattingEnabled = true;
            this.comboBoxSkutekMagazynowy.Location = new System.Drawing.Point(140, 147);
            this.comboBoxSkutekMagazynowy.Name = "comboBoxSkutekMagazynowy";
            this.comboBoxSkutekMagazynowy.Size = new System.Drawing.Size(225, 21);
            this.comboBoxSkutekMagazynowy.TabIndex = 8;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(420, 65);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(43, 13);
            this.label33.TabIndex = 2;
            this.label33.Text = "Waluta:";
            // 
            // comboBoxWaluta
            // 
            this.comboBoxWaluta.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWaluta.FormattingEnabled = true;
            this.comboBoxWaluta.Location = new System.Drawing.Point(560, 62);
            this.comboBoxWaluta.Name = "comboBoxWaluta";
            this.comboBoxWaluta.Size = new System.Drawing.Size(120, 21);
            this.comboBoxWaluta.TabIndex = 3;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(420, 95);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(136, 13);
            this.label36.TabIndex = 4;
            this.label36.Text = "Rodzaj transakcji VAT:";
            // 
            // comboBoxRodzajTransakcjiVat
            // 
            this.comboBoxRodzajTransakcjiVat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRodzajTransakcjiVat.FormattingEnabled = true;
            this.comboBoxRodzajTransakcjiVat.Location = new System.Drawing.Point(560, 92);
            this.comboBoxRodzajTransakcjiVat.Name = "comboBoxRodzajTransakcjiVat";
            this.comboBoxRodzajTransakcjiVat.Size = new System.Drawing.Size(230, 21);
            this.comboBoxRodzajTransakcjiVat.TabIndex = 5;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.radioButtonLiczWgCenNetto);
            this.groupBox7.Controls.Add(this.radioButtonLiczWgCenBrutto);
            this.groupBox7.Location = new System.Drawing.Point(420, 130);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(370, 60);
            this.groupBox7.TabIndex = 6;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Ceny w pliku";
            // 
            // radioButtonLiczWgCenNetto
            // 
            this.radioButtonLiczWgCenNetto.AutoSize = true;
            this.radioButtonLiczWgCenNetto.Checked = true;
            this.radioButtonLiczWgCenNetto.Location = new System.Drawing.Point(15, 25);
            this.radioButtonLiczWgCenNetto.Name = "radioButtonLiczWgCenNetto";
            this.radioButtonLiczWgCenNetto.Size = new System.Drawing.Size(51, 17);
            this.radioButtonLiczWgCenNetto.TabIndex = 0;
            this.radioButtonLiczWgCenNetto.TabStop = true;
            this.radioButtonLiczWgCenNetto.Text = "Netto";
            this.radioButtonLiczWgCenNetto.UseVisualStyleBackColor = true;
            // 
            // radioButtonLiczWgCenBrutto
            // 
            this.radioButtonLiczWgCenBrutto.AutoSize = true;
            this.radioButtonLiczWgCenBrutto.Location = new System.Drawing.Point(150, 25);
            this.radioButtonLiczWgCenBrutto.Name = "radioButtonLiczWgCenBrutto";
            this.radioButtonLiczWgCenBrutto.Size = new System.Drawing.Size(57, 17);
            this.radioButtonLiczWgCenBrutto.TabIndex = 1;
            this.radioButtonLiczWgCenBrutto.Text = "Brutto";
            this.radioButtonLiczWgCenBrutto.UseVisualStyleBackColor = true;
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(420, 205);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(370, 30);
            this.label35.TabIndex = 7;
            this.label35.Text = "Numer dokumentu z pliku trafia do numeru oryginalnego dokumentu.";
            // 
            // checkBoxPomijajNumerDok
            // 
            this.checkBoxPomijajNumerDok.AutoSize = true;
            this.checkBoxPomijajNumerDok.Location = new System.Drawing.Point(420, 240);
            this.checkBoxPomijajNumerDok.Name = "checkBoxPomijajNumerDok";
            this.checkBoxPomijajNumerDok.Size = new System.Drawing.Size(212, 17);
            this.checkBoxPomijajNumerDok.TabIndex = 8;
            this.checkBoxPomijajNumerDok.Text = "Pomijaj numer dokumentu z pliku";
            this.checkBoxPomijajNumerDok.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxUsuwajPoprzedniePW);
            this.groupBox1.Controls.Add(this.checkBoxRezerwujStanyZK);
            this.groupBox1.Controls.Add(this.checkBoxPomijajRezerwacje);
            this.groupBox1.Location = new System.Drawing.Point(20, 250);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(380, 105);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Opcje typu dokumentu";
            // 
            // checkBoxUsuwajPoprzedniePW
            // 
            this.checkBoxUsuwajPoprzedniePW.AutoSize = true;
            this.checkBoxUsuwajPoprzedniePW.Location = new System.Drawing.Point(15, 25);
            this.checkBoxUsuwajPoprzedniePW.Name = "checkBoxUsuwajPoprzedniePW";
            this.checkBoxUsuwajPoprzedniePW.Size = new System.Drawing.Size(237, 17);
            this.checkBoxUsuwajPoprzedniePW.TabIndex = 0;
            this.checkBoxUsuwajPoprzedniePW.Text = "Usuwaj poprzednie PW przed importem";
            this.checkBoxUsuwajPoprzedniePW.UseVisualStyleBackColor = true;
            // 
            // checkBoxRezerwujStanyZK
            // 
            this.checkBoxRezerwujStanyZK.AutoSize = true;
            this.checkBoxRezerwujStanyZK.Location = new System.Drawing.Point(15, 50);
            this.checkBoxRezerwujStanyZK.Name = "checkBoxRezerwujStanyZK";
            this.checkBoxRezerwujStanyZK.Size = new System.Drawing.Size(144, 17);
            this.checkBoxRezerwujStanyZK.TabIndex = 1;
            this.checkBoxRezerwujStanyZK.Text = "Rezerwuj stany na ZK";
            this.checkBoxRezerwujStanyZK.UseVisualStyleBackColor = true;
            // 
            // checkBoxPomijajRezerwacje
            // 
            this.checkBoxPomijajRezerwacje.AutoSize = true;
            this.checkBoxPomijajRezerwacje.Location = new System.Drawing.Point(15, 75);
            this.checkBoxPomijajRezerwacje.Name = "checkBoxPomijajRezerwacje";
            this.checkBoxPomijajRezerwacje.Size = new System.Drawing.Size(131, 17);
            this.checkBoxPomijajRezerwacje.TabIndex = 2;
            this.checkBoxPomijajRezerwacje.Text = "Pomijaj rezerwacje";
            this.checkBoxPomijajRezerwacje.UseVisualStyleBackColor = true;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(20, 370);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(446, 13);
            this.label17.TabIndex = 10;
            this.label17.Text = "Pola przypisane na schemacie mają pierwszeństwo przed tymi ustawieniami.";
            // 
            // buttonWstecz4
            // 
            this.buttonWstecz4.Location = new System.Drawing.Point(580, 520);
            this.buttonWstecz4.Name = "buttonWstecz4";
            this.buttonWstecz4.Size = new System.Drawing.Size(100, 30);
            this.buttonWstecz4.TabIndex = 11;
            this.buttonWstecz4.Text = "< Wstecz";
            this.buttonWstecz4.UseVisualStyleBackColor = true;
            this.buttonWstecz4.Click += new System.EventHandler(this.buttonWstecz4_Click);
            // 
            // buttonDalej4
            // 
            this.buttonDalej4.Location = new System.Drawing.Point(690, 520);
            this.buttonDalej4.Name = "buttonDalej4";
            this.buttonDalej4.Size = new System.Drawing.Size(100, 30);
            this.buttonDalej4.TabIndex = 12;
            this.buttonDalej4.Text = "Dalej >";
            this.buttonDalej4.UseVisualStyleBackColor = true;
            this.buttonDalej4.Click += new System.EventHandler(this.buttonDalej4_Click);
            // 
            // tabPageUstawieniaKoncowe
            // 
            this.tabPageUstawieniaKoncowe.Controls.Add(this.label12);
            this.tabPageUstawieniaKoncowe.Controls.Add(this.groupBox2);
            this.tabPageUstawieniaKoncowe.Controls.Add(this.checkBoxTwNieDodawajAutomatycznie);
            this.tabPageUstawieniaKoncowe.Controls.Add(this.checkBoxAktualizujTowary);
            this.tabPageUstawieniaKoncowe.Controls.Add(this.checkBoxZapiszMimoBleduPozycji);
            this.tabPageUstawieniaKoncowe.Controls.Add(this.checkBoxUmieszczajTransportGdyZero);
            this.tabPageUstawieniaKoncowe.Controls.Add(this.groupBoxUstawieniaKh);
            this.tabPageUstawieniaKoncowe.Controls.Add(this.groupBoxUstawKhTab5);
            this.tabPageUstawieniaKoncowe.Controls.Add(this.groupBox6);
            this.tabPageUstawieniaKoncowe.Controls.Add(this.buttonWstecz5);
            this.tabPageUstawieniaKoncowe.Controls.Add(this.buttonDalej5);
            this.tabPageUstawieniaKoncowe.Location = new System.Drawing.Point(4, 22);
            this.tabPageUstawieniaKoncowe.Name = "tabPageUstawieniaKoncowe";
            this.tabPageUstawieniaKoncowe.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUstawieniaKoncowe.Size = new System.Drawing.Size(812, 574);
            this.tabPageUstawieniaKoncowe.TabIndex = 4;
            this.tabPageUstawieniaKoncowe.Text = "Etap 5";
            this.tabPageUstawieniaKoncowe.UseVisualStyleBackColor = true;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label12.Location = new System.Drawing.Point(20, 15);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(111, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "USTAWIENIA KOŃCOWE";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.comboBoxRozpTowarow);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.comboBoxRozpKontrahentow);
            this.groupBox2.Location = new System.Drawing.Point(20, 50);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(380, 95);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Rozpoznawanie";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(15, 30);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(62, 13);
            this.label19.TabIndex = 0;
            this.label19.Text = "Towary wg:";
            // 
            // comboBoxRozpTowarow
            // 
            this.comboBoxRozpTowarow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRozpTowarow.FormattingEnabled = true;
            this.comboBoxRozpTowarow.Location = new System.Drawing.Point(140, 27);
            this.comboBoxRozpTowarow.Name = "comboBoxRozpTowarow";
            this.comboBoxRozpTowarow.Size = new System.Drawing.Size(225, 21);
            this.comboBoxRozpTowarow.TabIndex = 1;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(15, 60);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(93, 13);
            this.label18.TabIndex = 2;
            this.label18.Text = "Kontrahenci wg:";
            // 
            // comboBoxRozpKontrahentow
            // 
            this.comboBoxRozpKontrahentow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRozpKontrahentow.FormattingEnabled = true;
            this.comboBoxRozpKontrahentow.Location = new System.Drawing.Point(140, 57);
            this.comboBoxRozpKontrahentow.Name = "comboBoxRozpKontrahentow";
            this.comboBoxRozpKontrahentow.Size = new System.Drawing.Size(225, 21);
            this.comboBoxRozpKontrahentow.TabIndex = 3;
            // 
            // checkBoxTwNieDodawajAutomatycznie
            // 
            this.checkBoxTwNieDodawajAutomatycznie.AutoSize = true;
            this.checkBoxTwNieDodawajAutomatycznie.Location = new System.Drawing.Point(20, 160);
            this.checkBoxTwNieDodawajAutomatycznie.Name = "checkBoxTwNieDodawajAutomatycznie";
            this.checkBoxTwNieDodawajAutomatycznie.Size = new System.Drawing.Size(268, 17);
            this.checkBoxTwNieDodawajAutomatycznie.TabIndex = 2;
            this.checkBoxTwNieDodawajAutomatycznie.Text = "Nie dodawaj automatycznie nowych towarów";
            this.checkBoxTwNieDodawajAutomatycznie.UseVisualStyleBackColor = true;
            // 
            // checkBoxAktualizujTowary
            // 
            this.checkBoxAktualizujTowary.AutoSize = true;
            this.checkBoxAktualizujTowary.Location = new System.Drawing.Point(20, 185);
            this.checkBoxAktualizujTowary.Name = "checkBoxAktualizujTowary";
            this.checkBoxAktualizujTowary.Size = new System.Drawing.Size(162, 17);
            this.checkBoxAktualizujTowary.TabIndex = 3;
            this.checkBoxAktualizujTowary.Text = "Aktualizuj dane towarów";
            this.checkBoxAktualizujTowary.UseVisualStyleBackColor = true;
            // 
            // checkBoxZapiszMimoBleduPozycji
            // 
            this.checkBoxZapiszMimoBleduPozycji.AutoSize = true;
            this.checkBoxZapiszMimoBleduPozycji.Location = new System.Drawing.Point(20, 210);
            this.checkBoxZapiszMimoBleduPozycji.Name = "checkBoxZapiszMimoBleduPozycji";
            this.checkBoxZapiszMimoBleduPozycji.Size = new System.Drawing.Size(230, 17);
            this.checkBoxZapiszMimoBleduPozycji.TabIndex = 4;
            this.checkBoxZapiszMimoBleduPozycji.Text = "Zapisz dokument mimo błędu pozycji";
            this.checkBoxZapiszMimoBleduPozycji.UseVisualStyleBackColor = true;
            // 
            // checkBoxUmieszczajTransportGdyZero
            // 
            this.checkBoxUmieszczajTransportGdyZero.AutoSize = true;
            this.checkBoxUmieszczajTransportGdyZero.Location = new System.Drawing.Point(20, 235);
            this.checkBoxUmieszczajTransportGdyZero.Name = "checkBoxUmieszczajTransportGdyZero";
            this.checkBoxUmieszczajTransportGdyZero.Size = new System.Drawing.Size(348, 17);
            this.checkBoxUmieszczajTransportGdyZero.TabIndex = 5;
            this.checkBoxUmieszczajTransportGdyZero.Text = "Dodawaj usługę transportową, gdy jej cena wynosi zero";
            this.checkBoxUmieszczajTransportGdyZero.UseVisualStyleBackColor = true;
            // 
            // groupBoxUstawieniaKh
            // 
            this.groupBoxUstawieniaKh.Controls.Add(this.checkBoxKhNieDodawajAutomatycznie);
            this.groupBoxUstawieniaKh.Controls.Add(this.checkBoxKhAktualizuj);
            this.groupBoxUstawieniaKh.Controls.Add(this.checkBoxKhPobierajDaneGUS);
            this.groupBoxUstawieniaKh.Location = new System.Drawing.Point(420, 50);
            this.groupBoxUstawieniaKh.Name = "groupBoxUstawieniaKh";
            this.groupBoxUstawieniaKh.Size = new System.Drawing.Size(370, 105);
            this.groupBoxUstawieniaKh.TabIndex = 6;
            this.groupBoxUstawieniaKh.TabStop = false;
            this.groupBoxUstawieniaKh.Text = "Kontrahenci";
            // 
            // checkBoxKhNieDodawajAutomatycznie
            // 
            this.checkBoxKhNieDodawajAutomatycznie.AutoSize = true;
            this.checkBoxKhNieDodawajAutomatycznie.Location = new System.Drawing.Point(15, 25);
            this.checkBoxKhNieDodawajAutomatycznie.Name = "checkBoxKhNieDodawajAutomatycznie";
            this.checkBoxKhNieDodawajAutomatycznie.Size = new System.Drawing.Size(299, 17);
            this.checkBoxKhNieDodawajAutomatycznie.TabIndex = 0;
            this.checkBoxKhNieDodawajAutomatycznie.Text = "Nie dodawaj automatycznie nowych kontrahentów";
            this.checkBoxKhNieDodawajAutomatycznie.UseVisualStyleBackColor = true;
            // 
            // checkBoxKhAktualizuj
            // 
            this.checkBoxKhAktualizuj.AutoSize = true;
            this.checkBoxKhAktualizuj.Location = new System.Drawing.Point(15, 50);
            this.checkBoxKhAktualizuj.Name = "checkBoxKhAktualizuj";
            this.checkBoxKhAktualizuj.Size = new System.Drawing.Size(367, 17);
            this.checkBoxKhAktualizuj.TabIndex = 1;
            this.checkBoxKhAktualizuj.Text = "Aktualizuj dane kontrahenta (jeśli istnieje już w bazie)";
            this.checkBoxKhAktualizuj.UseVisualStyleBackColor = true;
            // 
            // checkBoxKhPobierajDaneGUS
            // 
            this.checkBoxKhPobierajDaneGUS.AutoSize = true;
            this.checkBoxKhPobierajDaneGUS.Location = new System.Drawing.Point(15, 75);
            this.checkBoxKhPobierajDaneGUS.Name = "checkBoxKhPobierajDaneGUS";
            this.checkBoxKhPobierajDaneGUS.Size = new System.Drawing.Size(212, 17);
            this.checkBoxKhPobierajDaneGUS.TabIndex = 2;
            this.checkBoxKhPobierajDaneGUS.Text = "Pobieraj dane kontrahenta z GUS";
            this.checkBoxKhPobierajDaneGUS.UseVisualStyleBackColor = true;
            this.checkBoxKhPobierajDaneGUS.CheckedChanged += new System.EventHandler(this.checkBoxKhPobierajDaneGUS_CheckedChanged);
            // 
            // groupBoxUstawKhTab5
            // 
            this.groupBoxUstawKhTab5.Controls.Add(this.label31);
            this.groupBoxUstawKhTab5.Controls.Add(this.textBoxSymbolKontrahentaTab5);
            this.groupBoxUstawKhTab5.Controls.Add(this.buttonWybierzKontrahentaTab5);
            this.groupBoxUstawKhTab5.Controls.Add(this.buttonResetujKontrahentaTab5);
            this.groupBoxUstawKhTab5.Location = new System.Drawing.Point(420, 165);
            this.groupBoxUstawKhTab5.Name = "groupBoxUstawKhTab5";
            this.groupBoxUstawKhTab5.Size = new System.Drawing.Size(370, 60);
            this.groupBoxUstawKhTab5.TabIndex = 7;
            this.groupBoxUstawKhTab5.TabStop = false;
            this.groupBoxUstawKhTab5.Text = "Ustaw stałego kontrahenta";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(10, 25);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(68, 13);
            this.label31.TabIndex = 0;
            this.label31.Text = "Kontrahent:";
            // 
            // textBoxSymbolKontrahentaTab5
            // 
            this.textBoxSymbolKontrahentaTab5.Location = new System.Drawing.Point(85, 22);
            this.textBoxSymbolKontrahentaTab5.Name = "textBoxSymbolKontrahentaTab5";
            this.textBoxSymbolKontrahentaTab5.ReadOnly = true;
            this.textBoxSymbolKontrahentaTab5.Size = new System.Drawing.Size(175, 20);
            this.textBoxSymbolKontrahentaTab5.TabIndex = 1;
            // 
            // buttonWybierzKontrahentaTab5
            // 
            this.buttonWybierzKontrahentaTab5.Location = new System.Drawing.Point(265, 20);
            this.buttonWybierzKontrahentaTab5.Name = "buttonWybierzKontrahentaTab5";
            this.buttonWybierzKontrahentaTab5.Size = new System.Drawing.Size(70, 24);
            this.buttonWybierzKontrahentaTab5.TabIndex = 2;
            this.buttonWybierzKontrahentaTab5.Text = "Wybierz";
            this.buttonWybierzKontrahentaTab5.UseVisualStyleBackColor = true;
            this.buttonWybierzKontrahentaTab5.Click += new System.EventHandler(this.buttonWybierzKontrahentaTab5_Click);
            // 
            // buttonResetujKontrahentaTab5
            // 
            this.buttonResetujKontrahentaTab5.Location = new System.Drawing.Point(337, 20);
            this.buttonResetujKontrahentaTab5.Name = "buttonResetujKontrahentaTab5";
            this.buttonResetujKontrahentaTab5.Size = new System.Drawing.Size(27, 24);
            this.buttonResetujKontrahentaTab5.TabIndex = 3;
            this.buttonResetujKontrahentaTab5.Text = "R";
            this.buttonResetujKontrahentaTab5.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.buttonResetujKontrahentaTab5, "Resetuj wybranego kontrahenta");
            this.buttonResetujKontrahentaTab5.Click += new System.EventHandler(this.buttonResetujKontrahentaTab5_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label30);
            this.groupBox6.Controls.Add(this.textBoxNazwaSchematu);
            this.groupBox6.Location = new System.Drawing.Point(20, 290);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(770, 60);
            this.groupBox6.TabIndex = 8;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Nazwa schematu";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(15, 27);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(37, 13);
            this.label30.TabIndex = 0;
            this.label30.Text = "Nazwa:";
            // 
            // textBoxNazwaSchematu
            // 
            this.textBoxNazwaSchematu.Location = new System.Drawing.Point(80, 24);
            this.textBoxNazwaSchematu.Name = "textBoxNazwaSchematu";
            this.textBoxNazwaSchematu.Size = new System.Drawing.Size(670, 20);
            this.textBoxNazwaSchematu.TabIndex = 1;
            // 
            // buttonWstecz5
            // 
            this.buttonWstecz5.Location = new System.Drawing.Point(580, 520);
            this.buttonWstecz5.Name = "buttonWstecz5";
            this.buttonWstecz5.Size = new System.Drawing.Size(100, 30);
            this.buttonWstecz5.TabIndex = 9;
            this.buttonWstecz5.Text = "< Wstecz";
            this.buttonWstecz5.UseVisualStyleBackColor = true;
            this.buttonWstecz5.Click += new System.EventHandler(this.buttonWstecz5_Click);
            // 
            // buttonDalej5
            // 
            this.buttonDalej5.Location = new System.Drawing.Point(690, 520);
            this.buttonDalej5.Name = "buttonDalej5";
            this.buttonDalej5.Size = new System.Drawing.Size(100, 30);
            this.buttonDalej5.TabIndex = 10;
            this.buttonDalej5.Text = "Zapisz";
            this.buttonDalej5.UseVisualStyleBackColor = true;
            this.buttonDalej5.Click += new System.EventHandler(this.buttonZapisz_Click);
            // 
            // Kolumna
            // 
            this.Kolumna.HeaderText = "Kolumna w pliku";
            this.Kolumna.Name = "Kolumna";
            this.Kolumna.ReadOnly = true;
            this.Kolumna.Width = 180;
            // 
            // Pole
            // 
            this.Pole.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Pole.HeaderText = "Pole dokumentu";
            this.Pole.Name = "Pole";
            // 
            // FormSchematImportu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(820, 600);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormSchematImportu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Schemat importu";
            this.Load += new System.EventHandler(this.FormSchematImportu_Load);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBoxUstawKhTab5.ResumeLayout(false);
            this.groupBoxUstawKhTab5.PerformLayout();
            this.groupBoxUstawieniaKh.ResumeLayout(false);
            this.groupBoxUstawieniaKh.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabPageUstawieniaKoncowe.ResumeLayout(false);
            this.tabPageUstawieniaKoncowe.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.tabPageUstawieniaDok.ResumeLayout(false);
            this.tabPageUstawieniaDok.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBoxPozycja.ResumeLayout(false);
            this.groupBoxPozycja.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBoxUstawieniaCSV.ResumeLayout(false);
            this.groupBoxUstawieniaCSV.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.tabPageSchemat.ResumeLayout(false);
            this.groupBoxFTP.ResumeLayout(false);
            this.groupBoxFTP.PerformLayout();
            this.groupBoxDysk.ResumeLayout(false);
            this.tabPagePliki.ResumeLayout(false);
            this.tabPagePliki.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
