namespace Melnotro.Sch.Base.Utils
{
    public static class StringExtensions
    {
        public static bool EqualsIgnoreCase(this string value0, string value1)
        {
            return string.Equals(value0, value1, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// "*" is the value of a parameter or library reference that is left unset.
        /// </summary>
        public static bool IsAsterisk(this string value)
        {
            return value == "*";
        }

        /// <summary>
        /// True for a value left empty or unset ("*").
        /// </summary>
        public static bool IsEmptyOrAsterisk(this string value)
        {
            return string.IsNullOrEmpty(value) || value.IsAsterisk();
        }

        /// <summary>
        /// True for a value of at least two characters that starts and ends with an apostrophe.
        /// </summary>
        public static bool IsInApostrophes(this string value)
        {
            return value.Length >= 2 && value[0] == '\'' && value[value.Length - 1] == '\'';
        }

        /// <summary>
        /// The value without its enclosing apostrophes; a value not in apostrophes is returned as is.
        /// </summary>
        public static string Unquote(this string value)
        {
            return value.IsInApostrophes() ? value.Substring(1, value.Length - 2) : value;
        }

        public static ReadOnlySpan<char> SubstringAsSpan(this string value, int startIndex)
        {
            return value.AsSpan(startIndex);
        }

        public static ReadOnlySpan<char> SubstringAsSpan(this string value, int startIndex, int length)
        {
            return value.AsSpan(startIndex, length);
        }

        public static ReadOnlySpan<char> TrimmedSubstringAsSpan(this string value, int startIndex)
        {
            return value.AsSpan(startIndex).Trim();
        }

        public static ReadOnlySpan<char> TrimmedSubstringAsSpan(this string value, int startIndex, int length)
        {
            return value.AsSpan(startIndex, length).Trim();
        }

        public static ReadOnlySpan<char> TrimmedSubstringAsSpan(this string value, int startIndex, char trimChar)
        {
            return value.AsSpan(startIndex).Trim(trimChar);
        }

        public static ReadOnlySpan<char> TrimmedSubstringAsSpan(this string value, int startIndex, int length, char trimChar)
        {
            return value.AsSpan(startIndex, length).Trim(trimChar);
        }

        /// <summary>
        /// The text with its first character in upper case ("true" gives "True").
        /// </summary>
        public static string FirstCharToUpper(this string value)
        {
            return string.IsNullOrEmpty(value) ? value : char.ToUpperInvariant(value[0]) + value.Substring(1);
        }

        /// <summary>
        /// The text without any occurrence of the character.
        /// </summary>
        public static string RemoveCharacter(this string value, char character)
        {
            return value.Replace(character.ToString(), string.Empty);
        }

        public static bool StartsWithIgnoreCase(this string value, string prefix)
        {
            return value.StartsWith(prefix, StringComparison.OrdinalIgnoreCase);
        }

        public static bool ContainsIgnoreCase(this string value, string part)
        {
            return value.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// The text with the first occurrence of search at or after startIndex replaced; unchanged
        /// when there is none.
        /// </summary>
        public static string ReplaceFirst(this string value, string search, string replace, int startIndex = 0)
        {
            int index = value.IndexOf(search, startIndex, StringComparison.Ordinal);
            return index < 0 ? value : value.Substring(0, index) + replace + value.Substring(index + search.Length);
        }

        public static int IndexOfIgnoreCase(this string value, string part)
        {
            return value.IndexOf(part, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Splits the text at the separator into exactly three parts; false when it holds more or
        /// fewer ("U,2,3" gives "U", "2" and "3").
        /// </summary>
        public static bool SplitInto(this ReadOnlySpan<char> value, char separator, out ReadOnlySpan<char> first, out ReadOnlySpan<char> second, out ReadOnlySpan<char> third)
        {
            first = second = third = default;
            int firstEnd = value.IndexOf(separator);
            if (firstEnd < 0)
            {
                return false;
            }

            ReadOnlySpan<char> rest = value.Slice(firstEnd + 1);
            int secondEnd = rest.IndexOf(separator);
            if (secondEnd < 0 || rest.Slice(secondEnd + 1).IndexOf(separator) >= 0)
            {
                return false;
            }

            first = value.Slice(0, firstEnd);
            second = rest.Slice(0, secondEnd);
            third = rest.Slice(secondEnd + 1);
            return true;
        }

        /// <summary>
        /// The two values written one after the other (a name and its channel or repeat index);
        /// the pooled variants are ConcatWithFromPool.
        /// </summary>
        public static string ConcatWith(this string value0, string value1) => string.Concat(value0, value1);

        public static string ConcatWith(this string value, int integer) => string.Concat(value, integer.ToString());

        public static string ConcatWith(this int integer, string value) => string.Concat(integer.ToString(), value);
    }
}
