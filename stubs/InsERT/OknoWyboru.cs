// Stand-in programu ERP (InsERT): okno wyboru z listy (towary, kontrahenci) — zwykła lista wierszy
// z bazy firmy; zwraca identyfikatory zaznaczonych wierszy po OK, pustą listę po Anuluj.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace InsERT
{
    class OknoWyboru : Form
    {
        readonly ListView lista = new ListView();

        OknoWyboru(string tytul, bool wiele)
        {
            Text = tytul;
            Size = new Size(520, 400);
            StartPosition = FormStartPosition.CenterScreen;
            lista.Dock = DockStyle.Fill;
            lista.View = View.Details;
            lista.FullRowSelect = true;
            lista.MultiSelect = wiele;
            lista.HideSelection = false;
            lista.Columns.Add("Symbol", 140);
            lista.Columns.Add("Nazwa", 340);
            lista.DoubleClick += (s, e) => { if (lista.SelectedItems.Count > 0) DialogResult = DialogResult.OK; };

            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            Button anuluj = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            Panel przyciski = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            przyciski.Controls.Add(ok);
            przyciski.Controls.Add(anuluj);
            Controls.Add(lista);
            Controls.Add(przyciski);
            AcceptButton = ok;
            CancelButton = anuluj;
        }

        /// <summary>
        /// Zapytanie zwraca kolumny Id, Symbol i Nazwa.
        /// </summary>
        internal static List<int> Wybierz(Baza baza, string tytul, string zapytanie, bool wiele)
        {
            List<int> wynik = new List<int>();
            using (OknoWyboru okno = new OknoWyboru(tytul, wiele))
            {
                foreach (Dictionary<string, object> w in baza.Wiersze(zapytanie))
                {
                    ListViewItem poz = new ListViewItem(new[] { Baza.Tekst(w["Symbol"]), Baza.Tekst(w["Nazwa"]) }) { Tag = Baza.Liczba(w["Id"]) };
                    okno.lista.Items.Add(poz);
                }
                if (okno.ShowDialog() == DialogResult.OK)
                    foreach (ListViewItem poz in okno.lista.SelectedItems)
                        wynik.Add((int)poz.Tag);
            }
            return wynik;
        }
    }
}
