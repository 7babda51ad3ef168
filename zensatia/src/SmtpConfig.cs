/*
 * Gives the shape of the SMTP settings XML that MailSender deserializes. The initializers supply
 * placeholder values when an object is created or an element is missing.
 */
namespace zensatia
{
    public class SmtpConfig
    {
        public string Mail { get; set; } = "kontakt@mojadomena.pl";
        public string Serwer { get; set; } = "smtp.mojadomena.pl";
        public string Uzytkownik { get; set; } = "kontakt@mojadomena.pl";
        public string Pass { get; set; } = "1234";
        public int Port { get; set; } = 587;
        public bool SSL { get; set; } = false;
        public string WysylajLogiNaMail { get; set; } = "twoj@adres.com.pl";
        public bool WysylajLogi { get; set; } = false;
        public bool WysylajTylkoBledy { get; set; } = false;
    }
}
