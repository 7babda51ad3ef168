/*
 * Holds one launch profile: identification, key, SQL Server connection, authentication and login,
 * plus operator credentials. The property initializers supply the defaults for a new profile.
 */
namespace zensatia
{
    public class ProfilUruchomienia
    {
        public string NIP { get; set; }
        public string Nazwa { get; set; }
        public string Klucz { get; set; }
        public bool UstawieniaAutomatyczne { get; set; } = true;
        public string SQL_Server { get; set; } = "localhost\\INSERTGT";
        public string SQL_Baza { get; set; } = "nazwa_bazy";
        public bool SQL_Autentykacja { get; set; }
        public string SQL_User { get; set; } = "sa";
        public string SQL_Pass { get; set; } = "";
        public string Sub_Operator { get; set; } = "Szef";
        public string Sub_Pass { get; set; } = "";

    }
}
