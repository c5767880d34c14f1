/*
 * Orders strings by splitting each into alternating runs of digits and non-digits and comparing
 * the runs pairwise, so numbers inside names sort by value: "Pin9" comes before "Pin10". Compare
 * walks both strings in step, uses InChunk to decide where each run ends, and returns at the first
 * pair of runs that differ.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Designer.SystemDesign.Services.Compare
{
    public class AlphanumericComparator : IComparer<string>
    {
        /// <summary>
        /// A character continues a run only if it is a digit exactly when the run's first
        /// character, otherCh, is one; letters, spaces and punctuation all count as one non-digit
        /// kind.
        /// </summary>
        private bool InChunk(char ch, char otherCh)
        {
            var type = ChunkType.Alphanumeric;

            if (char.IsDigit(otherCh))
                type = ChunkType.Numeric;

            return (type != ChunkType.Alphanumeric || !char.IsDigit(ch)) &&
                   (type != ChunkType.Numeric || char.IsDigit(ch));
        }

        public int Compare(string s1, string s2)
        {
            // If either argument is null, the strings are reported as equal.
            if (s1 == null || s2 == null)
            {
                return 0;
            }

            int thisMarker = 0;
            int thatMarker = 0;

            while (thisMarker < s1.Length || thatMarker < s2.Length)
            {
                // If one string runs out while the other still has characters, the shorter one is
                // a prefix and sorts first, e.g. "A1" before "A1B".
                if (thisMarker >= s1.Length)
                {
                    return -1;
                }

                if (thatMarker >= s2.Length)
                {
                    return 1;
                }

                var ch = s1[thisMarker];
                var thatCh = s2[thatMarker];

                var thisChunk = new System.Text.StringBuilder();
                var thatChunk = new System.Text.StringBuilder();

                while (thisMarker < s1.Length && (thisChunk.Length == 0 || InChunk(ch, thisChunk[0])))
                {
                    // Digit runs are cut at 16 characters so Convert.ToInt64 below cannot
                    // overflow; a 20-digit run is compared as a 16-digit run, then a 4-digit run.
                    if (char.IsDigit(ch) && thisChunk.Length == 16)
                    {
                        break;
                    }

                    thisChunk.Append(ch);
                    thisMarker++;

                    if (thisMarker < s1.Length)
                    {
                        ch = s1[thisMarker];
                    }
                }

                while (thatMarker < s2.Length && (thatChunk.Length == 0 || InChunk(thatCh, thatChunk[0])))
                {
                    if (char.IsDigit(thatCh) && thatChunk.Length == 16)
                    {
                        break;
                    }

                    thatChunk.Append(thatCh);
                    thatMarker++;

                    if (thatMarker < s2.Length)
                    {
                        thatCh = s2[thatMarker];
                    }
                }

                var result = 0;
                // If both chunks contain numeric characters, sort them numerically
                if (char.IsDigit(thisChunk[0]) && char.IsDigit(thatChunk[0]))
                {
                    // Leading zeros are lost here, so "07" and "7" compare equal and the loop
                    // moves on to the next runs.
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
                    // Ordinal comparison goes by char code and is case-sensitive, so a digit run
                    // against a letter run puts the digit first: "1" sorts before "A".
                    result = string.Compare(thisChunk.ToString(), thatChunk.ToString(), StringComparison.Ordinal);
                }

                if (result != 0)
                {
                    return result;
                }
            }

            // Reached only when both strings end together and every pair of runs was equal.
            return 0;
        }
    }
}
