/*
 * Pairs display text with any value; ToString returns the text for display.
 */
using System;

namespace zensatia
{
    public class ComboboxSubiektItem
    {
        public string Text { get; set; }
        public Object Value { get; set; }
        public override string ToString()
        {
            return Text;
        }
    }
}
