/*
 * Holds one payment form's ID, name, term and type, all set by the single constructor when
 * FormyPlatnosci reads rows.
 */
namespace NormeTor
{
    public class FormaPlatnosci
    {
        public int ID { get; set; }
        public string Nazwa { get; set; }
        public int Termin { get; set; }
        public int Typ { get; set; }
        public FormaPlatnosci(int id, string nazwa, int termin, int typ)
        {
            ID = id;
            Nazwa = nazwa;
            Termin = termin;
            Typ = typ;
        }
    }
}
