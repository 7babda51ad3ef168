/*
 * Saves an import scheme and loads sample source data into the mapping grid. The save handler
 * copies the form's controls into tworzonySchemat, checks the recognition settings against the
 * mapped columns, and serializes the scheme as XML in the schemes folder. WczytajCSV and
 * WczytajExcel rebuild dataGridView1 with one row per source column, then call UstawComboBoxy,
 * which either guesses a field for each column of a new scheme or restores the saved mappings. The
 * file-choice and FTP handlers set tworzonySchemat.Sciezka, and the FTP handler also keeps the
 * connection on the scheme. SchematZrobiony is set to false when a new local file is chosen and in
 * each FTP path that inspects the server listing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NormeTor;
using System.Xml.Serialization;
using System.IO;
using zenrilor.PreEncjeERP;

namespace zensatia
{
    public partial class FormSchematImportu : Form
    {
        /// <summary>
        /// Runs in stages: resolve the recognition modes, reject a name already used by another
        /// scheme, copy the CSV settings and options from the controls, validate that each
        /// recognition field is mapped, then write the XML file. Any exception raised outside the
        /// inner try blocks ends in the generic error box at the bottom, including the
        /// duplicate-name exception.
        /// </summary>
        private void buttonZapisz_Click(object sender, EventArgs e)
        {
            try
            {
                // Either value may be null when nothing is selected. In that case the later null
                // check skips validation and saving entirely, and no message is shown.
                var towarParam = comboBoxRozpTowarow.SelectedItem as RozpoznawanieTowarow;
                var khParam = comboBoxRozpKontrahentow.SelectedItem as RozpoznawanieKlientow;

                // sprawdź czy towar wybrano na schemacie ręcznie
                if(tworzonySchemat.TowarWybranyRecznie())
                {
                    // A hand-picked product on the scheme overrides the combo choice with Symbol
                    // recognition. The mapped-field check below also skips hand-picked products
                    // through TowarWybranyRecznie.
                    towarParam = RozpoznawanieTowarow.Symbol;
                }

                // sprawdź czy kontrahenta wybrano na schemacie ręcznie
                if (tworzonySchemat.KontrahentyWybranyRecznie())
                {
                    khParam = RozpoznawanieKlientow.SymbolKh;
                }

                // The typed name is cleaned for use as a file name. The cleaned form is what gets
                // compared and what later becomes both Nazwa and the XML file name.
                string nazwaSchematu = Funkcje.CzyscDlaNazwyPliku(textBoxNazwaSchematu.Text);

                // The duplicate check runs only when the name actually changes, ignoring case.
                // Re-saving an edited scheme named 'Faktury' as 'FAKTURY' therefore does not
                // collide with its own entry. A new scheme has a null Nazwa, so the check always
                // runs for it.
                if (tworzonySchemat.Nazwa?.ToLower() != nazwaSchematu.ToLower())
                {
                    if (UstawieniaGlobalne.NazwySchematow.Any(x => x.ToLower() == nazwaSchematu.ToLower()))
                        throw new Exception("Schemat o takiej nazwie już istnieje.\nWybierz inną nazwę schematu.");
                }


                // ustaw ustawienia do CSV
                try
                {
                    // Any exception while reading the CSV controls is swallowed, and saving
                    // continues regardless.
                    WczytajUstawieniaCsvDoSchematu();
                }
                catch(Exception)
                {
                }

                // ustawia tylko wybrane opcje schematu
                try
                {
                    // These assignments run in order inside one try block. If one throws, the rest
                    // of the block is skipped silently and saving goes on. For example, a combo
                    // with no selection makes the cast yield null, and dereferencing it throws.
                    tworzonySchemat.TypDokumentu = comboBoxTypDokumentu.SelectedItem as TypyDokumentow_HandloMag;
                    tworzonySchemat.Magazyn = comboBoxMagazyn.SelectedItem as Magazyn;
                    tworzonySchemat.Kategoria = comboBoxKategoria.SelectedItem as KategoriaDokumentu;
                    tworzonySchemat.SkutekMagazynowy = (comboBoxSkutekMagazynowy.SelectedItem as SkutkiMagazynowe).Skutek;
                    tworzonySchemat.Waluta = (comboBoxWaluta.SelectedItem as Waluta).Symbol;
                    tworzonySchemat.RodzajTransakcjiVat = (comboBoxRodzajTransakcjiVat.SelectedItem as RodzajTransakcjiVatPoleWyboru).RodzajTransakcjiVAT;
                    tworzonySchemat.NadpisujTypDokumentu = checkBoxNadpisujTypDokumentu.Checked;
                    tworzonySchemat.AktualizujTowary = checkBoxAktualizujTowary.Checked;
                    tworzonySchemat.ZapisujMimoBleduImportuPozycji = checkBoxZapiszMimoBleduPozycji.Checked;
                    tworzonySchemat.DopisujTransportGdyZerowy = checkBoxUmieszczajTransportGdyZero.Checked;

                    tworzonySchemat.UsuwajPwPrzedImportem = checkBoxUsuwajPoprzedniePW.Checked;
                    tworzonySchemat.RezerwujStanyZK = checkBoxRezerwujStanyZK.Checked;
                    tworzonySchemat.PomijajRezerwacje = checkBoxPomijajRezerwacje.Checked;
                    tworzonySchemat.KontrahentAktualizujODaneZPliku = checkBoxKhAktualizuj.Checked;
                    tworzonySchemat.PomijajNumerDokumentuZPliku = checkBoxPomijajNumerDok.Checked;

                    // Net pricing is stored only when the net radio button is checked. Any other
                    // state, including neither button checked, stores Brutto.
                    if (radioButtonLiczWgCenNetto.Checked)
                    {
                        tworzonySchemat.LiczCenyWg = ELiczCenyWg.Netto;
                    }
                    else
                    {
                        tworzonySchemat.LiczCenyWg = ELiczCenyWg.Brutto;
                    }

                    tworzonySchemat.TowarNieDodawajAutomatycznie = checkBoxTwNieDodawajAutomatycznie.Checked;
                    tworzonySchemat.KontrahentNieDodawajAutomatycznie = checkBoxKhNieDodawajAutomatycznie.Checked;
                    tworzonySchemat.KontrahentAktualizujZGus = checkBoxKhPobierajDaneGUS.Checked;

                }
                catch (Exception) {}

                // ustaw rozpoznawanie Towarow i Kontrahentow
                if (khParam != null && towarParam != null)
                {
                    // The RozpoznawanieWg enum is what gets saved. Nazwa of the same objects is
                    // what the mapped-field checks below compare against.
                    tworzonySchemat.RozpoznawanieTowarow = towarParam.RozpoznawanieWg;
                    tworzonySchemat.RozpoznawanieKontrahentow = khParam.RozpoznawanieWg;

                    // sprawdź czy wybrany typ dokumentu jest typem wewnętrznym
                    var typWewnetrzny = NormeTor.TypyDokumentow_HandloMag.Wewnetrzne().Where(x => x.Typ == tworzonySchemat.TypDokumentu.Typ).FirstOrDefault();

                    // Checked only for file-based schemes (any type but XML) when the
                    // item is not picked by hand. A mapped field must be named "Towar-" plus the
                    // chosen recognition mode, compared case-insensitively; for example mode
                    // "Symbol" needs a column mapped to "towar-symbol". Dowolne is
                    // exempt from the check.
                    if (tworzonySchemat.TypPliku != ETypPliku.XML && !tworzonySchemat.TowarWybranyRecznie() && !tworzonySchemat.ListaZmapowanychPolSchematu.Any(p => p.WybranePole.Nazwa.ToLower() == "towar-" + towarParam.Nazwa.ToLower()) && towarParam.RozpoznawanieWg != ERozpoznajTowarWg.Dowolne)
                    {
                        // rozpoznaje towar wg pól ale nie znalazł takiego pola na schemacie
                        MessageBox.Show("Do rozpoznawania towarów wybrano pole, którego nie zaznaczono na schemacie. Zmień sposób rozpoznawania towarów lub cofnij się i na schemacie wybierz kolumnę z polem Towar-" + towarParam.Nazwa, "Błędne pole", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (tworzonySchemat.TypPliku != ETypPliku.XML && !tworzonySchemat.KontrahentyWybranyRecznie() && typWewnetrzny == null && !tworzonySchemat.ListaZmapowanychPolSchematu.Any(p => p.WybranePole.Nazwa.ToLower() == "klient-" + khParam.Nazwa.ToLower()) && khParam.RozpoznawanieWg != ERozpoznajKontrahentaWg.Dowolne)
                    {
                        // rozpoznaje kontrahenta po polach ale nie znalazł pola w schemacie
                        MessageBox.Show("Do rozpoznawania kontrahentów wybrano pole, którego nie zaznaczono na schemacie. Zmień sposób rozpoznawania kontrahentów lub cofnij się i na schemacie wybierz kolumnę z polem Klient-" + khParam.Nazwa, "Błędne pole", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (textBoxNazwaSchematu.Text == "")
                    {
                        // Each validation message leaves the form open for correction. Only a
                        // completed save closes it.
                        MessageBox.Show("Należy podać nazwę schematu.", "Brak nazwy schematu", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // zapis do pliku XML
                        try
                        {
                            // FolderSchematow is concatenated directly, so it must end with a path
                            // separator. For example, 'Schematy\' plus 'Faktury' gives
                            // 'Schematy\Faktury.xml'.
                            string sciezkaPlikuXML = UstawieniaGlobalne.FolderSchematow + nazwaSchematu + ".xml";

                            var wynikSpytaniaOZapisNowegoSchematu = DialogResult.Yes;
                            // Confirmation is asked only when the target file exists and the
                            // scheme is either new (Nazwa null) or being renamed. Re-saving under
                            // the unchanged name overwrites without asking. This name comparison
                            // is case-sensitive, while the duplicate check above ignores case.
                            if (((tworzonySchemat.Nazwa != null && tworzonySchemat.Nazwa != nazwaSchematu) && File.Exists(sciezkaPlikuXML)) || (tworzonySchemat.Nazwa == null && File.Exists(sciezkaPlikuXML)))
                            {
                                wynikSpytaniaOZapisNowegoSchematu = MessageBox.Show("Schemat o takiej nazwie już istnieje.\n\nCzy chcesz nadpisać istniejący?", "Schemat o takiej nazwie już istnieje", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                            }

                            // Answering No leaves the form open and nothing is written or deleted.
                            if (wynikSpytaniaOZapisNowegoSchematu == DialogResult.Yes)
                            {
                                // The previous name must be captured before Nazwa is overwritten,
                                // because it locates the file to delete after a rename.
                                string staraNazwaSchematu = tworzonySchemat.Nazwa;

                                tworzonySchemat.Nazwa = nazwaSchematu;

                                XmlSerializer writer = new XmlSerializer(typeof(SchematImportu));

                                // robi katalog jeśli nie istnieje, a potem zapisuje
                                System.IO.Directory.CreateDirectory(Path.GetDirectoryName(sciezkaPlikuXML));
                                // FileMode.Create truncates an existing file, so overwriting
                                // replaces the old content instead of appending to it.
                                using (FileStream file = new FileStream(sciezkaPlikuXML, FileMode.Create))
                                {
                                    // Nazwa was updated just above, so the serialized scheme
                                    // carries the new name.
                                    writer.Serialize(file, tworzonySchemat);
                                }

                                // jeżeli edytowano schemat to zmienił sie jego tytuł więc trzeba usunąć stary schemat
                                if (!NowySchemat && !string.Equals(staraNazwaSchematu, nazwaSchematu, StringComparison.OrdinalIgnoreCase))
                                {
                                    // When the user confirmed overwriting another scheme's file
                                    // during a rename, that file is the one just written. Only the
                                    // file under the old name is deleted here; a name that differs
                                    // only in letter case is the same file and is kept.
                                    File.Delete(UstawieniaGlobalne.FolderSchematow + staraNazwaSchematu + ".xml");
                                }

                                // The success message appears only after both the write and any
                                // old-file deletion finish without throwing.
                                MessageBox.Show("Schemat został zapisany pomyślnie", "Zapisano schemat", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                // Setting DialogResult to OK tells the code that opened the form
                                // that the scheme was saved. The form is then closed explicitly.
                                DialogResult = DialogResult.OK;

                                this.Close();
                            }
                        }
                        catch (Exception ex)
                        {
                            // A write or delete failure is reported here, and the form stays open.
                            // Nazwa has already been changed to the new name by this point.
                            MessageBox.Show(ex.Message, "Błąd zapisu", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // sprawdza czy na schemacie wybrano ręcznie symbol towaru, jeżeli nie to zwraca false
        private bool CzyRecznieWybranyTowar()
        {
            // A null or empty symbol counts as not chosen. Any other string counts as chosen, even
            // whitespace.
            if (tworzonySchemat.TowarWybrany_Symbol == null || (tworzonySchemat.TowarWybrany_Symbol != null && tworzonySchemat.TowarWybrany_Symbol == ""))
                return false;

            return true;
        }

        /// <summary>
        /// Pomnocnicza funkcja, która sprawdza czy schemat ma ustalone pola dot towaru, jeżeli nie to zwraca wartość false.
        /// </summary>
        /// <returns></returns>
        private bool CzySchematMaInfoOTowarze()
        {
            // sprawdź czy na schemacie wybrano jakieś pola z zakresu towaru
            if (tworzonySchemat.ListaZmapowanychPolSchematu.Any(p => p.WybranePole.Pole == EPoleSchematu.Towar_Symbol
                                                                    || p.WybranePole.Pole == EPoleSchematu.Towar_Nazwa
                                                                    || p.WybranePole.Pole == EPoleSchematu.Towar_KodKreskowy
                                                                    || p.WybranePole.Pole == EPoleSchematu.Towar_SymbolDostawcy
                                                                    || p.WybranePole.Pole == EPoleSchematu.Towar_Opis
                                                                    || p.WybranePole.Pole == EPoleSchematu.Towar_Uwagi
                                                                    || p.WybranePole.Pole == EPoleSchematu.Towar_PW1
                                                                    || p.WybranePole.Pole == EPoleSchematu.Towar_PW2
                                                                    || p.WybranePole.Pole == EPoleSchematu.Towar_PW3
                                                                    || p.WybranePole.Pole == EPoleSchematu.Towar_PW4
                                                                    || p.WybranePole.Pole == EPoleSchematu.Towar_PW5
                                                                    || p.WybranePole.Pole == EPoleSchematu.Towar_PW6
                                                                    || p.WybranePole.Pole == EPoleSchematu.Towar_PW7
                                                                    || p.WybranePole.Pole == EPoleSchematu.Towar_PW8
                                                                    || p.WybranePole.Pole == EPoleSchematu.Towar_PoleIdentyfikacyjne))
            {
                // Reached when at least one mapped column targets one of the product fields listed
                // above. An empty mapping list falls through to false.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Pomocnicza funkcja, która sprawdza czy schemat ma ustalone pola dot kontrahenta, jeżeli nie to zwraca wartość false.
        /// </summary>
        /// <returns></returns>
        private bool CzySchematMaInfoOKontrahencie()
        {
            // sprawdź czy na schemacie wybrano jakieś pola z zakresu kontrahenta
            if (tworzonySchemat.ListaZmapowanychPolSchematu.Any(p => (p.WybranePole.Pole == EPoleSchematu.Klient_Symbol
                                                                     || p.WybranePole.Pole == EPoleSchematu.Klient_NIP
                                                                     || p.WybranePole.Pole == EPoleSchematu.Klient_Email
                                                                     || p.WybranePole.Pole == EPoleSchematu.Klient_Nazwa)))
            {
                // Only symbol, NIP, e-mail and name count as contractor information. Other Klient
                // fields mapped on their own give false.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shows the scheme's CSV settings in the controls and switches both separators to manual
        /// entry, so the stored separator characters appear as typed values. Errors are shown in a
        /// message box and are not passed on to the caller.
        /// </summary>
        private void UstawCsvUI()
        {
            try
            {
                comboBoxCsvKodowanie.Text = tworzonySchemat.CsvUstawienia.Kodowanie;
                checkBoxCsvPierwszyJakoNaglowek.Checked = tworzonySchemat.CsvUstawienia.PierwszyWierszNaglowkiem;
                checkBoxCsvSepRecznyTekstu.Checked = true;
                textBoxCsvSepRecznyTekstu.Text = tworzonySchemat.CsvUstawienia.SeparatorTekstu.ToString();
                radioButtonRecznyKolumn.Checked = true;
                textBoxCsvSepRecznyKolumn.Text = tworzonySchemat.CsvUstawienia.SeparatorKolumn.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Błąd podczas wczytywania ustawień CSV:\n\n" + ex.Message);
            }
        }

        private void WczytajCSV(string path)
        {
            // WczytywanieArkusza stays true for the whole rebuild of the grid and is set back to
            // false at the end.
            WczytywanieArkusza = true;

            dataGridView1.Rows.Clear();
            CzytaczCsvExcel czyt = new CzytaczCsvExcel();

            // Default CSV settings are created only when the scheme has none, and only then are
            // the controls refreshed from them. Existing settings are used unchanged.
            if (tworzonySchemat.CsvUstawienia == null)
            {
                tworzonySchemat.CsvUstawienia = new CsvUstawienia();
                UstawCsvUI();
            }

            // Grid column 1 is the field combo. Its source lists every PoleSchematu with Nazwa
            // displayed and Pole as the value, so cell values are Pole enum values.
            DataGridViewComboBoxColumn poleSchematuComboBoxColumn = dataGridView1.Columns[1] as DataGridViewComboBoxColumn;
            poleSchematuComboBoxColumn.DataSource = PoleSchematu.Wszystkie(false);
            poleSchematuComboBoxColumn.DisplayMember = "Nazwa";
            poleSchematuComboBoxColumn.ValueMember = "Pole";

            // The read uses the scheme's current CsvUstawienia, so separators changed in the
            // controls take effect on the next load.
            DataTable dt = czyt.WczytajCSV(path, tworzonySchemat.CsvUstawienia);
            // Only the header names of the table are used: each source column becomes one grid row
            // with its name in cell 0.
            for (int a = 0; a < dt.Columns.Count; a++)
            {
                dataGridView1.Rows.Add(new object[] { dt.Columns[a].ColumnName });
            }

            // Mapping runs only after every row exists, because it walks dataGridView1.Rows by
            // index.
            UstawComboBoxy();


            WczytywanieArkusza = false;
        }

        private void WczytajExcel(string path)
        {
            WczytywanieArkusza = true;
            dataGridView1.Rows.Clear();

            // Same flow as WczytajCSV, with one extra step: the sheet list is filled first so that
            // the saved sheet can be selected.
            CzytaczCsvExcel czyt = new CzytaczCsvExcel();

            // czyta nazwy dostępny xlsów
            List<string> lista = czyt.WczytajNazwyArkuszy(path);

            comboBoxArkuszExcela.Items.Clear();

            // zapełnia comboBoxa nazwami
            for (int a = 0; a < lista.Count; a++)
            {
                comboBoxArkuszExcela.Items.Add(lista[a]);
            }

            // NrArkuszaExcel is 1-based, so sheet 1 selects index 0. A number greater than the
            // sheet count makes the SelectedIndex setter throw.
            comboBoxArkuszExcela.SelectedIndex = tworzonySchemat.NrArkuszaExcel - 1;
            DataGridViewComboBoxColumn poleSchematuComboBoxColumn = dataGridView1.Columns[1] as DataGridViewComboBoxColumn;
            poleSchematuComboBoxColumn.DataSource = PoleSchematu.Wszystkie(false);
            poleSchematuComboBoxColumn.DisplayMember = "Nazwa";
            poleSchematuComboBoxColumn.ValueMember = "Pole";

            DataTable dt = null;

            // File names ending in 'xls', in any letter case, use the legacy reader. Everything
            // else, including .xlsx, goes to WczytajExcel. Both get the same 1-based sheet number.
            if (path.ToLower().EndsWith("xls"))
            {
                dt = czyt.WczytajXLS(path, tworzonySchemat.NrArkuszaExcel);
            }
            else
            {
                dt = czyt.WczytajExcel(path, tworzonySchemat.NrArkuszaExcel);
            }


            for (int a = 0; a < dt.Columns.Count; a++)
            {
                dataGridView1.Rows.Add(new object[] { dt.Columns[a].ColumnName });
            }

            UstawComboBoxy();


            WczytywanieArkusza = false;
        }

        private void UstawComboBoxy()
        {
            try
            {
                // New schemes get guessed mappings, and edited schemes get their saved ones
                // restored. Any exception in either branch is swallowed below.
                if (NowySchemat)
                {
                    // The fields are sorted by Nazwa, so when several fields match, the
                    // alphabetically first one wins. First() of this list is also the fallback
                    // when nothing matches.
                    var wszystkiePolaSchematu = PoleSchematu.Wszystkie(false).OrderBy(p => p.Nazwa).ToList();
                    for (int a = 0; a < dataGridView1.Rows.Count; a++)
                    {
                        DataGridViewCell cell = dataGridView1.Rows[a].Cells[1];
                        DataGridViewComboBoxCell comboCell = (DataGridViewComboBoxCell)cell;

                        // pierwszy przelot próbuje trafić idealnie po nazwie
                        var nazwaKolumny = dataGridView1[0, a].Value.ToString().Trim();

                        // A column name the document exporter recognises maps directly and skips
                        // the name heuristics.
                        var wartoscZEksporteraDokumentow = PoleSchematu.ZnajdzOdpowiednikZEksporteraDokumentow(nazwaKolumny);
                        if(wartoscZEksporteraDokumentow != null)
                        {
                            comboCell.Value = wartoscZEksporteraDokumentow.Value;
                        }else
                        {
                            // Four tests are tried in turn, each only if the previous one found
                            // nothing. Exact equality ignoring case and spaces, then the column
                            // name starting with a field name, then containing it, then a field
                            // name containing the column name. For example, with fields 'Cena' and
                            // 'Cena netto', column 'Cena netto PLN' fails the exact test and the
                            // sorted order makes 'Cena' win the StartsWith test.
                            int index = wszystkiePolaSchematu.FindIndex(p => p.Nazwa.ToLower().Replace(" ", "") == nazwaKolumny.ToLower().Replace(" ", ""));

                            // nie znalazł idealnego dopasowania dlatego szuka czasze dopasowania
                            if (index < 0)
                                index = wszystkiePolaSchematu.FindIndex(p => nazwaKolumny.ToLower().StartsWith(p.Nazwa.ToLower()));

                            if (index < 0)
                                index = wszystkiePolaSchematu.FindIndex(p => nazwaKolumny.ToLower().Contains(p.Nazwa.ToLower()));

                            if (index < 0)
                                index = wszystkiePolaSchematu.FindIndex(p => p.Nazwa.ToLower().Contains(nazwaKolumny.ToLower()));

                            // A column that matches nothing gets the alphabetically first field
                            // rather than staying empty.
                            comboCell.Value = index < 0 ? wszystkiePolaSchematu.First().Pole : wszystkiePolaSchematu[index].Pole;
                        }
                    }
                }
                else
                {
                    // A saved NrKolumny at or beyond the current row count has no row in this
                    // file; it is skipped and the mappings that follow it are still restored.
                    for (int a = 0; a < tworzonySchemat.ListaZmapowanychPolSchematu.Count; a++)
                    {
                        var zp = tworzonySchemat.ListaZmapowanychPolSchematu[a];
                        if (zp.NrKolumny >= dataGridView1.Rows.Count)
                            continue;
                        ((DataGridViewComboBoxCell)dataGridView1.Rows[zp.NrKolumny].Cells[1]).Value = zp.WybranePole.Pole;
                    }
                }
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Fills one combo cell with the given fields and preselects one. It first looks for a
        /// field whose name starts with the row's column name, then for a field whose name the
        /// column name contains, and otherwise takes item 0, so itemsToAdd must not be empty. The
        /// column name is always read from dataGridView1, not from dataGrid, and the cell value is
        /// the PoleSchematu object itself.
        /// </summary>
        private void SetCellComboBoxItems(DataGridView dataGrid, int rowIndex, int colIndex, List<PoleSchematu> itemsToAdd)
        {
            DataGridViewComboBoxCell combo = (DataGridViewComboBoxCell)dataGrid.Rows[rowIndex].Cells[colIndex];

            combo.Items.Clear();
            foreach (var item in itemsToAdd)
            {
                combo.Items.Add(item);
            }

            // pierwszy przelot próbuje trafić po nazwę 
            int index = itemsToAdd.FindIndex(i => i.Nazwa.ToLower().StartsWith(dataGridView1[0, rowIndex].Value.ToString().ToLower()));

            if (index < 0)
                index = itemsToAdd.FindIndex(i => dataGridView1[0, rowIndex].Value.ToString().ToLower().Contains(i.Nazwa.ToLower()));

            combo.Value = index < 0 ? itemsToAdd[0] : itemsToAdd[index];
        }

        private void buttonWybierzPliki_Click(object sender, EventArgs e)
        {
            // The old path and FTP connection are cleared first, so choosing a local source always
            // replaces an FTP one. If the single-file dialog is cancelled, Sciezka stays empty.
            tworzonySchemat.Sciezka = "";
            try
            {
                tworzonySchemat.DanePolaczeniaFTP = null;

                // JedenPlik_JedenDokument, XML and Schemat open folder selection. Only
                // JedenPlik_WieleDokumentow opens a single-file dialog, and any other type does
                // nothing.
                if(tworzonySchemat.TypPliku == ETypPliku.JedenPlik_JedenDokument)
                {
                    OtworzWyborFolderu();
                }
                else if (tworzonySchemat.TypPliku == ETypPliku.XML)
                {
                    OtworzWyborFolderu();
                }
                else if (tworzonySchemat.TypPliku == ETypPliku.Schemat)
                {
                    OtworzWyborFolderu();
                }
                else if (tworzonySchemat.TypPliku == ETypPliku.JedenPlik_WieleDokumentow)
                {
                    OtworzWyborPliku();
                }

            }
            catch(Exception ex)
            {
                MessageBox.Show("Wystąpił błąd:\n\n" + ex.Message);
            }

        }

        private void buttonFTP_Polacz_Click(object sender, EventArgs e)
        {
            // The label is reset to disconnected first, so every early return and every failure
            // leaves it in that state.
            labelStatusPolaczeniaFTP.Text = "Niepołączono";
            labelStatusPolaczeniaFTP.ForeColor = Color.DarkRed;

            // For the many-documents-in-one-file type, a file name must be given and must be valid
            // on Windows before any connection is attempted.
            if (tworzonySchemat.TypPliku == ETypPliku.JedenPlik_WieleDokumentow && string.IsNullOrWhiteSpace(textBoxFtpNazwaPliku.Text))
            {
                MessageBox.Show("Przy tym rodzaju schematu należy wskazać plik, z którego mają być pobierane dokumenty.\n\nWpisz zatem nazwę pliku na serwerze FTP lub kliknij przycisk Wstecz i wybierz inny rodzaj schematu importu.", "Podaj nazwę pliku", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (tworzonySchemat.TypPliku == ETypPliku.JedenPlik_WieleDokumentow && Funkcje.ZawieraNiepoprawneZnakiPliku(textBoxFtpNazwaPliku.Text))
            {
                MessageBox.Show("Wpisana nazwa pliku na serwerze FTP zawiera niedozwolone znaki dla systemy Windows. Pobranie takiego pliku nie będzie możliwe. Sprawdź poprawność podanej nazwy pliku.", "Nieprawidłowa nazwa pliku", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                // The new connection is stored on the scheme immediately. Exceptions and the
                // no-suitable-files branch reset it to null. It stays set otherwise, including
                // when the named file is missing or the download fails.
                tworzonySchemat.DanePolaczeniaFTP = new PolaczenieFTP(textBoxFTP_Serwer.Text, textBoxFTP_Katalog.Text, textBoxFTP_User.Text, textBoxFTP_Password.Text, checkBoxFTP_SSL.Checked, textBoxFtpNazwaPliku.Text.Trim());

                // połącz i pobierz listę plików w zdefiniowanej lokalizacji
                if (tworzonySchemat.DanePolaczeniaFTP.SprawdzPolaczenie())
                {
                    // pobierz listę plików
                    List<string> listaPlikow = tworzonySchemat.DanePolaczeniaFTP.PobierzListePlikow();

                    bool plikiOdpowiedniegoTypuZnaleziono = false;

                    // sprawdź czy na serwerze ftp sa pliki o wybranym rozszerzeniu
                    if (tworzonySchemat.TypPliku == ETypPliku.XML || tworzonySchemat.TypPliku == ETypPliku.Schemat)
                    {
                        if (listaPlikow.Any(p => p.ToLower().EndsWith(".xml") || (p.ToLower().EndsWith(".csv")) 
                                                                                                || (p.ToLower().EndsWith(".txt")) 
                                                                                                || (p.ToLower().EndsWith(".isdoc"))
                                                                                                || (p.ToLower().EndsWith(".fpp"))
                                                                                                || (p.ToLower().EndsWith(".epp"))
                                                                                                || (p.ToLower().EndsWith(".edi"))))
                        {
                            SchematZrobiony = false;
                            plikiOdpowiedniegoTypuZnaleziono = true;
                        }
                    }
                    if (tworzonySchemat.TypPliku == ETypPliku.JedenPlik_WieleDokumentow || tworzonySchemat.TypPliku == ETypPliku.JedenPlik_JedenDokument)
                    {
                        if(listaPlikow.Any(p => p.ToLower().EndsWith(".csv") || (p.ToLower().EndsWith(".txt")) || (p.ToLower().EndsWith(".xls")) || (p.ToLower().EndsWith(".xlsx"))))
                        {
                            SchematZrobiony = false;
                            plikiOdpowiedniegoTypuZnaleziono = true;
                        }
                    }

                    if (plikiOdpowiedniegoTypuZnaleziono)
                    {
                        SchematZrobiony = false;
                        labelStatusPolaczeniaFTP.Text = "Połączono";
                        labelStatusPolaczeniaFTP.ForeColor = Color.DarkGreen;

                        MessageBox.Show("Połączono pomyślnie", "Połączono", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        bool wszystkoOkPobrac = true;

                        // jeżeli jest to schemat typu Jeden plik wiele dokumentów to sprawdzić czy podany plik jest - jeżeli nie to poinformować o tym
                        if (tworzonySchemat.TypPliku == ETypPliku.JedenPlik_WieleDokumentow && listaPlikow.Any(x => x.ToLower() == textBoxFtpNazwaPliku.Text.Trim().ToLower()) == false)
                        {
                            wszystkoOkPobrac = false;
                            MessageBox.Show($"Na serwerze FTP nie znaleziono pliku o nazwie \"{textBoxFtpNazwaPliku.Text}\".\n\nSprawdź poprawność nazwy pliku.", "Nie znaleziono pliku na serwerze FTP", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        if(wszystkoOkPobrac)
                        {
                            string nazwaPliku = textBoxFtpNazwaPliku.Text.Trim();
                            // pobierz pierwszy plik dla genriacji schematu
                            if (tworzonySchemat.TypPliku == ETypPliku.JedenPlik_JedenDokument || tworzonySchemat.TypPliku == ETypPliku.XML)
                            {
                                // For these two types, the typed name is replaced by the first
                                // listed file with one of these extensions, which serves as the
                                // sample for building the scheme. Schemat and the many-documents
                                // type keep the trimmed typed name.
                                nazwaPliku = listaPlikow.FirstOrDefault(x => x.ToLower().EndsWith(".csv") || x.ToLower().EndsWith(".xls") 
                                     || x.ToLower().EndsWith(".xlsx") || x.ToLower().EndsWith(".xml") 
                                     || x.ToLower().EndsWith(".txt") || x.ToLower().EndsWith(".epp") 
                                     || x.ToLower().EndsWith(".edi") || x.ToLower().EndsWith(".fpp"));
                            }

                            try
                            {
                                // The local path of the downloaded copy goes into Sciezka, the
                                // same field the local file pickers set.
                                var sciezkaPliku = tworzonySchemat.DanePolaczeniaFTP.PobierzPlik(nazwaPliku);

                                tworzonySchemat.Sciezka = sciezkaPliku;
                            }
                            catch (Exception exPobieraniePliku)
                            {
                                // A download failure is reported on its own. The connected status
                                // and the stored connection set above are left as they are.
                                plikiOdpowiedniegoTypuZnaleziono = false;
                                MessageBox.Show("Błąd podczas pobierania pliku z FTP na dysk komputera:\n\n" + exPobieraniePliku.Message, "Błąd pobierania pliku", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                    else if (tworzonySchemat.TypPliku == ETypPliku.XML)
                    {
                        labelStatusPolaczeniaFTP.Text = "Połączono";
                        labelStatusPolaczeniaFTP.ForeColor = Color.DarkGreen;

                        MessageBox.Show("Połączono pomyślnie", "Połączono", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        SchematZrobiony = false;
                        tworzonySchemat.DanePolaczeniaFTP = null;
                        labelStatusPolaczeniaFTP.Text = "Brak plików na serwerze";
                        MessageBox.Show("Na serwerze nie ma plików o wybranym rozszerzeniu. Wgraj pliki do wybranego folderu lub wybierz inny.", "Nie znaleziono plików", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                }
                else
                {
                    // A failed connection check is turned into an exception, so it reaches the
                    // common handler below, which clears the connection.
                    throw new Exception("Nie otrzymano odpowiedzi z serwera");
                }
            }
            catch(MojeWyjatki.ExceptionFTPBrakPlikow ex)
            {
                tworzonySchemat.DanePolaczeniaFTP = null;
                // With a null sender, the two failure messages are not shown. The validation
                // warnings and the success messages above are still shown in that case.
                if (sender != null)
                {
                    MessageBox.Show(ex.Message, "Brak plików", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch(Exception ex)
            {
                tworzonySchemat.DanePolaczeniaFTP = null;
                if (sender != null)
                {
                    MessageBox.Show("Błąd podczas łączenia z serwerem FTP:\n\n" + ex.Message, "Błąd połączenia", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// A manual separator, when enabled, must be non-empty. Only then are the settings copied
        /// into the scheme and Etap3 runs. An empty box just shows a message.
        /// </summary>
        private void buttonWczytajCSV_Click(object sender, EventArgs e)
        {
            try
            {
                if (checkBoxCsvSepRecznyTekstu.Checked && textBoxCsvSepRecznyTekstu.Text == "")
                {
                    MessageBox.Show("Należy wpisać znak separatora tekstu");
                }
                else if (radioButtonRecznyKolumn.Checked && textBoxCsvSepRecznyKolumn.Text == "")
                {
                    MessageBox.Show("Należy wpisać znak separatora kolumn");
                }
                else
                {
                    WczytajUstawieniaCsvDoSchematu();
                    Etap3();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wystąpił błąd podczas wczytywania:\n\n" + ex.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OtworzWyborPliku()
        {
            OpenFileDialog okno = new OpenFileDialog();
            // A single filter entry covers xlsx, xls, csv and txt files together.
            okno.Filter = "Wszystkie dostępne | *.xlsx; *.xls; *.csv; *.txt";
            okno.Multiselect = false;
            okno.FilterIndex = 1;
            okno.RestoreDirectory = true;

            // Cancelling changes nothing here. Choosing a file resets SchematZrobiony and stores
            // the path in both the text box and the scheme.
            if (okno.ShowDialog() == DialogResult.OK)
            {
                SchematZrobiony = false;
                textBoxSciezka.Text = okno.FileName;
                tworzonySchemat.Sciezka = okno.FileName;
            }
            // The dialog is disposed explicitly once the result has been read.
            okno.Dispose();
        }
    }
}
