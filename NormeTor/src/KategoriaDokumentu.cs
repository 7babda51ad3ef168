/*
 * Holds a document category's ID and name; the parameterless constructor gives ID -1 and an empty
 * name, like the "Brak" entry.
 */
namespace NormeTor
{
    public class KategoriaDokumentu
    {
        public int ID { get; set; }
        public string Nazwa { get; set; }

        public KategoriaDokumentu()
        {
            ID = -1;
            Nazwa = "";
        }
        public KategoriaDokumentu(int id, string nazwa)
        {
            ID = id;
            Nazwa = nazwa;
        }
    }
}
