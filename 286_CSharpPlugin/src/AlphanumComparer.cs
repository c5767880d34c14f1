/*
 * Orders strings "naturally" by splitting each one into runs of digits and runs of non-digits,
 * then comparing the runs pair by pair. Digit runs are compared by numeric value and other runs by
 * String.Compare. As a result, "file2" sorts before "file10". The typed and untyped Compare
 * methods both forward to AlphanumCompare, so the class can be used with generic and non-generic
 * sorting APIs.
 */
namespace CSharpPlugin
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Text;

    public class AlphanumComparer : IComparer, IComparer<string>
    {
        private enum ChunkType { Alphanumeric, Numeric };

        /// <summary>
        /// Returns true when ch is the same kind as otherCh, where the two kinds are digit and
        /// non-digit, so ch can extend the run that began with otherCh.
        /// </summary>
        private static bool InChunk(char ch, char otherCh)
        {
            ChunkType type = ChunkType.Alphanumeric;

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

        /// <summary>
        /// Returns 0 if either argument is null, so null is treated as equal to everything.
        /// Example: comparing "file2" with "file10" reads the runs "file" and "file", which are
        /// equal, then the runs 2 and 10, which gives -1.
        /// </summary>
        public static int AlphanumCompare(string x, string y)
        {
            string s1 = x;
            string s2 = y;

            if (s1 == null || s2 == null)
            {
                return 0;
            }

            int thisMarker = 0;
            int thatMarker = 0;

            // When one string runs out of runs while the other still has some, the shorter one
            // sorts first, so "a" comes before "a1".
            while ((thisMarker < s1.Length) || (thatMarker < s2.Length))
            {
                if (thisMarker >= s1.Length)
                {
                    return -1;
                }
                else if (thatMarker >= s2.Length)
                {
                    return 1;
                }

                char thisCh = s1[thisMarker];
                char thatCh = s2[thatMarker];

                StringBuilder thisChunk = new StringBuilder();
                StringBuilder thatChunk = new StringBuilder();
                while ((thisMarker < s1.Length) && (thisChunk.Length == 0 || InChunk(thisCh, thisChunk[0])))
                {
                    thisChunk.Append(thisCh);
                    thisMarker++;

                    if (thisMarker < s1.Length)
                    {
                        thisCh = s1[thisMarker];
                    }
                }

                while ((thatMarker < s2.Length) && (thatChunk.Length == 0 || InChunk(thatCh, thatChunk[0])))
                {
                    thatChunk.Append(thatCh);
                    thatMarker++;

                    if (thatMarker < s2.Length)
                    {
                        thatCh = s2[thatMarker];
                    }
                }

                int result = 0;

                // A digit run compared with a non-digit run falls through to a plain string
                // comparison.
                if (char.IsDigit(thisChunk[0]) && char.IsDigit(thatChunk[0]))
                {
                    long thisNumericChunkLong = Convert.ToInt64(thisChunk.ToString());
                    long thatNumericChunkLong = Convert.ToInt64(thatChunk.ToString());

                    if (thisNumericChunkLong < thatNumericChunkLong)
                    {
                        result = -1;
                    }

                    if (thisNumericChunkLong > thatNumericChunkLong)
                    {
                        result = 1;
                    }
                }
                else
                {
                    // String.Compare here is culture-sensitive and case-sensitive.
                    result = String.Compare(thisChunk.ToString(), thatChunk.ToString());
                }

                if (result != 0)
                {
                    return result;
                }
            }

            return 0;
        }

        public int Compare(string x, string y)
        {
            return AlphanumCompare(x, y);
        }

        /// <summary>
        /// If either argument is not a string, including null, the method returns 0 and the pair is
        /// reported as equal.
        /// </summary>
        public int Compare(object x, object y)
        {
            if( x is not string xstr || y is not string ystr)
            {
                return 0;
            }

            return AlphanumCompare(xstr, ystr);
        }

    }
}
