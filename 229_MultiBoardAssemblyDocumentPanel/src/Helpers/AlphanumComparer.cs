/*
 * Compares strings in natural order. Each string is split into runs of digits and runs of
 * non-digits, and the runs are compared pairwise: numerically when both are digits, as text
 * otherwise. For example, "file2" sorts before "file10". Both Compare overloads delegate to the
 * static AlphanumCompare, so the class works with sorting APIs that take either IComparer or
 * IComparer<string>.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace MultiBoardAssembly.DocumentPanel.Helpers
{
    public class AlphanumComparer : IComparer, IComparer<string>
    {
        #region Private Enumerators

        private enum ChunkType
        {
            Alphanumeric,
            Numeric,
        }

        #endregion // End of Private Enumerators

        /// <summary>
        /// Returns true when ch is the same kind as otherCh, the run's first character, meaning
        /// both are digits or both are non-digits; for example, '7' against 'a' gives false.
        /// </summary>
        private static bool InChunk(char ch, char otherCh)
        {

            var type = ChunkType.Alphanumeric;

            if (char.IsDigit(otherCh))
            {
                type = ChunkType.Numeric;
            }

            if ((type == ChunkType.Alphanumeric && char.IsDigit(ch))
                || (type == ChunkType.Numeric && !char.IsDigit(ch)))
            {
                return false;
            }

            return true;
        }

        public static int AlphanumCompare(string x, string y)
        {

            string s1 = x;
            string s2 = y;

            // A null on either side makes the two strings compare as equal.
            if(s1 == null || s2 == null)
            {
                return 0;
            }

            long thisNumericChunk = 0;
            long thatNumericChunk = 0;

            int thisMarker = 0, thatMarker = 0;

            while ((thisMarker < s1.Length) || (thatMarker < s2.Length))
            {
                // If one string runs out while the other still has characters, the shorter one
                // sorts first; for example, "ab" against "ab1" returns -1.
                if (thisMarker >= s1.Length)
                {
                    return -1;
                }
                else if (thatMarker >= s2.Length)
                {
                    return 1;
                }

                char thisChar = s1[thisMarker];
                char thatChar = s2[thatMarker];

                var thisChunk = new System.Text.StringBuilder();
                var thatChunk = new System.Text.StringBuilder();

                // Takes the run's first character unconditionally, then keeps appending characters
                // of the same kind until the kind changes or the string ends.
                while ((thisMarker < s1.Length) && (thisChunk.Length == 0 || InChunk(thisChar, thisChunk[0])))
                {
                    thisChunk.Append(thisChar);
                    thisMarker++;

                    if (thisMarker < s1.Length)
                    {
                        thisChar = s1[thisMarker];
                    }
                }

                while ((thatMarker < s2.Length) && (thatChunk.Length == 0 || InChunk(thatChar, thatChunk[0])))
                {
                    thatChunk.Append(thatChar);
                    thatMarker++;

                    if (thatMarker < s2.Length)
                    {
                        thatChar = s2[thatMarker];
                    }
                }

                int result = 0;
                // If both chunks contain numeric characters, sort them numerically
                if (char.IsDigit(thisChunk[0]) && char.IsDigit(thatChunk[0]))
                {
                    // Digit runs are parsed as Int64, so leading zeros are ignored and "01" equals
                    // "1". A run beyond the Int64 range makes Convert.ToInt64 throw
                    // OverflowException.
                    thisNumericChunk = Convert.ToInt64(thisChunk.ToString());
                    thatNumericChunk = Convert.ToInt64(thatChunk.ToString());

                    if (thisNumericChunk < thatNumericChunk)
                    {
                        result = -1;
                    }

                    if (thisNumericChunk > thatNumericChunk)
                    {
                        result = 1;
                    }
                }
                else
                {
                    // String.CompareTo is culture-sensitive, so case and letter order follow the
                    // current culture.
                    result = thisChunk.ToString().CompareTo(thatChunk.ToString());
                }

                if (result != 0)
                {
                    return result;
                }
            }

            // Reached only when every run matched; for example, "a01" against "a1" returns 0.
            return 0;
        }

        public int Compare(string x, string y)
        {
            return AlphanumCompare(x, y);
        }

        public int Compare(object x, object y)
        {
            string xString = x as string;
            string yString = y as string;

            // Non-string arguments, including null, compare as equal instead of throwing.
            if (xString == null || yString == null)
            {
                return 0;
            }

            return AlphanumCompare(xString, yString);
        }
    }
}
