// Przykład biblioteki NormeTor: łączy się z bazą firmy (plik stand-inu programu ERP), czyta PreDokument
// z pliku XML, dodaje brakujące kartoteki towarów i tworzy dokument, wypisując jego numer i dziennik.
using NormeTor;
using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using zenrilor.PreEncjeERP;

namespace Przyklad
{
    class Program
    {
        /// <summary>
        /// Przyklad.exe [baza.sqlite] dokument.xml — bez bazy: baza.sqlite obok programu.
        /// </summary>
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("Użycie: Przyklad.exe [baza.sqlite] dokument.xml");
                return 2;
            }
            string baza = args.Length > 1 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "baza.sqlite");
            PreDokument dokument;
            using (StreamReader plik = new StreamReader(args[args.Length - 1]))
                dokument = (PreDokument)new XmlSerializer(typeof(PreDokument)).Deserialize(plik);

            NormeTorCore core = new NormeTorCore();
            core.Uruchom(false, "", baza);
            // Bez RunWorkerAsync ReportProgress woła ProgressChanged od razu, w kolejności wiadomości.
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.ProgressChanged += (s, e) =>
            {
                WiadomoscLoga w = e.UserState as WiadomoscLoga;
                if (w != null)
                    Console.WriteLine("[" + w.Rodzaj + "] " + w.Tresc);
            };
            core.Dokumenty.Worker = worker;
            core.Towary.Worker = worker;
            core.Klienci.Worker = worker;
            try
            {
                // Dokument czyta tylko kartoteki, które już są w bazie: brakujące dodaje się przed importem.
                foreach (PrePozycja pozycja in dokument.Produkty)
                {
                    InsERT.Towar towar = core.Towary.Znajdz(pozycja.Towar);
                    if (towar != null)
                        towar.Zamknij();
                    else if (core.Towary.Dodaj(pozycja.Towar) > 0)
                        Console.WriteLine("[Dodano] towar " + pozycja.Towar.Symbol);
                }
                Console.WriteLine("Utworzono: " + core.Dokumenty.Utworz(dokument));
                return 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Błąd: " + ex.Message);
                return 1;
            }
            finally
            {
                core.Zakoncz();
            }
        }
    }
}
