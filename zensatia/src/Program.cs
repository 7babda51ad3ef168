/*
 * Shows FormStarter as a modal dialog and exits unless it returns OK. Only then does
 * FormSchematImportu run as the main window. After that window closes,
 * UstawieniaGlobalne.ERPHelper.Zakoncz is called.
 */
using System;
using System.Windows.Forms;

namespace zensatia
{
    static class Program
    {

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            using (FormStarter b = new FormStarter())
            {
                if (b.ShowDialog() == DialogResult.OK)
                {
                    string tryb = b.demo;
                    string nip_licencji = b.nip;
                }
                else
                    return;
            }

            Application.Run(new FormSchematImportu());
            UstawieniaGlobalne.ERPHelper.Zakoncz();
        }

    }
}
