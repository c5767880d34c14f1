/*
 * Small string helpers for paths and for comparisons that ignore case.
 */
using System;
using System.IO;

namespace CSharpPlugin.Utils
{
    internal static class StringExtensions
    {
        public static string PathAddTrailingSlash(this string path)
        {
            var separator = Path.DirectorySeparatorChar.ToString();
            var altSeparator = Path.AltDirectorySeparatorChar.ToString();

            // Only trailing whitespace is removed before the separator check, so "C:\a  " becomes
            // "C:\a\".
            path = path.TrimEnd();

            if (path.EndsWith(separator) || path.EndsWith(altSeparator))
            {
                return path;
            }

            // A path that already uses the alternate separator anywhere gets that separator added,
            // so "C:/a" becomes "C:/a/" and the path stays consistent.
            if (path.Contains(altSeparator))
            {
                return path + altSeparator;
            }

            return path + separator;
        }

        public static bool SameText(this string firstStr, string secondStr)
        {
            // Both strings are trimmed and compared with invariant culture ignoring case, so "
            // Abc" equals "abc ".
            return firstStr.Trim().Equals(secondStr.Trim(), StringComparison.InvariantCultureIgnoreCase);
        }

        public static string GetAbsolutePath(this string part1, string part2)
        {
            // Path.Combine discards part1 when part2 is rooted. GetFullPath then normalises ".."
            // segments and resolves a relative result against the current directory.
            return Path.GetFullPath(Path.Combine(part1, part2));
        }

        public static bool IContains(this string source, string sub)
        {
            // An empty sub is always found, because IndexOf returns 0 for it.
            return source.IndexOf(sub, StringComparison.InvariantCultureIgnoreCase) >= 0;
        }
    }
}
