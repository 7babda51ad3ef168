/*
 * Reads tabular data from CSV files, legacy .xls workbooks and other Excel workbooks into
 * DataTable objects. CSV goes through GenericParserAdapter, set up from a CsvUstawienia object.
 * For .xls, the Jet OLE DB provider runs a SELECT over a named sheet. Other workbooks are opened
 * with EPPlus and copied cell by cell into a table of strings. WczytajNazwyArkuszy chooses its
 * reader from the path's ending, and WczytajXLS uses it to turn a sheet number into a sheet name.
 */
using GenericParsing;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace zensatia
{
    public class CzytaczCsvExcel
    {
        public DataTable WczytajCSV(string path, CsvUstawienia ustawienia)
        {
            return GetDataTableFromCsv(path, ustawienia);
        }
        public DataTable WczytajXLS(string path, int sheet = 1)
        {
            var file = new FileInfo(path);

            // HDR=YES makes the provider take the first sheet row as column names, and IMEX=1
            // makes it read mixed-type columns as text.
            using var conn = new OleDbConnection("Provider=Microsoft.Jet.OleDb.4.0; data source=" + path + "; Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"");
            conn.Open();

            var dtTablesList = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
            //Sciaga nazwy arkuszy z Excela - używany dalej do slectowania tabeli + sheet
            var sheetName = WczytajNazwyArkuszy(path)[sheet - 1];
            
            // The sheet number counts from 1, so sheet 1 takes the first name returned by
            // WczytajNazwyArkuszy, which opens its own second connection to the file. A closing
            // bracket in the name is doubled so the name stays inside the brackets: a sheet named
            // a]b becomes [a]]b].
            var sqlCommand = "select * from [" + sheetName.Replace("]", "]]") + "]";
            var oda = new OleDbDataAdapter(sqlCommand, conn);
            var ds = new DataSet();
            // The DataSet table is named with the brackets added, and the lookup on the next step
            // must use that same string.
            oda.Fill(ds, "[" + sheetName + "]");

            var dtTabeli = ds.Tables["[" + sheetName + "]"];
            conn.Close();

            return dtTabeli;
        }
        public DataTable WczytajExcel(string path, int sheet = 1)
        {
            var file = new FileInfo(path);

            DataTable dt = null;

            using (var package = new ExcelPackage(file))
            {
                // The sheet is used as the same index that WczytajNazwyArkuszy reads with i + 1,
                // so sheet 1 matches the first name in that list. The table is built before the
                // package is disposed.
                dt = WorksheetToDataTable(package.Workbook.Worksheets[sheet]);
            }

            return dt;
        }
        public List<string> WczytajNazwyArkuszy(string path)
        {
            var file = new FileInfo(path);

            var nazwyArkuszy = new List<string>();

            // The lower-cased path must end in "xls" to go to OLE DB: "Book.XLS" does, but
            // "book.xlsx" ends in "xlsx" and goes to EPPlus.
            if (path.ToLower().EndsWith("xls"))
            {
                using var conn = new OleDbConnection("Provider=Microsoft.Jet.OleDb.4.0; data source=" + path + "; Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"");
                conn.Open();

                DataTable dtTablesList = conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                for (int i = 0; i < dtTablesList.Rows.Count; i++)
                {
                    nazwyArkuszy.Add(dtTablesList.Rows[i]["TABLE_NAME"].ToString());
                }
                conn.Close();
            }
            else
            {
                using (var package = new ExcelPackage(file))
                {
                    for (int i = 0; i < package.Workbook.Worksheets.Count; i++)
                    {
                        nazwyArkuszy.Add(package.Workbook.Worksheets[i + 1].Name);
                    }
                }
            }

            return nazwyArkuszy;
        }
        private DataTable GetDataTableFromCsv(string path, CsvUstawienia ustawienia)
        {
            var sciezka = Path.GetDirectoryName(path); var nazwa = Path.GetFileName(path);
            DataTable tabela = null;
            using (var gpa = new GenericParserAdapter(path))
            {
                // Sets the parser's maximum buffer size to 50 * 1024 * 1024 = 52,428,800.
                gpa.MaxBufferSize = 50 * 1024 * 1024;
                gpa.MaxRows = 0;
                var encoding = Encoding.GetEncoding(ustawienia.Kodowanie);
                // This call sets the data source again, now with the encoding from the settings.
                // If the runtime does not know that encoding, GetEncoding throws before any
                // parsing starts.
                gpa.SetDataSource(path, encoding);

                gpa.ColumnDelimiter = ustawienia.SeparatorKolumn;
                gpa.TextQualifier = ustawienia.SeparatorTekstu;
                gpa.FirstRowHasHeader = ustawienia.PierwszyWierszNaglowkiem;
                
                tabela = gpa.GetDataTable();                
            }
            return tabela;
        }
        private DataTable WorksheetToDataTable(ExcelWorksheet oSheet)
        {
            // Dimension covers the used range only, so trailing empty rows and columns are not
            // read. A sheet with no cells has no Dimension and gives an empty table.
            int totalRows = oSheet.Dimension?.End.Row ?? 0;
            int totalCols = oSheet.Dimension?.End.Column ?? 0;
            DataTable dt = new DataTable(oSheet.Name);
            DataRow dr = null;
            // Row 1 only builds the columns. From row 2 on, each row first adds one DataRow, so dr
            // is still null while row 1 is read.
            for (int i = 1; i <= totalRows; i++)
            {
                if (i > 1)
                {
                    dr = dt.Rows.Add();
                }
                for (int j = 1; j <= totalCols; j++)
                {
                    // A blank header cell still adds a column, so cell j always lands in column j
                    // - 1. An empty name makes DataTable give the column a default name.
                    if (i == 1)
                    {
                        if (!string.IsNullOrWhiteSpace(oSheet.Cells[i, j].Value?.ToString()))
                        {
                            var nazwa_kolumny = oSheet.Cells[i, j].Value.ToString();
                            bool exist = dt.Columns.Contains(nazwa_kolumny);
                            int index = 1;
                            string new_nazwa_kolumny = nazwa_kolumny;
                            // Repeated headers get a counter: Id, Id, Id become Id, Id_1, Id_2. If
                            // Id_1 is already taken, the loop keeps counting until it finds a free
                            // name.
                            while (exist)
                            {
                                new_nazwa_kolumny = nazwa_kolumny + "_" + index;
                                exist = dt.Columns.Contains(new_nazwa_kolumny);
                                index++;
                            }
                            dt.Columns.Add(new_nazwa_kolumny);
                        }
                        else
                            dt.Columns.Add("");
                }
                    else
                    {
                        // Every cell is stored as its ToString text and an empty cell as "", so
                        // all columns hold strings, including numbers and dates.
                        if (oSheet.Cells[i, j].Value != null)
                            dr[j - 1] = oSheet.Cells[i, j].Value.ToString();
                        else
                            dr[j - 1] = "";
                    }
                }
            }
            return dt;
        }
    }
}
