/*
 * Runs the start window, which collects a run profile, a NIP and a license key, connects to the
 * ERP through NormeTorCore, and checks the NIP and the license before closing with OK. Profiles
 * are XML files in UstawieniaGlobalne.FolderProfili. Their names fill the combo box at
 * construction, and choosing one loads that file into the controls through UstawProfil.
 * PobierzProfil reads the controls back into a new profile. Both start buttons go through Uruchom,
 * which on success stores the connection in UstawieniaGlobalne.ERPHelper, sets demo and nip, and
 * saves a named profile.
 */
using NormeTor;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using zenrilor.PreEncjeERP;

namespace zensatia
{
    /// <summary>
    /// Okno startowe: profil uruchomienia, NIP i klucz licencji albo tryb demo. Po udanym starcie
    /// UstawieniaGlobalne.ERPHelper jest połączony z ERP, a demo i nip są ustawione dla Main.
    /// </summary>
    public partial class FormStarter : Form
    {
        /// <summary>
        /// Holds "demo" only after a demo start and is empty otherwise; both fields stay empty if
        /// the window closes without a successful start.
        /// </summary>
        public string demo = "";
        public string nip = "";

        public FormStarter()
        {
            InitializeComponent();

            if (Directory.Exists(UstawieniaGlobalne.FolderProfili))
                comboBoxProfil.Items.AddRange(Directory.GetFiles(UstawieniaGlobalne.FolderProfili, "*.xml").Select(Path.GetFileNameWithoutExtension).ToArray());

            // Fills the controls from a fresh profile's default values; no file is read here.
            UstawProfil(new ProfilUruchomienia());
        }

        private void UstawProfil(ProfilUruchomienia profil)
        {
            textBoxNIP.Text = profil.NIP;
            textBoxKlucz.Text = profil.Klucz;
            checkBoxAutomatycznie.Checked = profil.UstawieniaAutomatyczne;
            textBoxSerwer.Text = profil.SQL_Server;
            textBoxBaza.Text = profil.SQL_Baza;
            checkBoxAutentykacjaWindows.Checked = profil.SQL_Autentykacja;
            textBoxUzytkownik.Text = profil.SQL_User;
            textBoxHaslo.Text = profil.SQL_Pass;
            textBoxOperator.Text = profil.Sub_Operator;
            textBoxHasloOperatora.Text = profil.Sub_Pass;
            // Applies the same rule as the checkbox handler, so loading an automatic profile also
            // locks the connection fields.
            panelPolaczenie.Enabled = !profil.UstawieniaAutomatyczne;
        }

        private ProfilUruchomienia PobierzProfil()
        {
            // Trims the name, NIP and key but leaves the connection fields exactly as typed. An
            // empty cleaned name means the profile is not saved after start.
            return new ProfilUruchomienia
            {
                Nazwa = Funkcje.CzyscDlaNazwyPliku(comboBoxProfil.Text.Trim()),
                NIP = textBoxNIP.Text.Trim(),
                Klucz = textBoxKlucz.Text.Trim(),
                UstawieniaAutomatyczne = checkBoxAutomatycznie.Checked,
                SQL_Server = textBoxSerwer.Text,
                SQL_Baza = textBoxBaza.Text,
                SQL_Autentykacja = checkBoxAutentykacjaWindows.Checked,
                SQL_User = textBoxUzytkownik.Text,
                SQL_Pass = textBoxHaslo.Text,
                Sub_Operator = textBoxOperator.Text,
                Sub_Pass = textBoxHasloOperatora.Text
            };
        }

        private void comboBoxProfil_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                XmlSerializer reader = new XmlSerializer(typeof(ProfilUruchomienia));
                // Appends the name straight to FolderProfili, so that value must end with a
                // separator for the file to be found inside the folder.
                using (FileStream file = new FileStream(UstawieniaGlobalne.FolderProfili + comboBoxProfil.Text + ".xml", FileMode.Open, FileAccess.Read))
                {
                    UstawProfil((ProfilUruchomienia)reader.Deserialize(file));
                }
            }
            catch (Exception ex)
            {
                // On a missing or malformed file the controls keep their previous values.
                MessageBox.Show("Nie udało się wczytać profilu.\n\n" + ex.Message, "Błąd profilu", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void checkBoxAutomatycznie_CheckedChanged(object sender, EventArgs e)
        {
            // przy ustawieniach automatycznych NormeTorCore.Uruchom pomija dane bazy i operatora
            panelPolaczenie.Enabled = !checkBoxAutomatycznie.Checked;
        }

        private void buttonUruchom_Click(object sender, EventArgs e)
        {
            // Typing "demo" here follows the same path as the Demo button, because Uruchom only
            // sees the string.
            Uruchom(textBoxNIP.Text.Trim());
        }

        private void buttonDemo_Click(object sender, EventArgs e)
        {
            Uruchom("demo");
        }

        /// <summary>
        /// Łączy z ERP według profilu, sprawdza NIP podmiotu i licencję. Przy odmowie zamyka sesję,
        /// pokazuje komunikat i okno zostaje otwarte; "demo" przechodzi bez licencji.
        /// </summary>
        private void Uruchom(string nipLicencji)
        {
            ProfilUruchomienia profil = PobierzProfil();
            NormeTorCore erp = new NormeTorCore();
            try
            {
                erp.Uruchom(profil.UstawieniaAutomatyczne, profil.SQL_Server, profil.SQL_Baza, profil.SQL_Autentykacja, profil.SQL_User, profil.SQL_Pass, profil.Sub_Operator, profil.Sub_Pass);
            }
            catch (Exception ex)
            {
                // Nothing has been stored yet, so returning leaves the window open with no state
                // changed.
                MessageBox.Show(ex.Message, "Błąd połączenia z ERP", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (!erp.CzyPoprawnyNIP(nipLicencji))
            {
                erp.Zakoncz();
                MessageBox.Show("NIP licencji nie jest NIP-em podmiotu, z którym połączono.", "Błędny NIP", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Set before the check and left set even when the license is rejected.
            UstawieniaGlobalne.PodanyKlucz = profil.Klucz;
            // Demo still calls CzyWaznaLicencja but ignores its result. For example, with "demo"
            // and an invalid license, true && false gives false, so the start continues.
            if (!UstawieniaGlobalne.CzyWaznaLicencja(nipLicencji) && nipLicencji != "demo")
            {
                erp.Zakoncz();
                MessageBox.Show("Brak ważnej licencji dla tego NIP-u i klucza.", "Licencja nieważna", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            UstawieniaGlobalne.ERPHelper = erp;
            demo = nipLicencji == "demo" ? "demo" : "";
            // Taken from NipLicencji, not from the typed NIP.
            nip = UstawieniaGlobalne.NipLicencji;

            // profil z nazwą zapisuje się po udanym starcie
            if (profil.Nazwa != "")
            {
                Directory.CreateDirectory(UstawieniaGlobalne.FolderProfili);
                // FileMode.Create overwrites an existing profile with the same name.
                using (FileStream file = new FileStream(UstawieniaGlobalne.FolderProfili + profil.Nazwa + ".xml", FileMode.Create))
                {
                    new XmlSerializer(typeof(ProfilUruchomienia)).Serialize(file, profil);
                }
            }

            // Setting OK before Close is what tells the caller that the ERP connection and the
            // fields are ready.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
