/*
 * Compares strings ordinally and case-sensitively, treating null and empty as equal, so null
 * matches an empty string.
 */
using System;

namespace Melnotro.Designer.Mechatronic
{
    internal static class StringComparisonEx
    {
        public static bool AreEqual(string a, string b)
        {
            if (string.IsNullOrEmpty(a))
            {
                return string.IsNullOrEmpty(b);
            }

            return string.Equals(a, b);
        }
    }
}
