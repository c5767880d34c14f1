namespace SDKImporter
{
    static class StrUtils
    {
        /// <summary>
        /// Texts compared ignoring case (two nulls are the same).
        /// </summary>
        public static bool SameText(string str1, string str2)
        {
            return Common.Utils.SameText(str1, str2);
        }

        public static bool StartsWith(string str, string prefix)
        {
            return str != null && prefix != null && str.StartsWith(prefix, System.StringComparison.OrdinalIgnoreCase);
        }

        public static bool EndsWith(string str, string suffix)
        {
            return str != null && suffix != null && str.EndsWith(suffix, System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The number the text ends with, e.g. 3 for "Layer03"; false when it ends with no digit.
        /// </summary>
        public static bool EndsWithNumber(string str, out int number)
        {
            number = 0;
            if (string.IsNullOrEmpty(str))
                return false;
            int start = str.Length;
            while (start > 0 && char.IsDigit(str[start - 1]))
                start--;
            return start < str.Length && int.TryParse(str.Substring(start), out number);
        }
    }
}
