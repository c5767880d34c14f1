using System;

namespace ComponentSync.Core.Extensions
{
    /// <summary>
    /// String methods of newer runtimes that net48 lacks, as this part's code calls them.
    /// </summary>
    internal static class StringExtensions
    {
        public static bool Contains(this string text, string value, StringComparison comparisonType) =>
            text.IndexOf(value, comparisonType) >= 0;

        public static string[] Split(this string text, char separator, StringSplitOptions options) =>
            text.Split(new[] { separator }, options);
    }
}
