using Melnotro.Importers.Common.Collections;

namespace Melnotro.Importers.Expedition.Utils
{
    /// <summary>
    /// Utils for file system.
    /// </summary>
    public static class FSUtils
    {
        /// <summary>
        /// Only underscore, digits and ASCII letters are kept; every other character, including
        /// non-ASCII letters and dots, becomes '_'.
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<char> allowedChars = CharSet.CreateInstance('_').
            AddCharRange('0', '9').
            AddCharRange('A', 'Z').
            AddCharRange('a', 'z');

        /// <summary>
        /// Converts string into string of characters that availible in file system.
        /// </summary>
        /// <param name="value">String.</param>
        /// <returns>Converted string.</returns>
        public static string ConvertToCorrectPath(string value)
        {
            // Only surrounding whitespace is trimmed; inner spaces become '_'. Length never
            // changes after trimming, e.g. " a.b c " gives "a_b_c". A null value throws.
            char[] chars = value.Trim().ToCharArray();
            for (int i = 0; i < chars.Length; ++i)
            {
                if (!allowedChars.Contains(chars[i]))
                {
                    chars[i] = '_';
                }
            }

            return new string(chars);
        }
    }
}
