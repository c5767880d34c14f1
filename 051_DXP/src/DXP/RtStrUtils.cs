/*
 * Checks that a string is a prefix followed by an integer, ignoring case in the prefix, and
 * returns that integer through a ref argument.
 */
using System;

namespace DXP
{
    public static class RtStrUtils
    {
        public static bool GetString_PrefixAndIndex(string str, string prefix, ref int index)
        {
            // A string equal to the prefix alone is rejected, so the prefix must be followed by at
            // least one character. For example, "Item12" with prefix "item" sets index to 12 and
            // returns true, while "Item" returns false and leaves index unchanged.
            if (str.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) &&
                !str.Equals(prefix, StringComparison.OrdinalIgnoreCase))
            {
                string tmpValue = str;
                int tmpLength = prefix.Length;
                // When the tail is not a number, int.TryParse writes 0 into index and the method
                // returns false.
                return int.TryParse(tmpValue.Substring(tmpLength, tmpValue.Length - tmpLength), out index);
            }

            return false;
        }
    }
}
