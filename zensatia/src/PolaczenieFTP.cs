/*
 * Moves files between an FTP server and the local temp folder: it lists a remote directory,
 * downloads one or all files into a "ZENRILOR_IMP_WIELE_TEMP" folder under the system temp path,
 * deletes remote files and removes the local folder. Connection settings are public properties, so
 * the object can be filled by either constructor or by XmlSerializer, and every request builds its
 * URL from FTP_Serwer plus FTP_Katalog through ConnectionPath. Downloads go through the nested
 * KlientFTP so the FTP_SSL setting also reaches WebClient transfers. Each local file name is
 * checked by SprawdzSciezkeWKatalogu before writing, and the full local paths are returned so
 * UsunPlik can later map them back to remote names.
 */
using zenrilor.PreEncjeERP;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Principal;
using System.Xml.Serialization;

namespace zensatia
{
    /// <summary>
    /// FTP - pobieranie, usuwanie, lista plików
    /// </summary>
    public class PolaczenieFTP
    {
        /// <summary>
        /// Adres serwera FTP
        /// </summary>
        public string FTP_Serwer { get; set; }
        /// <summary>
        /// Katalog na serwerze FTP
        /// </summary>
        public string FTP_Katalog { get; set; }
        /// <summary>
        /// Użytkownik do logowania
        /// </summary>
        public string FTP_Uzytkownik { get; set; }
        /// <summary>
        /// Hasło do logowania
        /// </summary>
        public string FTP_Haslo { get; set; }
        /// <summary>
        /// Nazwa pliku, który ma zostać obsłużony
        /// </summary>
        public string FTP_Plik { get; set; }
        /// <summary>
        /// Czy można nawiązać połączenie z serwerem FTP.
        /// </summary>
        [XmlIgnore]
        public bool Polaczono { get; private set; }
        /// <summary>
        /// Czy użyć szyfrowanego połączenia z serwerem FTP (SSL).
        /// </summary>
        public bool FTP_SSL { get; set; }

        /// <summary>
        /// Domyślny konstruktor
        /// </summary>
        public PolaczenieFTP()
        {
        }

        /// <summary>
        /// Konstruktor z parametrami
        /// </summary>
        /// <param name="serwer">Adres serwera plików w sieci</param>
        /// <param name="katalog">Katalog na serwerze plików</param>
        /// <param name="uzytkownik">Użytkownik uprawniony do logowania</param>
        /// <param name="haslo">Hasło do logowania</param>
        /// <param name="ssl">Szyfrowane połączenie</param>
        /// <param name="nazwaPliku">Wskazuje która nazwa pliku dalej ma zostać obsłużona</param>
        public PolaczenieFTP(string serwer, string katalog, string uzytkownik, string haslo, bool ssl = false, string nazwaPliku = "")
        {
            FTP_Serwer = serwer;
            FTP_Katalog = katalog;
            FTP_Uzytkownik = uzytkownik;
            FTP_Haslo = haslo;
            FTP_Plik = nazwaPliku;
            FTP_SSL = ssl;
            Polaczono = false;
            if (!FTP_Serwer.StartsWith("ftp://"))
                FTP_Serwer = "ftp://" + FTP_Serwer;
        }


        /// <summary>
        /// Spróbuj połączyć się z serwerem FTP. Ustaw parametry Polaczono na true lub false
        /// </summary>
        public bool SprawdzPolaczenie()
        {
            // Reset first so a failed attempt leaves the flag false. GetResponse throws on refusal
            // or bad login, so the method returns true or throws and never returns false.
            Polaczono = false;
            if (FTP_Serwer != "")
            {
                // This lists the server root only, without FTP_Katalog, so a wrong directory is
                // not detected here.
                FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create(FTP_Serwer + "/");
                ftpRequest.Method = WebRequestMethods.Ftp.ListDirectory;
                ftpRequest.Credentials = new NetworkCredential(FTP_Uzytkownik, FTP_Haslo);

                ftpRequest.AuthenticationLevel = AuthenticationLevel.None;
                ftpRequest.ImpersonationLevel = TokenImpersonationLevel.Identification;
                ftpRequest.EnableSsl = FTP_SSL;

                // The response is opened just to prove the server answered the listing. Its
                // content is discarded.
                using (FtpWebResponse response = (FtpWebResponse)ftpRequest.GetResponse())
                    response.Close();

                Polaczono = true;
                return true;
            }
            else
            {
                throw new Exception("Podany adres serwera jest pusty");
            }
        }

