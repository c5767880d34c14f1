using System;

namespace Melnotro.BOM
{
    public static class StringExtensions
    {
        /// <summary>
        /// Equal texts, a missing text counting as empty.
        /// </summary>
        public static bool StringEqual(this string value, string other) =>
            string.Equals(value ?? string.Empty, other ?? string.Empty, StringComparison.Ordinal);
    }
}
