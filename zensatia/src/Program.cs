using System;
using System.Windows.Forms;

namespace zensatia
{
    static class Program
    {

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            using (FormStarter starter = new FormStarter())
            {
                if (starter.ShowDialog() == DialogResult.OK)
                {
                    // The starter's mode and NIP are read but not used further; a cancelled dialog
                    // ends the program.
                    string tryb = starter.demo;
                    string nip_licencji = starter.nip;
                }
                else
                    return;
            }

            Application.Run(new FormSchematImportu());
            UstawieniaGlobalne.ERPHelper.Zakoncz();
        }

    }
}