        /// <summary>
        /// Pobierz listę plików z bieżącego katalogu FTP
        /// </summary>
        public List<string> PobierzListePlikow()
        {
            if (FTP_Serwer != "")
            {
                List<string> listaPlikow = new List<string>();

                // ConnectionPath can overwrite an empty FTP_Katalog with "/" as a side effect.
                var ftpRequest = (FtpWebRequest)WebRequest.Create(ConnectionPath() + "/");
                ftpRequest.Method = WebRequestMethods.Ftp.ListDirectory;
                ftpRequest.Credentials = new NetworkCredential(FTP_Uzytkownik, FTP_Haslo);

                ftpRequest.AuthenticationLevel = AuthenticationLevel.None;
                ftpRequest.ImpersonationLevel = TokenImpersonationLevel.Identification;
                ftpRequest.EnableSsl = FTP_SSL;

                using (FtpWebResponse response = (FtpWebResponse)ftpRequest.GetResponse())
                using (Stream stream = response.GetResponseStream())
                using (StreamReader reader = new StreamReader(stream))
                {
                    string line = reader.ReadLine();
                    while (line != null)
                    {
                        // Lines of one or two characters, such as "." and "..", are skipped. So is
                        // any line that Funkcje.ZawieraNiepoprawneZnakiPliku reports. The rest are
                        // kept as returned by the server, in server order.
                        if (line.Length > 2 && !Funkcje.ZawieraNiepoprawneZnakiPliku(line))
                        {
                            listaPlikow.Add(line);
                        }

                        line = reader.ReadLine();
                    }
                    response.Close();
                }
                return listaPlikow;
            }
            else
            {
                throw new Exception("Podany adres serwera jest pusty");
            }
        }

        /// <summary>
        /// Pobierz wskazany plik z serwera FTP
        /// </summary>
        /// <param name="nazwaPliku">Nazwa pliku</param>
        /// <returns></returns>
        public string PobierzPlik(string nazwaPliku)
        {
            string rozszerzenie = Path.GetExtension(nazwaPliku);
            // A name without an extension skips both checks and reaches the exception at the end.
            if (!string.IsNullOrWhiteSpace(rozszerzenie))
            {
                // Comparison is case-insensitive through ToLower, so "DATA.CSV" is accepted.
                if (rozszerzenie.ToLower() == ".xls" || rozszerzenie.ToLower() == ".xlsx" || rozszerzenie.ToLower() == ".xml" || rozszerzenie.ToLower() == ".csv"
                    || rozszerzenie.ToLower() == ".epp" || rozszerzenie.ToLower() == ".edi" || rozszerzenie.ToLower() == ".fpp" || rozszerzenie.ToLower() == ".txt")
                {
                    // KlientFTP is used instead of a plain WebClient because WebClient has no
                    // EnableSsl setting of its own.
                    using (WebClient client = new KlientFTP(FTP_SSL))
                    {
                        client.Credentials = new NetworkCredential(FTP_Uzytkownik, FTP_Haslo);
                        byte[] data = client.DownloadData(ConnectionPath() + "/" + nazwaPliku);

                        // CreateDirectory does nothing if the folder already exists. An existing
                        // file with the same name is truncated by File.Create and overwritten.
                        Directory.CreateDirectory(Path.GetTempPath() + "ZENRILOR_IMP_WIELE_TEMP");
                        string newName = Path.GetTempPath() + "ZENRILOR_IMP_WIELE_TEMP\\" + nazwaPliku;
                        // The resolved local path must stay inside the temp folder. For example,
                        // "..\\x.txt" resolves outside it and throws before anything is written.
                        SprawdzSciezkeWKatalogu(Path.GetTempPath() + "ZENRILOR_IMP_WIELE_TEMP", newName);
                        using (FileStream fs = File.Create(newName))
                        {
                            fs.Write(data, 0, data.Length);
                            fs.Close();

                            return newName;
                        }
                    }
                }
            }
            throw new Exception("Nieobsługiwany format pliku. Należy wskazać plik z rozszerzeniem typu: xls/xlsx/csv/xml/txt");
        }

