/*
 * Turns a zero-based index into letter labels in bijective base 26; a negative index gives an
 * empty string.
 */
using System;
using System.Text;

namespace Melnotro.Edp.UI.Classes.IndexToStringConverters
{
    /// <inheritdoc />
    /// <summary>
    /// Convert an index to alphabetic label (A...Z, AA, AB...).
    /// </summary>
    public class AlphaIndexToStringConverter : IIndexToStringConverter
    {
        private const int LeterCount = 26;

        public string Convert(int index)
        {
            var buffer = new StringBuilder();

            for (var number = index + 1; number > 0; number /= LeterCount)
            {
                // The decrement maps each digit 1..26 onto A..Z: index 26 gives 27, then 26 → 'A',
                // 1 → 'A', so "AA".
                number--;
                buffer.Insert(0, System.Convert.ToChar('A' + number % LeterCount));
            }

            return buffer.ToString();
        }
    }
}
