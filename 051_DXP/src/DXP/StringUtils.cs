using System;
using System.Globalization;

namespace DXP
{
    /// <summary>
    /// String rules of the host's Pascal code: a null string is the empty string, "Text"
    /// comparisons ignore case by ordinal upper-casing, "Str" comparisons are exact.
    /// </summary>
    public static class StringUtils
    {
        public const string EmptyString = "";

        public static string Unnull(string s) => s ?? string.Empty;

        public static bool SameText(string s1, string s2) => string.Equals(Unnull(s1), Unnull(s2), StringComparison.OrdinalIgnoreCase);

        public static bool SameStr(string s1, string s2) => string.Equals(Unnull(s1), Unnull(s2), StringComparison.Ordinal);

        /// <summary>
        /// Equal by the comparison given, a null string counting as the empty string.
        /// </summary>
        public static bool EqualsConsideringNullsAndEmptyValuesAsEqual(string s1, string s2, StringComparison comparison) =>
            string.Equals(Unnull(s1), Unnull(s2), comparison);

        /// <summary>
        /// Case-insensitive comparison by the current culture's rules rather than by ordinal.
        /// </summary>
        public static bool AnsiSameText(string s1, string s2) => string.Compare(Unnull(s1), Unnull(s2), CultureInfo.CurrentCulture, CompareOptions.IgnoreCase) == 0;

        /// <summary>
        /// Less than zero, zero or more than zero as s1 sorts before, with or after s2, ignoring case.
        /// </summary>
        public static int CompareText(this string s1, string s2) => string.Compare(Unnull(s1), Unnull(s2), StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Puts multi-line text on one line: a backslash becomes "\\" and each line break (CR LF,
        /// LF or CR) becomes "\n". DecodeMultiline reverses it, with CR LF line breaks.
        /// </summary>
        public static string EncodeMultiLine(string s)
        {
            return Unnull(s).Replace("\\", "\\\\").Replace("\r\n", "\\n").Replace("\n", "\\n").Replace("\r", "\\n");
        }

        public static string DecodeMultiline(string s)
        {
            s = Unnull(s);
            var result = new System.Text.StringBuilder(s.Length);
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length && (s[i + 1] == '\\' || s[i + 1] == 'n'))
                {
                    result.Append(s[i + 1] == 'n' ? "\r\n" : "\\");
                    i++;
                }
                else
                {
                    result.Append(s[i]);
                }
            }
            return result.ToString();
        }
    }
}
