using System;
using System.Collections;
using System.Collections.Generic;

namespace Melnotro.Dxp.Classes
{
    /// <summary>
    /// Allows sorting strings in alphanumeric order, where numbers are before letters.
    /// Eg. B, C, D, .., Z, A1, A2, .., A10, A11, ..., B or 1, 2, .., 10, 11, ..,21, 100 or S1, S2, .., S10, S11, .., S99, S100
    /// </summary>
    public class AlphaNumericComparator : IComparer, IComparer<object>
    {
        private StringComparison stringComparison;
        private bool delphiLikeComparison;

        /// <summary>
        /// The constructor of the comparer object
        /// </summary>
        /// <param name="stringComparison">Border comparison rule for different strings. Default is CurrentCulture. <see cref="StringComparison"/></param>
        /// <param name="delphiLikeComparison">If true a string comparison will be used, which provide the same sorting order as the Delphi comparison. The numbers can be mixed with letters (eg. A1, A2, AB2, ABC2, AC1). Default is false.</param>
        public AlphaNumericComparator(StringComparison stringComparison = StringComparison.CurrentCulture, bool delphiLikeComparison = false)
        {
            this.stringComparison = stringComparison;
            this.delphiLikeComparison = delphiLikeComparison;
        }

        /// <summary>
        /// Compares two strings and returns a value indicating whether one is alphanumerically equals with, lower than, or greater than the other.
        /// </summary>
        /// <param name="x">Left string</param>
        /// <param name="y">Right string</param>
        /// <returns>A signed number indicating the relative values of x and y:
        ///  Integer Value Description
        ///  -1	        Value Indicates x is alphanumerically less than y.
        ///  0	        Indicates that x is alphanumerically equal to y.
        ///  1	        Indicates that x is alphanumerically greater than y.</returns>
        public int Compare(object x, object y)
        {
            // Non-strings, including null, sort before every string and compare as equal to each
            // other.
            string s1 = x as string;
            string s2 = y as string;
            if (s1 == null || s2 == null) return (s1 == null ? 0 : 1) - (s2 == null ? 0 : 1);

            int src1Length = s1.Length, src2Length = s2.Length;
            int i = 0, j = 0;
            while (i < src1Length && j < src2Length)
            {
                // Each pass takes one run of only digits or only non-digits from each string, e.g.
                // "S10a" splits into "S", "10", "a".
                CopyAlphaOrNumericSubstring(s1, ref i, src1Length, out ReadOnlySpan<char> subString1, out bool isNumeric1);
                CopyAlphaOrNumericSubstring(s2, ref j, src2Length, out ReadOnlySpan<char> subString2, out bool isNumeric2);

                // result for this substring, if negative, 'x' is less than 'y'
                int result;

                // if either of the substrings is not numeric fall back to string comparison
                if (!isNumeric1 || !isNumeric2)
                {
                    if (delphiLikeComparison)
                    {
                        // Spaces are removed and the case lowered before an ordinal comparison, so
                        // "A B" and "ab" tie.
                        string delphiS1 = subString1.ToString().Replace(" ", null).ToLowerInvariant();
                        string delphiS2 = subString2.ToString().Replace(" ", null).ToLowerInvariant();
                        if (delphiS1.Length <= delphiS2.Length)
                        {
                            result = string.Compare(delphiS1, delphiS2, StringComparison.Ordinal);
                        }
                        else
                        {
                            // The operands are swapped and the sign flipped, which gives the same
                            // sign as comparing in the original order.
                            result = -string.Compare(delphiS2, delphiS1, StringComparison.Ordinal);
                        }
                    }
                    else
                    {
                        result = subString1.CompareTo(subString2, stringComparison);
                    }
                }
                // if both are numeric, these have to be equal until the first char in one string is 0 and the text is without leading 0 (example: 0L = L)
                else
                {
                    // Leading zeros are dropped, so the length of the trimmed digits orders the
                    // numbers without parsing them and without overflow, e.g. "100" sorts after
                    // "21" because 3 > 2.
                    ReadOnlySpan<char> subNumber1 = subString1.TrimStart('0');
                    ReadOnlySpan<char> subNumber2 = subString2.TrimStart('0');
                    // compare the substrings after last leading 0, if the lengths are not the same
                    result = subNumber1.Length.CompareTo(subNumber2.Length);
                    // Digit runs of equal length order the same way as text as they do by value,
                    // e.g. "21" < "35".
                    if (result == 0)
                    {
                        // if lengths are the same compare the numeric value
                        result = subNumber1.CompareTo(subNumber2, stringComparison);
                        // if numeric values are equal, the original text with the leading 0 prefix are compared (eg. 0L < L)
                        if (result == 0)
                        {
                            // Equal values with different zero padding are ordered by full length,
                            // so "7" comes before "007".
                            result = subString1.Length.CompareTo(subString2.Length);
                        }
                    }
                }

                // The first run that differs decides the result; later runs are not looked at.
                if (result != 0) return result;
            }

            // When every compared run is equal, the shorter string sorts first, e.g. "A1" before
            // "A1B".
            return src1Length - src2Length;
        }

        private void CopyAlphaOrNumericSubstring(string source, ref int fromIndex, int sourceLength, out ReadOnlySpan<char> substring, out bool isNumeric)
        {
            // At the end of the string an empty, non-numeric run is returned and the index stays
            // where it is.
            if (fromIndex >= sourceLength)
            {
                substring = ReadOnlySpan<char>.Empty;
                isNumeric = false;
                return;
            }

            var sourceSpan = source.AsSpan();
            char c = source[fromIndex];
            isNumeric = char.IsDigit(c);
            for (int i = fromIndex + 1; i < sourceLength; i++)
            {
                c = source[i];
                // The XOR is true exactly where the character kind changes between digit and
                // non-digit, which ends the current run.
                if (isNumeric ^ char.IsDigit(c))
                {
                    // copy the substring from the start index, which contains only numeric or non-numeric characters
                    substring = sourceSpan.Slice(fromIndex, i - fromIndex);
                    // set the start index, where we are stopped
                    fromIndex = i;
                    return;
                }
            }

            substring = sourceSpan.Slice(fromIndex);
            // the requested substring was till the end of the string, so the startIndex indicates that we are at the end of the string
            fromIndex = sourceLength;
        }
    }
}
