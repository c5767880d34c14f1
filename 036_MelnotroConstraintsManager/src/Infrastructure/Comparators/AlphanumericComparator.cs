/*
 * Splits both strings into alternating runs of digits and non-digits and compares them run by run:
 * numerically when both runs are digits, otherwise as text. The first unequal run decides; if
 * every compared run ties, the string with more characters left is greater.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.ConstraintsManager.Infrastructure.Comparators
{
    /// <summary>
    /// Orders names as people read them: runs of digits by their number ("Net2" before "Net10"),
    /// the other characters as text, in any case or not.
    /// </summary>
    public class AlphanumericComparator : IComparer<string>
    {
        private readonly StringComparison comparison;

        public AlphanumericComparator(bool ignoreCase)
        {
            comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
        }

        public int Compare(string x, string y)
        {
            if (x == null || y == null)
            {
                // Nulls sort first, and two nulls are equal.
                return x == null ? (y == null ? 0 : -1) : 1;
            }

            int i = 0, j = 0;
            while (i < x.Length && j < y.Length)
            {
                var runX = NextRun(x, ref i);
                var runY = NextRun(y, ref j);
                var result = char.IsDigit(runX[0]) && char.IsDigit(runY[0])
                    ? CompareNumbers(runX, runY)
                    : string.Compare(runX, runY, comparison);
                if (result != 0)
                {
                    return result;
                }
            }

            // For example, "Net" against "Net2" ties on "Net", leaves 0 against 1 character, and
            // returns -1.
            return (x.Length - i).CompareTo(y.Length - j);
        }

        private static string NextRun(string text, ref int index)
        {
            var start = index;
            // Callers enter only with index below the length, which the loop condition in Compare
            // ensures.
            var digits = char.IsDigit(text[index]);
            while (index < text.Length && char.IsDigit(text[index]) == digits)
            {
                index++;
            }

            return text.Substring(start, index - start);
        }

        private static int CompareNumbers(string a, string b)
        {
            a = a.TrimStart('0');
            b = b.TrimStart('0');
            // Nothing is parsed, so long runs cannot overflow. After leading zeros are stripped,
            // the longer run is larger: "007" against "10" becomes "7" against "10" and gives -1,
            // and "007" equals "7".
            return a.Length != b.Length ? a.Length.CompareTo(b.Length) : string.CompareOrdinal(a, b);
        }
    }
}
