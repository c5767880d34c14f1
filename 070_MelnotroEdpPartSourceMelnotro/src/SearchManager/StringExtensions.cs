using System.Text.RegularExpressions;

namespace Melnotro.Edp.PartSource.Melnotro.SearchManager
{
    internal static class StringExtensions
    {
        private static readonly Regex Whitespaces = new Regex(@"\s+");

        /// <summary>
        /// Each run of white space (line breaks and tabs too) becomes one space; the ends are trimmed
        /// unless <paramref name="trim"/> is false. Null stays null.
        /// </summary>
        public static string NormalizeWhitespaces(this string source, bool trim = true)
        {
            if (source == null)
            {
                return null;
            }

            var result = Whitespaces.Replace(source, " ");
            return trim ? result.Trim() : result;
        }
    }
}
