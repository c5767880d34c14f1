using System;
using System.Collections;
using System.Collections.Generic;

namespace PDNAnalyzer.Contracts.Helpers
{
    /// <summary>
    /// Natural-order comparer: runs of digits compare by numeric value, so "R2" sorts before "R10".
    /// </summary>
    public class AlphaNumericComparator :
    IComparer,
    IComparer<object>
    {
        public int Compare(object? x, object? y)
        {
            string? s1 = x as string;
            // A non-string argument on either side counts as equal to anything, so mixed
            // collections never throw here.
            if (s1 == null)
            {
                return 0;
            }
            string? s2 = y as string;
            if (s2 == null)
            {
                return 0;
            }

            int len1 = s1.Length;
            int len2 = s2.Length;
            int marker1 = 0;
            int marker2 = 0;

            // Walk through two the strings with two markers.
            while (marker1 < len1 && marker2 < len2)
            {
                // Take the next alphabetic or numeric chunk of each string.
                CopyAlphaOrNumericSubstring(s1, ref marker1, len1, out string str1, out bool isNumericStr1);
                CopyAlphaOrNumericSubstring(s2, ref marker2, len2, out string str2, out bool isNumericStr2);

                // If both are numeric.
                int result;
                // Numbers are compared as digit strings, not parsed, so runs of any length cannot
                // overflow.
                if (isNumericStr1 && isNumericStr2)
                {
                    // Simple trim.
                    string str1Trim = str1.TrimStart('0');
                    string str2Trim = str2.TrimStart('0');

                    // Compare numbers by their digit count first.
                    result = str1Trim.Length.CompareTo(str2Trim.Length);
                    if (result == 0)
                    {
                        result = str1Trim.CompareTo(str2Trim);

                        // If numbers still the same but one has more leading zeros.
                        if (result == 0)
                        {
                            // Equal values with different zero padding, such as "007" and "7", are
                            // ordered by raw length, so the padded one sorts after.
                            result = str1.Length.CompareTo(str2.Length);
                        }
                    }
                }
                else
                {
                    // Plain ordinal-culture string comparison of the runs. A letter run against a
                    // digit run also lands here.
                    result = str1.CompareTo(str2);
                }

                // If the strings are not equals
                if (result != 0)
                {
                    return result;
                }
            }

            // All compared runs are equal, so the shorter string sorts first: "R1" < "R1A".
            return len1 - len2;
        }

        // Copy the alphabetic or numeric substring starting at fromIndex.
        private void CopyAlphaOrNumericSubstring(string source, ref int fromIndex,
               int sourceLength, out string substring, out bool isNumeric)
        {
            // If fromIndex is big or equals then sourceLength.
            if (fromIndex >= sourceLength)
            {
                substring = "";
                isNumeric = false;
            }
            else
            {
                char ch = source[fromIndex];
                // The first character decides the run kind. The run then extends until a character
                // of the other kind appears.
                isNumeric = char.IsDigit(ch);

                // Collect characters of the same kind and return the substring.
                for (int i = fromIndex + 1; i < sourceLength; i++)
                {
                    ch = source[i];
                    if (isNumeric != char.IsDigit(ch))
                    {
                        substring = source.Substring(fromIndex, i - fromIndex);
                        fromIndex = i;
                        return;
                    }
                }
                substring = source.Substring(fromIndex);
                fromIndex = sourceLength;
            }

        }
    }
}
