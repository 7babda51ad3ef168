namespace zensatia
{
    partial class FormStarter
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelProfil = new System.Windows.Forms.Label();
            this.comboBoxProfil = new System.Windows.Forms.ComboBox();
            this.groupBoxLicencja = new System.Windows.Forms.GroupBox();
            this.labelNIP = new System.Windows.Forms.Label();
            this.textBoxNIP = new System.Windows.Forms.TextBox();
            this.labelKlucz = new System.Windows.Forms.Label();
            this.textBoxKlucz = new System.Windows.Forms.TextBox();
            this.groupBoxPolaczenie = new System.Windows.Forms.GroupBox();
            this.checkBoxAutomatycznie = new System.Windows.Forms.CheckBox();
            this.panelPolaczenie = new System.Windows.Forms.Panel();
            this.labelSerwer = new System.Windows.Forms.Label();
            this.textBoxSerwer = new System.Windows.Forms.TextBox();
            this.labelBaza = new System.Windows.Forms.Label();
            this.textBoxBaza = new System.Windows.Forms.TextBox();
            this.checkBoxAutentykacjaWindows = new System.Windows.Forms.CheckBox();
            this.labelUzytkownik = new System.Windows.Forms.Label();
            this.textBoxUzytkownik = new System.Windows.Forms.TextBox();
            this.labelHaslo = new System.Windows.Forms.Label();
            this.textBoxHaslo = new System.Windows.Forms.TextBox();
            this.labelOperator = new System.Windows.Forms.Label();
            this.textBoxOperator = new System.Windows.Forms.TextBox();
            this.labelHasloOperatora = new System.Windows.Forms.Label();
            this.textBoxHasloOperatora = new System.Windows.Forms.TextBox();
            this.buttonDemo = new System.Windows.Forms.Button();
            this.buttonUruchom = new System.Windows.Forms.Button();
            this.buttonAnuluj = new System.Windows.Forms.Button();
            this.groupBoxLicencja.SuspendLayout();
            this.groupBoxPolaczenie.SuspendLayout();
            this.panelPolaczenie.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelProfil
            // 
            this.labelProfil.AutoSize = true;
            this.labelProfil.Location = new System.Drawing.Point(12, 15);
            this.labelProfil.Name = "labelProfil";
            this.labelProfil.Size = new System.Drawing.Size(33, 13);
            this.labelProfil.TabIndex = 0;
            this.labelProfil.Text = "Profil:";
            // 
            // comboBoxProfil
            // 
            this.comboBoxProfil.FormattingEnabled = true;
            this.comboBoxProfil.Location = new System.Drawing.Point(113, 12);
            this.comboBoxProfil.Name = "comboBoxProfil";
            this.comboBoxProfil.Size = new System.Drawing.Size(259, 21);
            this.comboBoxProfil.TabIndex = 1;
            this.comboBoxProfil.SelectedIndexChanged += new System.EventHandler(this.comboBoxProfil_SelectedIndexChanged);
            // 
            // groupBoxLicencja
            // 
            this.groupBoxLicencja.Controls.Add(this.labelNIP);
            this.groupBoxLicencja.Controls.Add(this.textBoxNIP);
            this.groupBoxLicencja.Controls.Add(this.labelKlucz);
            this.groupBoxLicencja.Controls.Add(this.textBoxKlucz);
            this.groupBoxLicencja.Location = new System.Drawing.Point(12, 45);
            this.groupBoxLicencja.Name = "groupBoxLicencja";
            this.groupBoxLicencja.Size = new System.Drawing.Size(360, 80);
            this.groupBoxLicencja.TabIndex = 2;
            this.groupBoxLicencja.TabStop = false;
            this.groupBoxLicencja.Text = "Licencja";
            // 
            // labelNIP
            // 
            this.labelNIP.AutoSize = true;
            this.labelNIP.Location = new System.Drawing.Point(10, 25);
            this.labelNIP.Name = "labelNIP";
            this.labelNIP.Size = new System.Drawing.Size(28, 13);
            this.labelNIP.TabIndex = 0;
            this.labelNIP.Text = "NIP:";
            // 
            // textBoxNIP
            // 
            this.textBoxNIP.Location = new System.Drawing.Point(101, 22);
            this.textBoxNIP.Name = "textBoxNIP";
            this.textBoxNIP.Size = new System.Drawing.Size(250, 20);
            this.textBoxNIP.TabIndex = 1;
            // 
            // labelKlucz
            // 
            this.labelKlucz.AutoSize = true;
            this.labelKlucz.Location = new System.Drawing.Point(10, 51);
            this.labelKlucz.Name = "labelKlucz";
            this.labelKlucz.Size = new System.Drawing.Size(36, 13);
            this.labelKlucz.TabIndex = 2;
            this.labelKlucz.Text = "Klucz:";
            // 
            // textBoxKlucz
            // 
            this.textBoxKlucz.Location = new System.Drawing.Point(101, 48);
            this.textBoxKlucz.Name = "textBoxKlucz";
            this.textBoxKlucz.Size = new System.Drawing.Size(250, 20);
            this.textBoxKlucz.TabIndex = 3;
            // 
            // groupBoxPolaczenie
            // 
            this.groupBoxPolaczenie.Controls.Add(this.checkBoxAutomatycznie);
            this.groupBoxPolaczenie.Controls.Add(this.panelPolaczenie);
            this.groupBoxPolaczenie.Location = new System.Drawing.Point(12, 135);
            this.groupBoxPolaczenie.Name = "groupBoxPolaczenie";
            this.groupBoxPolaczenie.Size = new System.Drawing.Size(360, 240);
            this.groupBoxPolaczenie.TabIndex = 3;
            this.groupBoxPolaczenie.TabStop = false;
            this.groupBoxPolaczenie.Text = "Połączenie z ERP";
            // 
            // checkBoxAutomatycznie
            // 
            this.checkBoxAutomatycznie.AutoSize = true;
            this.checkBoxAutomatycznie.Location = new System.Drawing.Point(10, 22);
            this.checkBoxAutomatycznie.Name = "checkBoxAutomatycznie";
            this.checkBoxAutomatycznie.Size = new System.Drawing.Size(146, 17);
            this.checkBoxAutomatycznie.TabIndex = 0;
            this.checkBoxAutomatycznie.Text = "Ustawienia automatyczne";
            this.checkBoxAutomatycznie.UseVisualStyleBackColor = true;
            this.checkBoxAutomatycznie.CheckedChanged += new System.EventHandler(this.checkBoxAutomatycznie_CheckedChanged);
            // 
            // panelPolaczenie
            // 
            this.panelPolaczenie.Controls.Add(this.labelSerwer);
            this.panelPolaczenie.Controls.Add(this.textBoxSerwer);
            this.panelPolaczenie.Controls.Add(this.labelBaza);
            this.panelPolaczenie.Controls.Add(this.textBoxBaza);
            this.panelPolaczenie.Controls.Add(this.checkBoxAutentykacjaWindows);
            this.panelPolaczenie.Controls.Add(this.labelUzytkownik);
            this.panelPolaczenie.Controls.Add(this.textBoxUzytkownik);
            this.panelPolaczenie.Controls.Add(this.labelHaslo);
            this.panelPolaczenie.Controls.Add(this.textBoxHaslo);
            this.panelPolaczenie.Controls.Add(this.labelOperator);
            this.panelPolaczenie.Controls.Add(this.textBoxOperator);
            this.panelPolaczenie.Controls.Add(this.labelHasloOperatora);
            this.panelPolaczenie.Controls.Add(this.textBoxHasloOperatora);
            this.panelPolaczenie.Location = new System.Drawing.Point(3, 45);
            this.panelPolaczenie.Name = "panelPolaczenie";
            this.panelPolaczenie.Size = new System.Drawing.Size(354, 190);
            this.panelPolaczenie.TabIndex = 1;
            // 
            // labelSerwer
            // 
            this.labelSerwer.AutoSize = true;
            this.labelSerwer.Location = new System.Drawing.Point(7, 6);
            this.labelSerwer.Name = "labelSerwer";
            this.labelSerwer.Size = new System.Drawing.Size(65, 13);
            this.labelSerwer.TabIndex = 0;
            this.labelSerwer.Text = "Serwer SQL:";
            // 
            // textBoxSerwer
            // 
            this.textBoxSerwer.Location = new System.Drawing.Point(98, 3);
            this.textBoxSerwer.Name = "textBoxSerwer";
            this.textBoxSerwer.Size = new System.Drawing.Size(250, 20);
            this.textBoxSerwer.TabIndex = 1;
            // 
            // labelBaza
            // 
            this.labelBaza.AutoSize = true;
            this.labelBaza.Location = new System.Drawing.Point(7, 32);
            this.labelBaza.Name = "labelBaza";
            this.labelBaza.Size = new System.Drawing.Size(34, 13);
            this.labelBaza.TabIndex = 2;
            this.labelBaza.Text = "Baza:";
            // 
            // textBoxBaza
            // 
            this.textBoxBaza.Location = new System.Drawing.Point(98, 29);
            this.textBoxBaza.Name = "textBoxBaza";
            this.textBoxBaza.Size = new System.Drawing.Size(250, 20);
            this.textBoxBaza.TabIndex = 3;
            // 
            // checkBoxAutentykacjaWindows
            // 
            this.checkBoxAutentykacjaWindows.AutoSize = true;
            this.checkBoxAutentykacjaWindows.Location = new System.Drawing.Point(98, 55);
            this.checkBoxAutentykacjaWindows.Name = "checkBoxAutentykacjaWindows";
            this.checkBoxAutentykacjaWindows.Size = new System.Drawing.Size(134, 17);
            this.checkBoxAutentykacjaWindows.TabIndex = 4;
            this.checkBoxAutentykacjaWindows.Text = "Autentykacja Windows";
            this.checkBoxAutentykacjaWindows.UseVisualStyleBackColor = true;
            // 
            // labelUzytkownik
            // 
            this.labelUzytkownik.AutoSize = true;
            this.labelUzytkownik.Location = new System.Drawing.Point(7, 84);
            this.labelUzytkownik.Name = "labelUzytkownik";
            this.labelUzytkownik.Size = new System.Drawing.Size(84, 13);
            this.labelUzytkownik.TabIndex = 5;
            this.labelUzytkownik.Text = "Użytkownik SQL:";
            // 
            // textBoxUzytkownik
            // 
            this.textBoxUzytkownik.Location = new System.Drawing.Point(98, 81);
            this.textBoxUzytkownik.Name = "textBoxUzytkownik";
            this.textBoxUzytkownik.Size = new System.Drawing.Size(250, 20);
            this.textBoxUzytkownik.TabIndex = 6;
            // 
            // labelHaslo
            // 
            this.labelHaslo.AutoSize = true;
            this.labelHaslo.Location = new System.Drawing.Point(7, 110);
            this.labelHaslo.Name = "labelHaslo";
            this.labelHaslo.Size = new System.Drawing.Size(58, 13);
            this.labelHaslo.TabIndex = 7;
            this.labelHaslo.Text = "Hasło SQL:";
            // 
            // textBoxHaslo
            // 
            this.textBoxHaslo.Location = new System.Drawing.Point(98, 107);
            this.textBoxHaslo.Name = "textBoxHaslo";
            this.textBoxHaslo.PasswordChar = '*';
            this.textBoxHaslo.Size = new System.Drawing.Size(250, 20);
            this.textBoxHaslo.TabIndex = 8;
            // 
            // labelOperator
            // 
            this.labelOperator.AutoSize = true;
            this.labelOperator.Location = new System.Drawing.Point(7, 136);
            this.labelOperator.Name = "labelOperator";
            this.labelOperator.Size = new System.Drawing.Size(51, 13);
            this.labelOperator.TabIndex = 9;
            this.labelOperator.Text = "Operator:";
            // 
            // textBoxOperator
            // 
            this.textBoxOperator.Location = new System.Drawing.Point(98, 133);
            this.textBoxOperator.Name = "textBoxOperator";
            this.textBoxOperator.Size = new System.Drawing.Size(250, 20);
            this.textBoxOperator.TabIndex = 10;
            // 
            // labelHasloOperatora
            // 
            this.labelHasloOperatora.AutoSize = true;
            this.labelHasloOperatora.Location = new System.Drawing.Point(7, 162);
            this.labelHasloOperatora.Name = "labelHasloOperatora";
            this.labelHasloOperatora.Size = new System.Drawing.Size(85, 13);
            this.labelHasloOperatora.TabIndex = 11;
            this.labelHasloOperatora.Text = "Hasło operatora:";
            // 
            // textBoxHasloOperatora
            // 
            this.textBoxHasloOperatora.Location = new System.Drawing.Point(98, 159);
            this.textBoxHasloOperatora.Name = "textBoxHasloOperatora";
            this.textBoxHasloOperatora.PasswordChar = '*';
            this.textBoxHasloOperatora.Size = new System.Drawing.Size(250, 20);
            this.textBoxHasloOperatora.TabIndex = 12;
            // 
            // buttonDemo
            // 
            this.buttonDemo.Location = new System.Drawing.Point(12, 386);
            this.buttonDemo.Name = "buttonDemo";
            this.buttonDemo.Size = new System.Drawing.Size(100, 25);
            this.buttonDemo.TabIndex = 6;
            this.buttonDemo.Text = "Tryb demo";
            this.buttonDemo.UseVisualStyleBackColor = true;
            this.buttonDemo.Click += new System.EventHandler(this.buttonDemo_Click);
            // 
            // buttonUruchom
            // 
            this.buttonUruchom.Location = new System.Drawing.Point(191, 386);
            this.buttonUruchom.Name = "buttonUruchom";
            this.buttonUruchom.Size = new System.Drawing.Size(90, 25);
            this.buttonUruchom.TabIndex = 4;
            this.buttonUruchom.Text = "Uruchom";
            this.buttonUruchom.UseVisualStyleBackColor = true;
            this.buttonUruchom.Click += new System.EventHandler(this.buttonUruchom_Click);
            // 
            // buttonAnuluj
            // 
            this.buttonAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAnuluj.Location = new System.Drawing.Point(287, 386);
            this.buttonAnuluj.Name = "buttonAnuluj";
            this.buttonAnuluj.Size = new System.Drawing.Size(85, 25);
            this.buttonAnuluj.TabIndex = 5;
            this.buttonAnuluj.Text = "Anuluj";
            this.buttonAnuluj.UseVisualStyleBackColor = true;
            // 
            // FormStarter
            // 
            this.AcceptButton = this.buttonUruchom;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonAnuluj;
            this.ClientSize = new System.Drawing.Size(384, 423);
            this.Controls.Add(this.labelProfil);
            this.Controls.Add(this.comboBoxProfil);
            this.Controls.Add(this.groupBoxLicencja);
            this.Controls.Add(this.groupBoxPolaczenie);
            this.Controls.Add(this.buttonUruchom);
            this.Controls.Add(this.buttonAnuluj);
            this.Controls.Add(this.buttonDemo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormStarter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Importer dokumentów - uruchomienie";
            this.groupBoxLicencja.ResumeLayout(false);
            this.groupBoxLicencja.PerformLayout();
            this.groupBoxPolaczenie.ResumeLayout(false);
            this.groupBoxPolaczenie.PerformLayout();
            this.panelPolaczenie.ResumeLayout(false);
            this.panelPolaczenie.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelProfil;
        private System.Windows.Forms.ComboBox comboBoxProfil;
        private System.Windows.Forms.GroupBox groupBoxLicencja;
        private System.Windows.Forms.Label labelNIP;
        private System.Windows.Forms.TextBox textBoxNIP;
        private System.Windows.Forms.Label labelKlucz;
        private System.Windows.Forms.TextBox textBoxKlucz;
        private System.Windows.Forms.GroupBox groupBoxPolaczenie;
        private System.Windows.Forms.CheckBox checkBoxAutomatycznie;
        private System.Windows.Forms.Panel panelPolaczenie;
        private System.Windows.Forms.Label labelSerwer;
        private System.Windows.Forms.TextBox textBoxSerwer;
        private System.Windows.Forms.Label labelBaza;
        private System.Windows.Forms.TextBox textBoxBaza;
        private System.Windows.Forms.CheckBox checkBoxAutentykacjaWindows;
        private System.Windows.Forms.Label labelUzytkownik;
        private System.Windows.Forms.TextBox textBoxUzytkownik;
        private System.Windows.Forms.Label labelHaslo;
        private System.Windows.Forms.TextBox textBoxHaslo;
        private System.Windows.Forms.Label labelOperator;
        private System.Windows.Forms.TextBox textBoxOperator;
        private System.Windows.Forms.Label labelHasloOperatora;
        private System.Windows.Forms.TextBox textBoxHasloOperatora;
        private System.Windows.Forms.Button buttonDemo;
        private System.Windows.Forms.Button buttonUruchom;
        private System.Windows.Forms.Button buttonAnuluj;
    }
}
