/*
 * Drives the settings steps of a form that builds an import schema held in tworzonySchemat: the
 * source folder or FTP server, CSV parsing options, the Excel sheet, a fixed product or contractor
 * symbol, and the column-to-field mapping typed into dataGridView1. Event handlers copy control
 * state into tworzonySchemat, which every method here reads and writes. WczytajPlikDlaSchematu
 * loads a sample file for mapping and picks WczytajCSV or WczytajExcel by source type, file type
 * and extension. The flags ZmianaCheckBoxa, WczytywanieArkusza and UI_WczytywanieSchematu keep
 * handlers from reacting to changes made by code. PobierzSchemat must run before the mapped list
 * is checked, because only it rebuilds that list from the grid.
 */
using zenrilor.PreEncjeERP;
using InsERT;
using PT = zensatia.Properties.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace zensatia
{
    public partial class FormSchematImportu : Form
    {
        /// <summary>
        /// Lets the user pick a source folder, starting at the folder remembered in application
        /// settings. The folder is accepted only if it holds at least one file with an extension
        /// the schema's file type can read.
        /// </summary>
        private void OtworzWyborFolderu()
        {
            using FolderBrowserDialog folderDialog = new FolderBrowserDialog();
            folderDialog.ShowNewFolderButton = true;

            // Reading the saved setting is wrapped so a broken setting cannot stop the dialog. An
            // empty string means no folder has been remembered yet, and the dialog then opens at
            // its default location.
            try
            {
                if (PT.Default.lastRootFolder != "")
                    folderDialog.SelectedPath = PT.Default.lastRootFolder;
            }
            catch (Exception) { }

            if (folderDialog.ShowDialog() == DialogResult.OK)
            {
                // Saving the choice is best effort: a failure to write settings is swallowed, and
                // the folder check still runs.
                try
                {
                    PT.Default.lastRootFolder = folderDialog.SelectedPath;
                    PT.Default.Save();
                }
                catch (Exception) { }

                bool folderZawieraPliki = false;
                // For XML and Schemat any of seven extensions counts. For example, a folder
                // holding only one .epp file gives a total of 1, so it is accepted.
                if (tworzonySchemat.TypPliku == ETypPliku.XML || tworzonySchemat.TypPliku == ETypPliku.Schemat)
                {
                    if ( // XML/CSV/TXT/ISDOC/FPP/EPP/EDI
                         (Directory.GetFiles(folderDialog.SelectedPath.ToLower(), "*.xml").Length + 
                        Directory.GetFiles(folderDialog.SelectedPath.ToLower(), "*.csv").Length +
                        Directory.GetFiles(folderDialog.SelectedPath.ToLower(), "*.txt").Length + 
                        Directory.GetFiles(folderDialog.SelectedPath.ToLower(), "*.isdoc").Length +
                        Directory.GetFiles(folderDialog.SelectedPath.ToLower(), "*.fpp").Length +
                        Directory.GetFiles(folderDialog.SelectedPath.ToLower(), "*.epp").Length +
                        Directory.GetFiles(folderDialog.SelectedPath.ToLower(), "*.edi").Length) > 0)
                    {
                        folderZawieraPliki = true;
                        SchematZrobiony = false;
                    }
                }

                // For JedenPlik_JedenDokument only CSV, TXT, XLS and XLSX count. A file type that
                // matches neither branch leaves folderZawieraPliki false, so its folder is
                // rejected.
                if (tworzonySchemat.TypPliku == ETypPliku.JedenPlik_JedenDokument)
                {
                    if ( // CSV/TXT/XLS/XLSX
                         (Directory.GetFiles(folderDialog.SelectedPath.ToLower(), "*.csv").Length +
                        Directory.GetFiles(folderDialog.SelectedPath.ToLower(), "*.txt").Length +
                        Directory.GetFiles(folderDialog.SelectedPath.ToLower(), "*.xls").Length +
                        Directory.GetFiles(folderDialog.SelectedPath.ToLower(), "*.xlsx").Length) > 0)
                    {
                        folderZawieraPliki = true;
                        SchematZrobiony = false;
                    }
                }


                // The schema path and the text box are updated together only on success. On
                // rejection the schema path is cleared, while textBoxSciezka keeps its previous
                // text.
                if (folderZawieraPliki)
                {
                    SchematZrobiony = false;
                    tworzonySchemat.Sciezka = folderDialog.SelectedPath;
                    textBoxSciezka.Text = folderDialog.SelectedPath;
                }
                else
                {
                    tworzonySchemat.Sciezka = "";
                    MessageBox.Show("Wybrany folder nie zawiera plików o wybranym rozszerzeniu. Wgraj pliki do wybranego folderu lub wybierz inny.", "Nie znaleziono plików", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // The dialog is disposed here, and by its using declaration when Directory.GetFiles
            // throws (for example a folder without read access).
            folderDialog.Dispose();
        }
 
        /// <summary>
        /// Keeps the two source checkboxes mutually exclusive. Setting checkBoxFTP raises its
        /// handler, which sees ZmianaCheckBoxa already set and does not mirror back. That nested
        /// call refreshes the group boxes and clears the flag, and this handler then refreshes them
        /// again.
        /// </summary>
        private void checkBoxDysk_CheckedChanged(object sender, EventArgs e)
        {
            if (!ZmianaCheckBoxa)
            {
                ZmianaCheckBoxa = true;
                checkBoxFTP.Checked = !checkBoxDysk.Checked;
            }
            // Runs on every change, user or programmatic, so one click refreshes the group boxes
            // twice. The second run sees both checkboxes in their final states.
            Etap2_ZmienGroupBoxy();
        }

        /// <summary>
        /// Mirror of the disk handler, with the roles of the two checkboxes swapped.
        /// </summary>
        private void checkBoxFTP_CheckedChanged(object sender, EventArgs e)
        {
            if (!ZmianaCheckBoxa)
            {
                ZmianaCheckBoxa = true;
                checkBoxDysk.Checked = !checkBoxFTP.Checked;
            }

            Etap2_ZmienGroupBoxy();
        }

        /// <summary>
        /// Enables only the group box of the checked source and records the source type in the
        /// schema. Any state other than disk checked counts as FTP.
        /// </summary>
        private void Etap2_ZmienGroupBoxy()
        {
            groupBoxDysk.Enabled = checkBoxDysk.Checked;
            groupBoxFTP.Enabled = checkBoxFTP.Checked;

            if (checkBoxDysk.Checked)
            {
                tworzonySchemat.TypZrodla = ETypZrodla.DyskLokalny;
                // Switching to local disk drops the stored FTP connection data and shows the
                // disconnected status. The path is cleared only when the text box is blank, so a
                // folder chosen earlier survives the switch.
                tworzonySchemat.DanePolaczeniaFTP = null;
                labelStatusPolaczeniaFTP.Text = "Niepołączony";
                if (String.IsNullOrWhiteSpace(textBoxSciezka.Text))
                    tworzonySchemat.Sciezka = "";
            }
            else
            {
                tworzonySchemat.TypZrodla = ETypZrodla.FTP;
            }

            // Clearing the flag here lets the checkbox handlers mirror the next user click again.
            ZmianaCheckBoxa = false;
        }


        /// <summary>
        /// Loads the sample file for mapping. Any failure is shown in a message box instead of
        /// being passed on, so the form stays open.
        /// </summary>
        private void Etap3()
        {
            try
            {
                WczytajPlikDlaSchematu();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wystąpił błąd podczas wczytywania pliku:\n\n" + ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The contractor settings group is shown only for XML and Schemat. If a fixed contractor
        /// symbol is already chosen, those settings are disabled, matching the Tab5 picker, which
        /// sets that contractor on every document.
        /// </summary>
        private void Etap5()
        {
            if (tworzonySchemat.TypPliku == ETypPliku.XML || tworzonySchemat.TypPliku == ETypPliku.Schemat)
            {
                this.groupBoxUstawKhTab5.Visible = true;

                if (!String.IsNullOrWhiteSpace(tworzonySchemat.KontrahentWybrany_Symbol))
                {
                    this.groupBoxUstawieniaKh.Enabled = false;
                }
            }
            else
            {
                this.groupBoxUstawKhTab5.Visible = false;
            }

            // Marks the schema as complete for every file type, whichever branch ran.
            SchematZrobiony = true;
        }


        /// <summary>
        /// Rebuilds the CSV settings from the controls on each call, replacing any earlier
        /// CsvUstawienia object.
        /// </summary>
        private void WczytajUstawieniaCsvDoSchematu()
        {
            tworzonySchemat.CsvUstawienia = new CsvUstawienia();
            tworzonySchemat.CsvUstawienia.Kodowanie = comboBoxCsvKodowanie.Text;
            tworzonySchemat.CsvUstawienia.PierwszyWierszNaglowkiem = checkBoxCsvPierwszyJakoNaglowek.Checked;

            // Takes the first character of the manual box when the manual checkbox is ticked,
            // otherwise of the combo text. First() throws InvalidOperationException when that text
            // is empty.
            tworzonySchemat.CsvUstawienia.SeparatorTekstu = checkBoxCsvSepRecznyTekstu.Checked ? textBoxCsvSepRecznyTekstu.Text.First() : comboBoxCsvSeparatorTekstu.Text.First();

            // The radio buttons are tested in this order. A manual column separator also keeps
            // only its first character, so "|;" gives '|'.
            if (radioButtonPrzecinek.Checked)
                tworzonySchemat.CsvUstawienia.SeparatorKolumn = ',';
            else if (radioButtonSpacja.Checked)
                tworzonySchemat.CsvUstawienia.SeparatorKolumn = ' ';
            else if (radioButtonSrednik.Checked)
                tworzonySchemat.CsvUstawienia.SeparatorKolumn = ';';
            else if (radioButtonTabulator.Checked)
                tworzonySchemat.CsvUstawienia.SeparatorKolumn = '\t';
            else if (radioButtonRecznyKolumn.Checked)
                tworzonySchemat.CsvUstawienia.SeparatorKolumn = textBoxCsvSepRecznyKolumn.Text.First();
        }
        #region Parametry-Separator
        /// <summary>
        /// Picking a value from the list switches off the manual text separator, so the combo value
        /// is the one read when the CSV settings are collected.
        /// </summary>
        private void comboBoxCsvSeparatorTekstu_SelectedIndexChanged(object sender, EventArgs e)
        {
            checkBoxCsvSepRecznyTekstu.Checked = false;
        }
        /// <summary>
        /// The manual column separator box is editable only while the manual radio button is
        /// checked.
        /// </summary>
        private void radioButtonCsvSeparatorKolumn_CheckedChanged(object sender, EventArgs e)
        {
            textBoxCsvSepRecznyKolumn.Enabled = radioButtonRecznyKolumn.Checked;
        }
        /// <summary>
        /// The manual text separator box is editable only while its checkbox is ticked.
        /// </summary>
        private void checkBoxCsvSepRecznyTekstu_CheckedChanged(object sender, EventArgs e)
        {
            textBoxCsvSepRecznyTekstu.Enabled = checkBoxCsvSepRecznyTekstu.Checked;
        }
        #endregion

        /// <summary>
        /// SelectedIndex counts from 0 and the sheet number from 1, so the first sheet (index 0) is
        /// stored as 1. While WczytywanieArkusza is set, nothing is reloaded.
        /// </summary>
        private void comboBoxArkuszExcela_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!WczytywanieArkusza)
            {
                try
                {
                    tworzonySchemat.NrArkuszaExcel = comboBoxArkuszExcela.SelectedIndex + 1;
                    WczytajPlikDlaSchematu();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Wystąpił błąd:\n\n" + ex.Message);
                }
            }
        }

        #region Ustawianie stałych pól na schemacie
        /// <summary>
        /// A fixed product may be chosen only when no grid column is mapped to Towar_Symbol. The
        /// mapping is re-read from the grid first so the check sees the current choices.
        /// </summary>
        private void buttonWybierzTowar_Click(object sender, EventArgs e)
        {
            try
            {
                // Zaktualizowanie zmapowanych pól
                PobierzSchemat();

                if (tworzonySchemat.ListaZmapowanychPolSchematu.Any(p => p.WybranePole.Pole == EPoleSchematu.Towar_Symbol))
                {
                    MessageBox.Show("Na schemcie wybrano pole, które pobiera informacje o towarze z pliku, dlatego nie można wybrać ręcznie towaru.", "Nie można wybrać towaru ręcznie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // Opens a single-selection list. The loop copies the first selected symbol and
                    // stops. If nothing is selected, the symbol is unchanged and the text box
                    // shows the previous value.
                    TowaryLista wybierz = UstawieniaGlobalne.ERPHelper.Towary.TwManager.Wybierz();
                    wybierz.MultiSelekcja = false;
                    wybierz.Wyswietl();
                    foreach (Towar towar in wybierz.ZaznaczoneTowary())
                    {
                        tworzonySchemat.TowarWybrany_Symbol = towar.Symbol;
                        // Zamknij is called on the product object after its symbol has been
                        // copied.
                        towar.Zamknij();
                        break; // tak, żeby tylko raz była pobierany towar
                    }
                    textBoxSymbolTowaru.Text = tworzonySchemat.TowarWybrany_Symbol;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wystąpił błąd:\n\n" + ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same flow as the product picker, but blocked when any column is mapped to Klient_Symbol.
        /// </summary>
        private void buttonWybierzKontrahenta_Click(object sender, EventArgs e)
        {
            try
            {
                // Zaktualizowanie zmapowanych pól
                PobierzSchemat();

                if (tworzonySchemat.ListaZmapowanychPolSchematu.Any(p => p.WybranePole.Pole == EPoleSchematu.Klient_Symbol))
                {
                    MessageBox.Show("Na schemcie wybrano pole, które pobiera informacje o kontrahencie z pliku, dlatego nie można wybrać ręcznie kontrahenta.", "Nie można wybrać kontrahenta ręcznie", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // Nothing selected leaves the stored contractor symbol as it was.
                    KontrahenciLista wybierz = UstawieniaGlobalne.ERPHelper.Klienci.KhManager.Wybierz();
                    wybierz.MultiSelekcja = false;
                    wybierz.Wyswietl();
                    foreach (Kontrahent kontrahent in wybierz.ZaznaczeniKontrahenci())
                    {
                        tworzonySchemat.KontrahentWybrany_Symbol = kontrahent.Symbol;
                        kontrahent.Zamknij();
                        break; // tak, żeby tylko raz był pobierany kontrahent
                    }
                    textBoxSymbolKontrahenta.Text = tworzonySchemat.KontrahentWybrany_Symbol;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wystąpił błąd:\n\n" + ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rebuilds the mapping from the second cell of each grid row, using the row index as
        /// NrKolumny; for example, row 3 maps file column 3. Rows whose cell is null get no entry.
        /// The cast throws InvalidCastException if that cell is not a combo cell.
        /// </summary>
        private void PobierzSchemat()
        {
            tworzonySchemat.ListaZmapowanychPolSchematu = new List<ZmapowanePoleSchematu>();
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                DataGridViewComboBoxCell dataGridViewCellValue = (DataGridViewComboBoxCell)dataGridView1.Rows[i].Cells[1];
                if (dataGridViewCellValue.Value != null)
                {
                    ZmapowanePoleSchematu zPole = new ZmapowanePoleSchematu();
                    zPole.NrKolumny = i;
                    // Matches the cell value to a field by its enum name. If no field matches,
                    // FirstOrDefault leaves WybranePole null.
                    zPole.WybranePole = PoleSchematu.Wszystkie(false).Where(p => p.Pole.ToString() == dataGridViewCellValue.Value.ToString()).FirstOrDefault();

                    tworzonySchemat.ListaZmapowanychPolSchematu.Add(zPole);
                }
            }
        }
        #endregion

        /// <summary>
        /// Throws with the names of fields mapped to more than one column, ignoring Pomin. For
        /// example, two columns mapped to Towar_Symbol and three to Pomin yield one duplicate name.
        /// It reads the list rebuilt by PobierzSchemat.
        /// </summary>
        private void SprawdzDuplikatySchematu()
        {
            IEnumerable<string> duplikaty = tworzonySchemat.ListaZmapowanychPolSchematu.Where(x => x.WybranePole.Pole != EPoleSchematu.Pomin)
                                   .GroupBy(x => x.WybranePole.Pole)
                                   .Where(g => g.Count() > 1).Select(g => g.First().WybranePole.Nazwa);

            // Count() runs the query once and String.Join runs it again to build the message.
            if (duplikaty.Count() > 0)
                throw new Exception("Na schemacie znajdują się pola użyte kilkukrotnie.\nZduplikowane, to:\n" + String.Join("\n", duplikaty));
        }

        /// <summary>
        /// Opens the external specification document in the default browser.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.vendor.example/specyfikacja_xml.pdf");
        }

        private void linkLabelPreEncje_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("https://code.vendor.example/preEncje.net");
        }

        private void linkLabelErpLinkerEdiXml_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("https://code.vendor.example/erpLinker-EDI-XML");
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Enables each option only for the document types it applies to. If the selected item is
        /// not of the expected type, all three checkboxes keep their state.
        /// </summary>
        private void comboBoxTypDokumentu_SelectedIndexChanged(object sender, EventArgs e)
        {
            NormeTor.TypyDokumentow_HandloMag typDok = comboBoxTypDokumentu.SelectedItem as NormeTor.TypyDokumentow_HandloMag;

            if (typDok != null)
            {
                if (typDok.Typ == ETypDokumentu_HandloMag.PW)
                    checkBoxUsuwajPoprzedniePW.Enabled = true;
                else
                    checkBoxUsuwajPoprzedniePW.Enabled = false;

                if (typDok.Typ == ETypDokumentu_HandloMag.ZK)
                    checkBoxRezerwujStanyZK.Enabled = true;
                else
                    checkBoxRezerwujStanyZK.Enabled = false;

                if (typDok.Typ == ETypDokumentu_HandloMag.FS
                    || typDok.Typ == ETypDokumentu_HandloMag.FSzal
                    || typDok.Typ == ETypDokumentu_HandloMag.FS_k
                    || typDok.Typ == ETypDokumentu_HandloMag.WZ
                    || typDok.Typ == ETypDokumentu_HandloMag.ZD)
                    checkBoxPomijajRezerwacje.Enabled = true;
                else
                    checkBoxPomijajRezerwacje.Enabled = false;
            }
        }



        #region Tab FTP
        /// <summary>
        /// Pressing Enter in an FTP text box calls the connect handler directly, with null sender
        /// and event args.
        /// </summary>
        private void textBoxFTP_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                buttonFTP_Polacz_Click(null, null);
        }
        #endregion

        /// <summary>
        /// Removes the fixed product, so it is no longer taken from the schema.
        /// </summary>
        private void buttonResetujWybranyTowar_Click(object sender, EventArgs e)
        {
            tworzonySchemat.TowarWybrany_Symbol = null;
            textBoxSymbolTowaru.Text = "";
        }

        private void buttonResetujWybranegoKontrahenta_Click(object sender, EventArgs e)
        {
            tworzonySchemat.KontrahentWybrany_Symbol = null;
            textBoxSymbolKontrahenta.Text = "";
        }

        /// <summary>
        /// When the user ticks fetching contractor data while updating existing contractors is off,
        /// offers to tick updating as well. The prompt is skipped while UI_WczytywanieSchematu is
        /// set, and answering No leaves only the first option ticked.
        /// </summary>
        private void checkBoxKhPobierajDaneGUS_CheckedChanged(object sender, EventArgs e)
        {
            if (!UI_WczytywanieSchematu && checkBoxKhPobierajDaneGUS.Checked && !checkBoxKhAktualizuj.Checked)
            {
                DialogResult wynik = MessageBox.Show(
                    "Aby dane z GUS były uzupełniane w Subiekcie należy też zaznaczyć opcję \"Aktualizuj dane kontrahenta (jeśli istnieje już w bazie)\".\n\n" +
                    "1. Pamiętaj, że dane będą także aktualizowane o te dostępne w importowanym pliku.\n" +
                    "2. Dane pobrane z GUS mają pierwszeństwo przed danymi z pliku.\n\n" +
                    "Czy chcesz zaznaczyć opcję zezwalającą na aktualizowanie danych kontrahenta w Subiekcie?",
                    "Czy zaznaczyć zgodę na aktualizację danych kontrahenta?", 
                    MessageBoxButtons.YesNo, 
                    MessageBoxIcon.Warning);

                if(wynik == DialogResult.Yes)
                {
                    checkBoxKhAktualizuj.Checked = true;
                }
            }
        }

        /// <summary>
        /// Unlike the other contractor picker, this one does not check the grid mapping. It changes
        /// nothing unless at least one contractor is selected, so cancelling the list keeps the
        /// earlier choice.
        /// </summary>
        private void buttonWybierzKontrahentaTab5_Click(object sender, EventArgs e)
        {
            try
            {
                KontrahenciLista wybierz = UstawieniaGlobalne.ERPHelper.Klienci.KhManager.Wybierz();
                wybierz.MultiSelekcja = false;
                wybierz.Wyswietl();

                if (wybierz.ZaznaczeniKontrahenci().LiczbaElementow > 0)
                {
                    foreach (Kontrahent kontrahent in wybierz.ZaznaczeniKontrahenci())
                    {
                        tworzonySchemat.KontrahentWybrany_Symbol = kontrahent.Symbol;
                        kontrahent.Zamknij();
                        break; // tak, żeby tylko raz był pobierany kontrahent
                    }
                    textBoxSymbolKontrahentaTab5.Text = tworzonySchemat.KontrahentWybrany_Symbol;
                    // Disabling the contractor settings group here is undone by the "R" reset
                    // button.
                    groupBoxUstawieniaKh.Enabled = false;

                    MessageBox.Show(
                        "Wszystkie importowane dokumenty będą miały ustawianego kontrahenta \"" + tworzonySchemat.KontrahentWybrany_Symbol + "\"." +
                        "\n\nJeśli chcesz anulować to ustawienie kliknij w przycisk \"R\", aby zresetować wybranego kontrahenta.", "Wybrano stałego kontrahenta na dokumentach", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wystąpił błąd:\n\n" + ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clears the fixed contractor and re-enables the contractor settings that choosing one
        /// disabled.
        /// </summary>
        private void buttonResetujKontrahentaTab5_Click(object sender, EventArgs e)
        {
            tworzonySchemat.KontrahentWybrany_Symbol = null;
            textBoxSymbolKontrahentaTab5.Text = "";
            this.groupBoxUstawieniaKh.Enabled = true;
        }

        private void textBoxFTP_Serwer_TextChanged(object sender, EventArgs e)
        {
            if (!UI_WczytywanieSchematu)
            {
                try
                {
                    textBoxFTP_Serwer.Text = textBoxFTP_Serwer.Text.Replace("ftp://", "");

                    int PozycjaSlasha = textBoxFTP_Serwer.Text.IndexOf("/");

                    // A slash at position 0 is not split off, because the test is greater than
                    // zero.
                    if (PozycjaSlasha > 0)
                    {
                        string text_serwer = textBoxFTP_Serwer.Text.Substring(0, PozycjaSlasha);
                        string text_katalog = textBoxFTP_Serwer.Text.Substring(PozycjaSlasha);

                        textBoxFTP_Serwer.Text = text_serwer;
                        textBoxFTP_Katalog.Text = text_katalog;
                    }
                } catch (Exception) { }
            }
        }

        /// <summary>
        /// Sets every mapping cell to Pomin. Errors are caught per row so one bad row does not stop
        /// the others.
        /// </summary>
        private void buttonWyczyscPola_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    try
                    {
                        DataGridViewComboBoxCell dataGridViewCellValue = (DataGridViewComboBoxCell)dataGridView1.Rows[i].Cells[1];

                        dataGridViewCellValue.Value = EPoleSchematu.Pomin;
                    }
                    catch (Exception) { }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Chooses the sample file. On local disk a multi-document single-file schema reads the
        /// path as one file. Otherwise the first match is loaded in the order CSV, TXT, XLS, XLSX,
        /// so a folder holding a.xlsx and b.txt loads b.txt. Because of Directory.GetFiles'
        /// three-character extension rule, the *.xls pattern also matches .xlsx names.
        /// </summary>
        private void WczytajPlikDlaSchematu()
        {
            #region Dysk
            if (tworzonySchemat.TypZrodla == ETypZrodla.DyskLokalny)
            {
                if (tworzonySchemat.TypPliku == ETypPliku.JedenPlik_WieleDokumentow)
                {
                    if (tworzonySchemat.Sciezka.ToLower().EndsWith("csv") || tworzonySchemat.Sciezka.ToLower().EndsWith("txt"))
                        WczytajCSV(tworzonySchemat.Sciezka);
                    else
                        WczytajExcel(tworzonySchemat.Sciezka);
                }
                else if (Directory.GetFiles(tworzonySchemat.Sciezka.ToLower(), "*.csv").Length > 0)
                    WczytajCSV(Directory.GetFiles(tworzonySchemat.Sciezka, "*.csv").First());
                else if (Directory.GetFiles(tworzonySchemat.Sciezka.ToLower(), "*.txt").Length > 0)
                    WczytajCSV(Directory.GetFiles(tworzonySchemat.Sciezka, "*.txt").First());
                else if (Directory.GetFiles(tworzonySchemat.Sciezka.ToLower(), "*.xls").Length > 0)
                    WczytajExcel(Directory.GetFiles(tworzonySchemat.Sciezka, "*.xls").First());
                else if (Directory.GetFiles(tworzonySchemat.Sciezka.ToLower(), "*.xlsx").Length > 0)
                    WczytajExcel(Directory.GetFiles(tworzonySchemat.Sciezka, "*.xlsx").First());

                // EditOnEnter lets the mapping combo cells open for editing as soon as they are
                // entered. It is set even when no file matched and nothing was loaded.
                dataGridView1.EditMode = DataGridViewEditMode.EditOnEnter;
                return;
            }
            #endregion

            #region FTP
            else if (tworzonySchemat.TypZrodla == ETypZrodla.FTP)
            {
                // For XML and Schemat over FTP no sample is loaded here. Other types load by the
                // extension of Sciezka, and an unknown extension throws an error that names it.
                if (tworzonySchemat.TypPliku != ETypPliku.XML && tworzonySchemat.TypPliku != ETypPliku.Schemat)
                {
                    if (tworzonySchemat.Sciezka.ToLower().EndsWith("csv") || tworzonySchemat.Sciezka.ToLower().EndsWith("txt"))
                        WczytajCSV(tworzonySchemat.Sciezka);
                    else if (tworzonySchemat.Sciezka.ToLower().EndsWith("xls") || tworzonySchemat.Sciezka.ToLower().EndsWith("xlsx"))
                        WczytajExcel(tworzonySchemat.Sciezka);
                    else
                    {
                        var lastExt = Path.GetExtension(tworzonySchemat.Sciezka);
                        throw new Exception("Na serwerze FTP znajduje się plik o rozszerzeniu \"" + lastExt + "\".\nDla wybranego przez Ciebie typu schematu muszą to być pliki csv/txt/xls/xlsx. \n\nZmień katalog z którego mają być pobierane pliki lub wybierz inny typ schematu (np. Import z plików XML)");
                    }
                }

                dataGridView1.EditMode = DataGridViewEditMode.EditOnEnter;
                return;
            }
            #endregion
        }

        /// <summary>
        /// Disposes the designer's component container before the base form releases its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
