/*
 * Pairs a warehouse symbol with its ID; the empty constructor leaves Symbol null and Id 0.
 */
namespace NormeTor
{
    public class Magazyn
    {
        public string Symbol { get; set; }
        public int Id { get; set; }

        public Magazyn()
        {
        }

        public Magazyn(string symbol, int id)
        {
            Symbol = symbol;
            Id = id;
        }
    }
}
