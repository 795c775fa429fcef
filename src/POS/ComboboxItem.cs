/*
 * Pairs a display text with a value; a ComboBox shows Text through ToString.
 */
using System;

namespace POS
{
    public class ComboboxItem
    {
        public string Text { get; set; }
        public Object Value { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
