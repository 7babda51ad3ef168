/*
 * Pairs a column number with the schema field mapped to it.
 */
namespace zensatia
{
    public class ZmapowanePoleSchematu
    {
        public int NrKolumny { get; set; }
        public PoleSchematu WybranePole { get; set; }
    }
}