        /// <summary>
        /// USUŃ POJEDYNCZY plik z serwera FTP
        /// </summary>
        /// <param name="nazwaPliku">Nazwa pliku do usunięcia</param>
        /// <returns></returns>
        public bool UsunPlik(string nazwaPliku)
        {
            bool czyPlikUsuniety = false;
            if (!string.IsNullOrWhiteSpace(nazwaPliku))
            {
                // This undoes the path mapping of PrzygotujPlikiDlaImportu. For example, the temp
                // path + "ZENRILOR_IMP_WIELE_TEMP\\import\\a.csv" becomes "a.csv". Paths from
                // PobierzPlik, which lack the import subfolder, are not stripped.
                if (nazwaPliku.StartsWith(Path.GetTempPath() + "ZENRILOR_IMP_WIELE_TEMP\\import"))//jeżeli podano ścieżkę z katalogu tymczasowego
                {
                    nazwaPliku = nazwaPliku.Replace(Path.GetTempPath() + "ZENRILOR_IMP_WIELE_TEMP\\import\\", "");//usuwamy ścieżkę
                }
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(ConnectionPath() + "/" + nazwaPliku);
                request.Credentials = new NetworkCredential(FTP_Uzytkownik, FTP_Haslo);
                request.Method = WebRequestMethods.Ftp.DeleteFile;
                request.EnableSsl = FTP_SSL;

                // A server error makes GetResponse throw rather than return false. False is
                // returned only for a blank name or a status other than FileActionOK.
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                    if (response.StatusCode == FtpStatusCode.FileActionOK)
                    {
                        czyPlikUsuniety = true;
                    }
                    response.Close();
                }
            }
            return czyPlikUsuniety;
        }
        /// <summary>
        /// POBIERZ pliki na dysk - do importu
        /// </summary>
        /// <param name="nazwaPliku">Jeżeli określimy plik to pobieramy wyłącznie jego</param>
        /// <returns></returns>
        public List<string> PrzygotujPlikiDlaImportu(string nazwaPliku = null)
        {
            List<string> zwracanePliki = new List<string>();
            // With a name given, only that file is fetched and the method returns a one-element
            // list. It skips both the remote listing and the extension filter of PobierzPlik.
            if (nazwaPliku != null)
            {
                using (WebClient client = new KlientFTP(FTP_SSL))
                {
                    client.Credentials = new NetworkCredential(FTP_Uzytkownik, FTP_Haslo);
                    byte[] data = client.DownloadData(ConnectionPath() + "/" + nazwaPliku);

                    // Import downloads go to a separate "import" subfolder. UsunPlik depends on
                    // that prefix to recover remote names.
                    Directory.CreateDirectory(Path.GetTempPath() + "ZENRILOR_IMP_WIELE_TEMP\\import");
                    string newName = Path.GetTempPath() + "ZENRILOR_IMP_WIELE_TEMP\\import\\" + nazwaPliku;
                    SprawdzSciezkeWKatalogu(Path.GetTempPath() + "ZENRILOR_IMP_WIELE_TEMP\\import", newName);
                    using (FileStream fs = File.Create(newName))
                    {
                        fs.Write(data, 0, data.Length);
                        fs.Close();

                        zwracanePliki.Add(newName);
                        return zwracanePliki;
                    }
                }
            }

            // Without a name, every entry that survives the filter in PobierzListePlikow is
            // downloaded, whatever its extension. The result keeps listing order. An exception on
            // any file stops the loop, and files already written stay on disk.
            List<string> pliki = PobierzListePlikow();
            foreach (string nazwa in pliki)
            {
                // A new client is created per file, so the credentials and SSL setting are applied
                // to each transfer.
                using (WebClient client = new KlientFTP(FTP_SSL))
                {
                    client.Credentials = new NetworkCredential(FTP_Uzytkownik, FTP_Haslo);
                    byte[] data = client.DownloadData(ConnectionPath() + "/" + nazwa);
                    Directory.CreateDirectory(Path.GetTempPath() + "ZENRILOR_IMP_WIELE_TEMP\\import");
                    string newName = Path.GetTempPath() + "ZENRILOR_IMP_WIELE_TEMP\\import\\" + nazwa;
                    SprawdzSciezkeWKatalogu(Path.GetTempPath() + "ZENRILOR_IMP_WIELE_TEMP\\import", newName);
                    using (FileStream fs = File.Create(newName))
                    {
                        fs.Write(data, 0, data.Length);
                        fs.Close();
                        zwracanePliki.Add(newName);
                    }
                }
            }

            return zwracanePliki;
        }

