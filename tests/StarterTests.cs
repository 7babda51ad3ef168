/*
 * Drives FormStarter through its buttons on a fresh base. OtworzStarter fills the start form, and
 * Kliknij presses a button while a timer dismisses any message box the click opens and reports
 * that box's title. The tests check that a rejected license or a wrong NIP keeps the form open
 * without an OK result, and that the demo button still connects.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using zensatia;

namespace Tests
{
    public class StarterTests
    {
        /// <summary>
        /// Okno startowe połączone z nową bazą zastępnika (profil bez ustawień automatycznych).
        /// </summary>
        private static FormStarter OtworzStarter(string nip)
        {
            var okno = new FormStarter();
            okno.Show();
            ((CheckBox)okno.Controls.Find("checkBoxAutomatycznie", true)[0]).Checked = false;
            okno.Controls.Find("textBoxBaza", true)[0].Text = Wspolne.NowaBaza();
            okno.Controls.Find("textBoxNIP", true)[0].Text = nip;
            okno.Controls.Find("textBoxKlucz", true)[0].Text = "KLUCZ-1234";
            return okno;
        }

        /// <summary>
        /// Klika przycisk okna; zamyka pokazany komunikat i zwraca jego tytuł (null, gdy go nie było).
        /// </summary>
        private static string Kliknij(FormStarter okno, string przycisk)
        {
            string tytul = null;
            // A WinForms timer ticks only while a message loop runs, here the modal loop of a box
            // opened by the click. Each tick closes every form except the start form and keeps the
            // last title. With no box, PerformClick returns before any tick and null is returned.
            using (var zegar = new Timer { Interval = 100 })
            {
                zegar.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != okno).ToList())
                    {
                        tytul = f.Text;
                        f.Close();
                    }
                };
                zegar.Start();
                ((Button)okno.Controls.Find(przycisk, true)[0]).PerformClick();
            }
            return tytul;
        }

        [Fact]
        public void LicencjaOdmowionaDemoPrzechodzi()
        {
            using (FormStarter okno = OtworzStarter("123-456-32-18"))
            {
                Assert.Equal("Licencja nieważna", Kliknij(okno, "buttonUruchom"));
                Assert.True(okno.Visible);
                Assert.NotEqual(DialogResult.OK, okno.DialogResult);

                Assert.Null(Kliknij(okno, "buttonDemo"));
                Assert.Equal(DialogResult.OK, okno.DialogResult);
                Assert.Equal("demo", okno.demo);
                // The NIP was typed with dashes and comes back from the global helper without
                // them.
                Assert.Equal("1234563218", UstawieniaGlobalne.ERPHelper.MojNip());
                // Demo mode leaves a live session in the global helper, so it is ended here
                // instead of outlasting the test.
                UstawieniaGlobalne.ERPHelper.Zakoncz();
            }
        }

        [Fact]
        public void NipInnyNizPodmiotuOdmowiony()
        {
            using (FormStarter okno = OtworzStarter("987-654-32-10"))
            {
                Assert.Equal("Błędny NIP", Kliknij(okno, "buttonUruchom"));
                Assert.True(okno.Visible);
                Assert.NotEqual(DialogResult.OK, okno.DialogResult);
            }
        }
    }
}
