/*
 * Sends an HTML email over SMTP with optional file attachments, building the message with MimeKit
 * and delivering it with MailKit. SendMail first calls LoadConfig, which deserializes the
 * SmtpConfig XML at UstawieniaGlobalne.SciezkaSmtpConfig into the private static properties. The
 * build and send steps then read those shared properties for the sender, server, port, SSL flag
 * and login. The file is reloaded on every send, so edits to the XML take effect on the next call.
 * IsConfigured tests only that the file exists, not that it can be read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using MailKit.Net.Smtp;
using MimeKit;
using System.IO;

namespace zensatia
{
    public static class MailSender
    {
        /// <summary>
        /// These hold the values copied from the most recently loaded SmtpConfig; LoadConfig
        /// overwrites all six on each successful load.
        /// </summary>
        private static string Serwer { get; set; }
        private static string User { get; set; }
        private static string Pass { get; set; }
        private static int Port { get; set; }
        /// <summary>
        /// Used as both the display name and the address of the sender.
        /// </summary>
        private static string Adres { get; set; }
        private static bool SSL {  get; set; }

        /// <summary>
        /// Loads SMTP configuration from an XML file.
        /// </summary>
        private static void LoadConfig()
        {
            // A missing file raises an exception instead of keeping the previous values, so
            // SendMail cannot run on stale settings.
            if (File.Exists(UstawieniaGlobalne.SciezkaSmtpConfig))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(SmtpConfig));
                using (FileStream fs = new FileStream(UstawieniaGlobalne.SciezkaSmtpConfig, FileMode.Open))
                {
                    // XmlSerializer builds the object through its parameterless constructor, so
                    // the SmtpConfig property initializers remain in place for any element absent
                    // from the file; malformed XML throws here.
                    SmtpConfig config = (SmtpConfig)serializer.Deserialize(fs);
                    Serwer = config.Serwer;
                    Adres = config.Mail;
                    User = config.Uzytkownik;
                    Pass = config.Pass;
                    Port = config.Port;
                    SSL = config.SSL;
                }
            }
            else
            {
                throw new Exception("Brak konfiguracji skrzynki pocztowej");
            }
        }

        /// <summary>
        /// Checks if the SMTP configuration file exists.
        /// </summary>
        /// <returns>True if the configuration file exists, false otherwise.</returns>
        public static bool IsConfigured()
        {
            // A file that exists but fails to deserialize still returns true, and the failure only
            // appears when SendMail calls LoadConfig.
            return File.Exists(UstawieniaGlobalne.SciezkaSmtpConfig);
        }

        /// <summary>
        /// Sends an email with the specified recipient, subject, body, and attachments.
        /// </summary>
        /// <param name="email">Recipient's email address.</param>
        /// <param name="topic">Email subject.</param>
        /// <param name="body">Email body content.</param>
        /// <param name="files">List of file paths to be attached to the email.</param>
        public static void SendMail(string email, string topic, string body, List<string> files = null)
        {
            try
            {
                // A configuration failure is rethrown as a plain Exception whose text is the
                // prefix plus the original message; only that message text carries over.
                LoadConfig();
            }
            catch (Exception ee)
            {
                throw new Exception("Wystąpił błąd podczas pobierania ustawień konfiguracji maila: " + ee.Message);
            }

            try
            {
                string[] addresses = email.Split(',');

                if (addresses.Length == 0)
                {
                    throw new Exception("Nie wskazano żadnego maila odbiorcy");
                }

                var message = new MimeMessage();
                message.From.Add(new MailboxAddress(Adres, Adres));

                foreach (string address in addresses)
                {
                    // Blank entries, such as the empty one after a trailing comma, are skipped; if
                    // every entry is blank, To stays empty.
                    if (!string.IsNullOrWhiteSpace(address))
                    message.To.Add(new MailboxAddress(address.Replace(" ",""), address.Replace(" ", "")));
                }

                message.Subject = topic;

                // Disposing the multipart closes the streams of the attached files.
                using var attachments = new Multipart("mixed");

                if (files != null)
                {
                    foreach (var file in files)
                    {
                        // The extension check is case-insensitive, so "Raport.PDF" becomes the PDF
                        // part below with FileName "Raport.PDF". A file with any other extension
                        // is passed over without error. A name ends with at most one of the four
                        // extensions, so each file adds at most one part.
                        if (file.ToLower().EndsWith(".xlsx"))
                        {
                            // The file is opened for reading here, so a missing or locked file
                            // throws at this point. Its bytes go out Base64-encoded.
                            var attachment = new MimePart("application", "vnd.openxmlformats-officedocument.spreadsheetml.sheet")
                            {
                                Content = new MimeContent(File.OpenRead(file), ContentEncoding.Default),
                                ContentDisposition = new ContentDisposition(ContentDisposition.Attachment),
                                ContentTransferEncoding = ContentEncoding.Base64,
                                FileName = Path.GetFileName(file)
                            };

                            attachments.Add(attachment);
                        }
                        if (file.ToLower().EndsWith(".pdf"))
                        {
                            var attachment = new MimePart("application", "pdf")
                            {
                                Content = new MimeContent(File.OpenRead(file), ContentEncoding.Default),
                                ContentDisposition = new ContentDisposition(ContentDisposition.Attachment),
                                ContentTransferEncoding = ContentEncoding.Base64,
                                FileName = Path.GetFileName(file)
                            };

                            attachments.Add(attachment);
                        }
                        // CSV gets a text media type but still uses Base64 transfer encoding, like
                        // the other three types.
                        if (file.ToLower().EndsWith(".csv"))
                        {
                            var attachment = new MimePart("text", "csv")
                            {
                                Content = new MimeContent(File.OpenRead(file), ContentEncoding.Default),
                                ContentDisposition = new ContentDisposition(ContentDisposition.Attachment),
                                ContentTransferEncoding = ContentEncoding.Base64,
                                FileName = Path.GetFileName(file)
                            };

                            attachments.Add(attachment);
                        }
                        if (file.ToLower().EndsWith(".xml"))
                        {
                            var attachment = new MimePart("application", "xml")
                            {
                                Content = new MimeContent(File.OpenRead(file), ContentEncoding.Default),
                                ContentDisposition = new ContentDisposition(ContentDisposition.Attachment),
                                ContentTransferEncoding = ContentEncoding.Base64,
                                FileName = Path.GetFileName(file)
                            };

                            attachments.Add(attachment);
                        }
                    }
                }

                // The body is added after all the attachments, so it is the last part of the mixed
                // multipart, and its text is sent as HTML.
                var bodyPart = new TextPart("html")
                {
                    Text = body
                };
                attachments.Add(bodyPart);

                message.Body = attachments;

                using (var client = new SmtpClient())
                {
                    // The third argument is the SSL flag from the config; true requests SSL as
                    // soon as the connection opens.
                    client.Connect(MailSender.Serwer, MailSender.Port, MailSender.SSL);

                    // Note: only needed if the SMTP server requires authentication
                    client.Authenticate(MailSender.User, MailSender.Pass);

                    client.Send(message);
                    // Passing true sends the SMTP QUIT command before the connection closes.
                    client.Disconnect(true);
                }

            }
            catch(Exception ex)
            {
                throw ex;
            }
        }
    }
}