        //klient pobierania plików, który szyfruje połączenie z serwerem FTP według ustawienia SSL
        private class KlientFTP : WebClient
        {
            /// <summary>
            /// This is captured at construction, so later changes to FTP_SSL do not reach a client
            /// that already exists.
            /// </summary>
            private readonly bool ssl;

            public KlientFTP(bool ssl)
            {
                this.ssl = ssl;
            }

            protected override WebRequest GetWebRequest(Uri address)
            {
                WebRequest request = base.GetWebRequest(address);
                if (request is FtpWebRequest ftpRequest)
                    ftpRequest.EnableSsl = ssl;
                return request;
            }
        }

        //sprawdzenie, czy ścieżka pliku leży wewnątrz wskazanego katalogu
        private static void SprawdzSciezkeWKatalogu(string katalog, string sciezka)
        {
            // The trailing separator keeps a sibling folder from passing the test. For example,
            // base "C:\\T\\X\\" does not prefix "C:\\T\\X2\\a.txt", although "C:\\T\\X" would.
            string baza = Path.GetFullPath(katalog).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // GetFullPath resolves ".." segments before comparing. "C:\\T\\X\\..\\a.txt" becomes
            // "C:\\T\\a.txt" and is rejected. Comparison ignores case, as Windows paths do.
            string pelnaSciezka = Path.GetFullPath(sciezka);
            if (!pelnaSciezka.StartsWith(baza, StringComparison.OrdinalIgnoreCase))
                throw new Exception("Nieprawidłowa nazwa pliku: " + sciezka);
        }

        //dodanie katalogu do adresu serwera FTP
        private string ConnectionPath()
        {
            string connectionPath = FTP_Serwer;
            if (string.IsNullOrWhiteSpace(FTP_Katalog))
            {
                FTP_Katalog = "/";
            }
            return connectionPath + FTP_Katalog;
        }

        /// <summary>
        /// Usuń katalog tymczasowy z pobranymi plikami
        /// </summary>
        public void WyczyscTemp()
        {
            try
            {
                // The recursive delete also removes the import subfolder and any files downloaded
                // by PobierzPlik. Errors such as a missing folder or a file still open are
                // swallowed, so cleanup never throws.
                Directory.Delete(Path.GetTempPath() + "ZENRILOR_IMP_WIELE_TEMP\\", true);
            }
            catch (Exception) { }
        }
    }
}
