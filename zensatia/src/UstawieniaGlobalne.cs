/*
 * Holds process-wide state: the version, folder and file paths, the licence NIP and key, the API
 * client, schema names and the ERP helper. The static constructor runs on first access and fixes
 * the paths relative to the application folder. CzyWaznaLicencja normalizes and stores the NIP,
 * then asks ApiZenrilor for a licence. It accepts the licence only when the key matches
 * PodanyKlucz, the licence has not expired and it is not blocked. PodanyKlucz must be set before
 * that call for a match to be possible.
 */
using ApiNexoDodatki;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace zensatia
{
    public static class UstawieniaGlobalne
    {
        public static readonly string Wersja;

        public static string[] InfoOWersji;

        public static string PodanyKlucz;
        public static readonly string LinkPobierz;
        public static readonly string LinkKup;
        public static readonly string FolderAplikacji;
        public static readonly string FolderSchematow;
        public static readonly string FolderProfili;
        public static readonly string SciezkaSmtpConfig;

        public static ApiZenrilor ApiZenrilor;

        public static string NipLicencji { get; private set; }

        private static DaneProgramu DaneDodatku;

        public static List<string> NazwySchematow;

        public static NormeTor.NormeTorCore ERPHelper;

        /// <summary>
        /// Foldery leżą w folderze programu (Schematy i Profile powstają przy pierwszym zapisie);
        /// nazwy schematów to nazwy plików XML w folderze schematów.
        /// </summary>
        static UstawieniaGlobalne()
        {
            Wersja = typeof(UstawieniaGlobalne).Assembly.GetName().Version.ToString();
            // Trimming and then appending one separator gives exactly one trailing separator
            // either way. For example, "C:\App\" becomes "C:\App" and then "C:\App\".
            FolderAplikacji = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            FolderSchematow = FolderAplikacji + "Schematy" + Path.DirectorySeparatorChar;
            FolderProfili = FolderAplikacji + "Profile" + Path.DirectorySeparatorChar;
            SciezkaSmtpConfig = FolderAplikacji + "SmtpConfig.xml";

            DaneDodatku = new DaneProgramu();
            ApiZenrilor = new ApiZenrilor();

            // Schema names are the XML file names without the extension, read once here. A missing
            // folder gives an empty list, and files added later are not picked up by this step.
            NazwySchematow = Directory.Exists(FolderSchematow)
                ? Directory.GetFiles(FolderSchematow, "*.xml").Select(Path.GetFileNameWithoutExtension).ToList()
                : new List<string>();
        }

        /// <summary>
        /// Overwrites the three fields of the one shared DaneDodatku instance on each call and
        /// returns that same instance.
        /// </summary>
        public static DaneProgramu Pobierz_DaneDodatku()
        {
            DaneDodatku.Symbol = "impWieleDok_GT";
            DaneDodatku.Wersja = Wersja;
            DaneDodatku.Nazwa = "Subiekt GT - Importer Dokumentów";
            return DaneDodatku;
        }

        public static bool CzyWaznaLicencja(string nip)
        {
            bool zwrot = false;
            try
            {
                // The normalized NIP is stored before any check, even for "demo". The comparison
                // on the next line uses the raw argument.
                ZapiszNip(nip);
                if (nip != "demo")
                {
                    DaneProgramu program = Pobierz_DaneDodatku();

                    if (program != null)
                    {
                        Licencja licencja = null;
                        // The API is asked up to five times. An exception waits 5000 ms before the
                        // next try, while a null result retries at once, so the worst case is
                        // about 25 seconds.
                        for (int i = 0; i < 5; i++)
                        {
                            try
                            {
                                licencja = UstawieniaGlobalne.ApiZenrilor.PobierzLicencje(nip, program.Symbol, false);
                                if (licencja != null)
                                    break;
                            }
                            catch (Exception)
                            {
                                System.Threading.Thread.Sleep(5000);
                            }
                        }

                        // All three conditions must hold for true. Any exception thrown in this
                        // method is caught below and leaves the result false.
                        if (licencja.Klucz != null && licencja.Klucz != "" && licencja.Klucz == PodanyKlucz)
                        {
                            if (licencja.WaznaDo >= licencja.DataDzis)
                            {
                                if (!licencja.Zablokowana)
                                {
                                    zwrot = true;
                                }
                                else
                                    zwrot = false;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return zwrot;
        }

        private static void ZapiszNip(string nip)
        {
            // Spaces and hyphens are removed, so "123-456 78" is stored as "12345678".
            nip = nip.Replace(" ", "").Replace("-", "").Trim();

            NipLicencji = nip;
        }
    }
}
