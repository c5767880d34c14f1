using RT_CommonInterfaces;

using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Requirements.Contracts.Helpers
{
    /// <summary>
    /// Contains misc static common functions.
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// Compares two string are the same with <see cref="System.StringComparison.OrdinalIgnoreCase"/>.
        /// </summary>
        /// <param name="str1">First string.</param>
        /// <param name="str2">Second string.</param>
        /// <returns>Returns true if exactly the same, ignoring the case.</returns>
        public static bool SameText(this string str1, string str2)
        {
            // Tolerates null on either side: null equals null, and null never equals a non-null
            // string, including empty.
            return string.Equals(str1, str2, System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Converts empty or null strings to null.
        /// </summary>
        /// <param name="str">Source string.</param>
        /// <returns>Returns null if string is either empty or null.</returns>
        public static string AsNullIfEmpty(this string str)
        {
            // Only null and empty become null; whitespace-only strings are returned unchanged.
            if (string.IsNullOrEmpty(str))
            {
                return null;
            }

            return str;
        }

        /// <summary>
        /// Returns whether source contains the string.
        /// </summary>
        /// <param name="target">Source that is examined whether contains the string or not.</param>
        /// <param name="str">String to be checked for existence in <paramref name="target"/>.</param>
        /// <returns>Returns true if source exists in this string <paramref name="target"/> ignoring the case.</returns>
        public static bool ContainsIgnoreCase(this string target, string str)
        {
            // Returns false for a null or empty target before IndexOf runs. An empty str with a
            // non-empty target gives true, since IndexOf returns 0; a null str makes IndexOf
            // throw.
            if (string.IsNullOrEmpty(target))
            {
                return false;
            }

            return target.IndexOf(str, System.StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Returns an empty sequence when source is null; otherwise, returns source.
        /// </summary>
        /// <typeparam name="T">List item type.</typeparam>
        /// <param name="source">Source list.</param>
        /// <returns>Returns <paramref name="source"/> if source is not null; otherwise, returns an empty sequence.</returns>
        public static IEnumerable<T> AsEmptyIfNull<T>(this IEnumerable<T> source)
        {
            // Lets callers enumerate a possibly null sequence without a separate check.
            return source ?? Enumerable.Empty<T>();
        }

        /// <summary>
        /// Lazy iterator: the null check runs only when enumeration starts, and GetCount is called
        /// on every loop step, so a count change mid-enumeration takes effect.
        /// </summary>
        public static IEnumerable<string> AsEnumerable(this IStrings strings)
        {
            if (strings == null)
            {
                yield break;
            }

            for (int i = 0; i < strings.GetCount(); i++)
            {
                yield return strings.GetItem(i);
            }
        }
    }
}
