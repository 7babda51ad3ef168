/*
 * Checks MailSender against a minimal SMTP server run on a background task on the loopback
 * address. The test writes an SmtpConfig to the global settings path, starts the server task,
 * sends a message with two attachments and then inspects the raw DATA text the server collected.
 * The second test removes the config file and expects sending to be refused.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Xunit;
using zensatia;

namespace Tests
{
    public class MailSenderTests
    {
        /// <summary>
        /// Najprostszy serwer SMTP na 127.0.0.1: przyjmuje AUTH i jedną wiadomość, oddaje jej treść.
        /// </summary>
        private static Task<string> OdbierzWiadomosc(TcpListener serwer)
        {
            return Task.Run(() =>
            {
                using (TcpClient klient = serwer.AcceptTcpClient())
                {
                    var czytnik = new StreamReader(klient.GetStream(), Encoding.ASCII);
                    var pisarz = new StreamWriter(klient.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                    var tresc = new StringBuilder();
                    pisarz.WriteLine("220 test");
                    string linia;
                    // Reads commands until QUIT or end of stream; any command not handled below
                    // gets a plain 250 so the client keeps going.
                    while ((linia = czytnik.ReadLine()) != null && !linia.StartsWith("QUIT"))
                    {
                        if (linia.StartsWith("EHLO"))
                            pisarz.WriteLine("250-test\r\n250 AUTH PLAIN");
                        else if (linia.StartsWith("AUTH"))
                            pisarz.WriteLine("235 ok");
                        else if (linia == "DATA")
                        {
                            pisarz.WriteLine("354 dalej");
                            // Message lines are collected until the lone "." that ends DATA, and
                            // only those lines are returned.
                            while ((linia = czytnik.ReadLine()) != ".")
                                tresc.AppendLine(linia);
                            pisarz.WriteLine("250 ok");
                        }
                        else
                            pisarz.WriteLine("250 ok");
                    }
                    pisarz.WriteLine("221 koniec");
                    return tresc.ToString();
                }
            });
        }

        [Fact]
        public void WysylaRaportZZalacznikami()
        {
            // Port 0 lets the system pick a free port; the real port is read back from
            // LocalEndpoint for the config.
            var serwer = new TcpListener(IPAddress.Loopback, 0);
            serwer.Start();
            string katalog = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(katalog);
            File.WriteAllText(Path.Combine(katalog, "raport.pdf"), "%PDF-1.4");
            File.WriteAllText(Path.Combine(katalog, "log.csv"), "Nr;Status");
            try
            {
                var config = new SmtpConfig { Mail = "raport@test.local", Serwer = "127.0.0.1", Port = ((IPEndPoint)serwer.LocalEndpoint).Port };
                // The config is written to the global path the sender reads; the second test shows
                // that without this file nothing is sent.
                using (var plik = File.Create(UstawieniaGlobalne.SciezkaSmtpConfig))
                    new XmlSerializer(typeof(SmtpConfig)).Serialize(plik, config);
                // The server task must run before SendMail, because sending waits for replies that
                // only this task writes.
                Task<string> odebrana = OdbierzWiadomosc(serwer);

                MailSender.SendMail("jan@test.local, ewa@test.local", "Raport", "<p>Zaimportowano 2</p>",
                    new List<string> { Path.Combine(katalog, "raport.pdf"), Path.Combine(katalog, "log.csv") });

                // Result blocks until the client sends QUIT and the server returns the collected
                // text.
                string tresc = odebrana.Result;
                // Both comma-separated recipients are expected in one To header, each with its
                // address as display name.
                Assert.Contains("To: \"jan@test.local\" <jan@test.local>, \"ewa@test.local\" <ewa@test.local>", tresc);
                Assert.Contains("Content-Type: application/pdf; name=raport.pdf", tresc);
                Assert.Contains("Content-Type: text/csv; name=log.csv", tresc);
                Assert.Contains("<p>Zaimportowano 2</p>", tresc);
                // pliki załączników są zamknięte po wysłaniu
                File.Open(Path.Combine(katalog, "raport.pdf"), FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
            }
            finally
            {
                // Cleanup runs even if an assertion fails, so a leftover config file cannot affect
                // the test that expects none.
                serwer.Stop();
                File.Delete(UstawieniaGlobalne.SciezkaSmtpConfig);
                Directory.Delete(katalog, true);
            }
        }

        [Fact]
        public void BezPlikuUstawienNieWysyla()
        {
            // File.Delete does not throw when the file is already absent, so this works whatever
            // ran before.
            File.Delete(UstawieniaGlobalne.SciezkaSmtpConfig);

            Assert.False(MailSender.IsConfigured());
            var blad = Assert.Throws<Exception>(() => MailSender.SendMail("jan@test.local", "Raport", "<p>x</p>"));
            Assert.Contains("Brak konfiguracji skrzynki pocztowej", blad.Message);
        }
    }
}
