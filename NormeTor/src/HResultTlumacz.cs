/*
 * Turns an error text into a message for the user. Two known failures, RPC unavailable and access
 * denied, are matched by substring first. Otherwise the text is looked up by exact code in lista,
 * and any text left unmatched is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NormeTor
{
    public partial class HResultTlumacz
    {
        public List<HResult> lista = new List<HResult>();

        public HResultTlumacz()
        {
            BudujListe();
        }

        public string ZnajdzBlad(string kod)
        {
            // These checks run on the raw text before the prefix is removed; if both match, the
            // RPC message wins.
            if (kod.Contains("Serwer RPC jest niedostępny") || kod.Contains("0x800706BA"))
            {
                return "Komunikacja z Subiektem została niespodziewanie zerwana/zablokowana (błąd: Serwer RPC jest niedostępny).\n\nMożliwe przyczyny:\n1.Lokalne zasoby Twojego środowiska (serwer, sieć, komputer lokalny) mogą być przeciążone i nie są w stanie obsłużyć takiej ilości zapytań.\n2. Mechanizmy zewnętrzne jak antywirusy czy firewalle zablokowały komunikację interpretując je jako np. atak.\nW celu rozwiązania problemu skontaktuj się z administratorem środowiska IT.";
            }
            if (kod.Contains("Odmowa dostępu") || kod.Contains("E_ACCESSDENIED"))
            {
                return "Odmowa dostępu - zalogowany operator Subiekta nie ma dostępu do tej operacji lub zasobu.";
            }

            // For example, "Wyjątek od HRESULT: 0x80004005" becomes "0x80004005" before the
            // lookup.
            kod = kod.Replace("Wyjątek od HRESULT: ", "");
            // The match is exact and case-sensitive; with duplicate codes, the first entry wins.
            HResult wynik = lista.Where(x => x.Kod == kod).FirstOrDefault();
            if (wynik != null)
            {
                return "Subiekt zwrócił błąd: " + wynik.Opis;
            }
            // This is the stripped text, not the original argument.
            return kod;
        }
    }
}
