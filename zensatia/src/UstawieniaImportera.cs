/*
 * Importer switches held in mutable static fields, shared process-wide: file deletion, email and
 * disk logging, and the automatic import interval.
 */
namespace zensatia
{
    public static class UstawieniaImportera
    {
        public static bool UsuwajPlikiPoImporcie = false;
        public static bool Logi_Email = false;
        public static string Logi_Email_Adres = "twoj@adres.com.pl";
        public static bool Logi_Dysk = false;
        public static string Logi_Dysk_Sciezka = "";
        public static bool AutoImport = false;
        public static int AutoImportCoMinut = 0;
    }
}
