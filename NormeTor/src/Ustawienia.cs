/*
 * Holds the program's options as public mutable fields with starting values; a new instance
 * carries these defaults and callers change the fields directly.
 */
using InsERT;
using zenrilor.PreEncjeERP;

namespace NormeTor
{
    public class Ustawienia
    {
        /// <summary>
        /// These two fields are readonly, so only their initializers or a constructor can set them.
        /// </summary>
        public readonly string GusGetterUrl = "https://gusgetter.example";
        public readonly string GusGetterToken = "<GUSGETTER_TOKEN>";

        /// <summary>
        /// This field has no initializer, so it starts at the zero value of its enum, as does
        /// SkutekMagazynowy.
        /// </summary>
        public ERozpoznajTowarWg RozpoznajTwPo_GT;
        public ERozpoznajKontrahentaWg RozpoznajKhPo_GT = ERozpoznajKontrahentaWg.NIP;
        public int MagazynId = -1;
        public int KategoriaDokId = -1;
        public int IdRachunku = -1;
        /// <summary>
        /// Each Ustawienia builds its own PoziomCenowy from 1, so changing it on one instance
        /// leaves the others untouched.
        /// </summary>
        public PoziomCenowy PoziomCenSprzedazy = new PoziomCenowy(1);
        public bool RezerwujStanyZK = false;
        public bool LiczOdCenNetto = true;
        public ESkutekMagazynowy SkutekMagazynowy;
        public bool Kontrahenci_NieDodawajAutomatycznie = false;
        public bool Kontrahenci_Aktualizuj = true;
        public bool Kontrahenci_PobierajDaneZGus = false;
        /// <summary>
        /// The attribute and feature separators default to ":" and ";" and are plain strings that
        /// callers may replace.
        /// </summary>
        public string Towary_SeparatorAtrybutow = ":";
        public string Towary_SeparatorCech = ";";
        public bool Transport_UmiescGdyZerowy = false;
        public bool Towary_UsunKodyKreskowe;
        public bool Towary_UsunCechy;
        public bool Towary_UsunZdjecia;
        public int Towary_ZDJECIA_MAX = 999;
        public bool Towary_SynchronizujZnacznikDoSklepu = true;
        public bool Stany_UwzgledniajRezerwacje = false;
    }
}
