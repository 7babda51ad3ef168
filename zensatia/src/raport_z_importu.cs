/*
 * Holds the result of importing one document: whether it was processed, its number, any error
 * text, and net and gross totals.
 */
using NormeTor;
using System;

namespace zensatia
{
    public class raport_z_importu
    {
        public Boolean czy_przetworzony { get; set; }
        public string numer_dokumentu { get; set; }
        public string opis_bledow { get; set; }
        public decimal razem_netto { get; set; }
        public decimal razem_brutto { get; set; }
    }
}
