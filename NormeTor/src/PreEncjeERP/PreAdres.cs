/*
 * Holds the postal data of a contractor's address or of a document's delivery address as plain
 * text properties, each null until assigned.
 */
namespace zenrilor.PreEncjeERP
{
    /// <summary>
    /// Adres kontrahenta albo adres dostawy dokumentu.
    /// </summary>
    public class PreAdres
    {
        public string Nazwa { get; set; }
        public string Ulica { get; set; }
        public string Kod { get; set; }
        public string Miasto { get; set; }
        public string Panstwo { get; set; }
        public string Wojewodztwo { get; set; }
        public string Powiat { get; set; }
        public string Telefon { get; set; }
    }
}
