// Zastępnik serwera licencji (ApiNexoDodatki), napisany z wywołań w zensatia.UstawieniaGlobalne.
// Nie łączy się z niczym i nie zna żadnego klucza: na każde pytanie odpowiada od razu licencją
// bez klucza, zablokowaną, więc sprawdzenie licencji zawsze odmawia.
using System;

namespace ApiNexoDodatki
{
    /// <summary>
    /// Dane programu, o którego licencję pyta dodatek.
    /// </summary>
    public class DaneProgramu
    {
        public string Symbol { get; set; }
        public string Wersja { get; set; }
        public string Nazwa { get; set; }
    }

    /// <summary>
    /// Odpowiedź serwera licencji dla NIP-u i programu.
    /// </summary>
    public class Licencja
    {
        public string Klucz { get; }
        public DateTime WaznaDo { get; }
        public DateTime DataDzis { get; } = DateTime.Today;
        public bool Zablokowana { get; } = true;
    }

    public class ApiZenrilor
    {
        /// <summary>
        /// Zawsze odmawia: zwraca licencję bez klucza, zablokowaną i wygasłą.
        /// </summary>
        public Licencja PobierzLicencje(string nip, string symbolProgramu, bool flaga)
        {
            return new Licencja();
        }
    }
}
