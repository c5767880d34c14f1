/*
 * Provides text utilities: JSON string escaping, SI-prefixed number formatting and parsing,
 * compact grouping of numeric designators, small validation checks, SHA-256 hashing and opening a
 * URL. Parsing and formatting follow the current culture, so the decimal separator from
 * GetCurrentDecimalSeperator decides which regex TryParseDoubleUnitString and TryParseDoubleString
 * use. TextValueStringToDouble tries the prefixed form before the plain one, and IsNumericValue
 * builds on it. The methods keep no state between calls apart from the shared Comparator and
 * JsonSpecialChars instances.
 */
using System.Diagnostics;
using System.Globalization;
using System.Numerics;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace PDNAnalyzer.Contracts.Helpers
{
    public static class StringHelper
    {
        public static readonly AlphaNumericComparator Comparator = new AlphaNumericComparator();

        private const char BackspaceChar = '\x0008';

        private const char FormFeedChar = '\x000C';

        private const char NewlineChar = '\n';

        private const char CarriageReturnChar = '\r';

        private const char TabChar = '\t';

        private const char DoubleQuoteChar = '\"';

        private const char BackslashChar = '\\';

        private const char SlashChar = '/';

        /// <summary>
        /// Lists the eight characters that EscapeString maps to short escapes; NeedEscape does not
        /// read this set and decides on its own.
        /// </summary>
        public static readonly HashSet<char> JsonSpecialChars = new HashSet<char>
        {
            BackspaceChar,
            FormFeedChar,
            NewlineChar,
            CarriageReturnChar,
            TabChar,
            DoubleQuoteChar,
            BackslashChar,
            SlashChar
        };

        /// <summary>
        /// A character needs escaping when it is a control character below space, a quote or
        /// backslash, U+2028 or U+2029, a high surrogate not followed by a low one, a low surrogate
        /// not preceded by a high one, or a slash directly after '&lt;', so "&lt;/" becomes
        /// "&lt;\/". A valid surrogate pair is left as it is.
        /// </summary>
        private static bool NeedEscape(string src, int i)
        {
            char c = src[i];
            return c < ' ' || c == DoubleQuoteChar || c == BackslashChar

                   // Requires escaping U+2028, U+2029, who knows…
                   || c >= '\ud800' && c <= '\udbff' && // double word chars
                   (i == src.Length - 1 || src[i + 1] < '\udc00' || src[i + 1] > '\udfff')
                   || c >= '\udc00' && c <= '\udfff' && // Low surrogate
                   (i == 0 || src[i - 1] < '\ud800' || src[i - 1] > '\udbff')
                   || c == '\u2028' || c == '\u2029'
                   || ((c == '/') && (i > 0 && src[i - 1] == '<'));
        }

        public static string EscapeString(string src)
        {
            // Unchanged runs between escapes are copied in one Append each, using start, which
            // points just past the last escaped character.
            var escaped = new StringBuilder();
            var start = 0;
            for (var i = 0; i < src.Length; i++)
            {
                if (NeedEscape(src, i))
                {
                    escaped.Append(src, start, i - start);
                    switch (src[i])
                    {
                        case BackspaceChar:
                            escaped.Append("\\b");
                            break;
                        case FormFeedChar:
                            escaped.Append("\\f");
                            break;
                        case NewlineChar:
                            escaped.Append("\\n");
                            break;
                        case CarriageReturnChar:
                            escaped.Append("\\r");
                            break;
                        case TabChar:
                            escaped.Append("\\t");
                            break;
                        case DoubleQuoteChar:
                            escaped.Append("\\\"");
                            break;
                        case BackslashChar:
                            escaped.Append("\\\\");
                            break;
                        case SlashChar:
                            escaped.Append("\\/");
                            break;
                        default:
                            escaped.Append("\\u");
                            escaped.Append(((int)src[i]).ToString("x04"));
                            break;
                    }

                    start = i + 1;
                }
            }

            // Copies the tail after the last escape; with no escapes this is the whole string.
            escaped.Append(src, start, src.Length - start);
            return escaped.ToString();
        }

        public static bool CheckStringsHasDuplicate(IEnumerable<string> stringList)
        {
            // Strings are grouped with default ordinal equality, so "R1" and "r1" are not
            // duplicates.
            return stringList.GroupBy(s => s).Where(g => g.Count() > 1).Select(g => g.Key).Any();
        }

        public static bool HasInvalidChars(string text)
        {
            const string invalidChars = " ;";
            // Only space and semicolon count, and null or empty text returns false.
            return !string.IsNullOrEmpty(text) && text.Any(c => invalidChars.Contains(c));
        }

        public static string ReplaceInvalidChars(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                // Null or empty input returns the literal text "null" rather than an empty string.
                return "null";
            }

            return text.Replace(' ', '_').Replace(';', '_');
        }

        public static string GetReferenceDesignators(this string designator1, string designator2)
        {
            if (designator1 == null || designator2 == null)
            {
                return string.Empty;
            }

            // Designators that match ignoring case collapse to the first: "R1" and "r1" give "R1",
            // while "R1" and "C2" give "R1, C2". If either is null, the result is an empty string.
            return !string.Equals(designator1, designator2, StringComparison.InvariantCultureIgnoreCase)
                ? designator1 + @", " + designator2
                : designator1;
        }

        /// <summary>
        /// Picks the largest SI prefix not exceeding the absolute value, scales by it and formats
        /// with maxSignificant significant digits in the current culture. For example, 4700 gives
        /// "4.7K", -0.002 gives "-2m" and 0.00047 gives "470u"; kilo is written as upper-case K.
        /// </summary>
        public static string DoubleToEngineerString(double val, int maxSignificant = 4)
        {
            var engineerVal = 0.0;
            var absVal = Math.Abs(val);
            string prefix;
            if (absVal >= 1E+24)
            {
                prefix = @"Y";
                engineerVal = val * 1E-24;
            }
            else if (absVal >= 1E+21)
            {
                prefix = @"Z";
                engineerVal = val * 1E-21;
            }
            else if (absVal >= 1E+18)
            {
                prefix = @"E";
                engineerVal = val * 1E-18;
            }
            else if (absVal >= 1E+15)
            {
                prefix = @"P";
                engineerVal = val * 1E-15;
            }
            else if (absVal >= 1E+12)
            {
                prefix = @"T";
                engineerVal = val * 1E-12;
            }
            else if (absVal >= 1E+09)
            {
                prefix = @"G";
                engineerVal = val * 1E-09;
            }
            else if (absVal >= 1E+06)
            {
                prefix = @"M";
                engineerVal = val * 1E-06;
            }
            else if (absVal >= 1E+03)
            {
                prefix = @"K";
                engineerVal = val * 1E-03;
            }
            else if (absVal >= 1E+00)
            {
                prefix = @"";
                engineerVal = val;
            }
            else if (absVal >= 1E-03)
            {
                prefix = @"m";
                engineerVal = val * 1E+03;
            }
            else if (absVal >= 1E-06)
            {
                prefix = @"u";
                engineerVal = val * 1E+06;
            }
            else if (absVal >= 1E-09)
            {
                prefix = @"n";
                engineerVal = val * 1E+09;
            }
            else if (absVal >= 1E-12)
            {
                prefix = @"p";
                engineerVal = val * 1E+12;
            }
            else if (absVal >= 1E-15)
            {
                prefix = @"f";
                engineerVal = val * 1E+15;
            }
            else
            {
                // Magnitudes below 1e-15, including 0 and NaN, print as 0 with no prefix.
                prefix = @"";
                engineerVal = 0;
            }

            var number = engineerVal.ToString(@"G" + maxSignificant, CultureInfo.CurrentCulture);
            return string.Format(CultureInfo.CurrentCulture, @"{0}{1}", number, prefix);
        }

        public static string GroupDesignators(List<string> designators)
        {
            if (designators == null)
            {
                return string.Empty;
            }

            // Each designator is mapped to its positive integer, or -1 if it is not one.
            // Duplicates are removed and values sorted, so runs can be found by comparing
            // neighbours.
            int[] indexes = designators
                .Select(IsCorrectPositiveInteger).Distinct().OrderBy(x => x).ToArray();
            // If at least one designator name can not be represent how integer, just add all names.
            if (indexes.Any(x => x == -1))
            {
                // The fallback keeps the original order and any duplicates.
                return string.Join(@",", designators);
            }

            List<string> groupStrings = new List<string>();

            // Each pass extends j while values stay consecutive, then emits the run: three or more
            // become "a-b", two are listed separately, and one stands alone. Example: 1,2,3,5,7,8
            // gives "1-3,5,7,8", and an empty list gives an empty string.
            for (int i = 0; i < indexes.Length;)
            {
                int j = i;
                for (; j < indexes.Length - 1; j++)
                {
                    if (indexes[j] + 1 != indexes[j + 1])
                    {
                        break;
                    }
                }

                int iterationCount = j - i;
                switch (iterationCount)
                {
                    case 0:
                        groupStrings.Add(indexes[i].ToString());
                        break;
                    case 1:
                        groupStrings.Add(indexes[i].ToString());
                        groupStrings.Add(indexes[j].ToString());
                        break;
                    default:
                        groupStrings.Add($"{indexes[i]}-{indexes[j]}");
                        break;
                }

                // Restarts just after the run's end, so every index is emitted exactly once.
                i = j + 1;
            }

            return string.Join(",", groupStrings);
        }

        public static string DateTimeToCorrectFilePath(DateTime dateTime)
        {
            // Hours and minutes are separated by a dot instead of a colon, which Windows does not
            // allow in file names. The invariant culture keeps the digits and separators fixed.
            return dateTime.ToString("yyyy-MM-dd_HH.mm", CultureInfo.InvariantCulture);
        }

        private static int IsCorrectPositiveInteger(string str)
        {
            // Rejects null or empty strings, a leading zero (so "0" and "07"), and any non-digit
            // such as a sign. TryParse then rejects values above int.MaxValue: "12" gives 12,
            // "99999999999" gives -1.
            if (string.IsNullOrEmpty(str) || str[0] == '0' || str.Any(t => t < '0' || t > '9'))
            {
                return -1;
            }

            return !int.TryParse(str, out var result) ? -1 : result;
        }

        public static bool IsNumericValue(string strValue)
        {
            if (string.IsNullOrWhiteSpace(strValue))
            {
                return false;
            }

            // The text counts as numeric only if the parsed part is the whole string: with '.' as
            // separator, "4.7u" and "12" pass, while "4.7uF" and "12 V" fail.
            TextValueStringToDouble(strValue, out var doubleString);
            return strValue.Equals(doubleString);
        }

        public static double TextValueStringToDouble(string textVal, out string doubleString)
        {
            if (!TryParseDoubleUnitString(textVal, out var result, out doubleString))
            {
                TryParseDoubleString(textVal, out result, out doubleString);
            }

            return result;
        }

        /// <summary>
        /// Finds the first number followed by a prefix letter and scales it by that prefix. The out
        /// string is the matched number plus the letter, e.g. "4.7u" gives 4.7e-6. The number holds
        /// at least one digit, so a lone letter such as "m" does not match.
        /// </summary>
        public static bool TryParseDoubleUnitString(string text, out double result, out string doubleUnitString)
        {
            // In comma-separator cultures the comma pattern is used instead, so "4,7u" parses
            // there. Matching is case-sensitive: "M" is mega, "m" is milli and lower-case "k" is
            // not a prefix. The first match anywhere is used, e.g. "C10nF" yields "10n", which is
            // 1e-8.
            var pattern = @"([-+]?(?=\.?\d)(\d*)(\.\d*)?)([TGMKmunpfa])";
            if (GetCurrentDecimalSeperator() == @",")
            {
                pattern = @"([-+]?(?=,?\d)(\d*)(,\d*)?)([TGMKmunpfa])";
            }

            var regex = new Regex(pattern);

            if (!string.IsNullOrEmpty(text) && regex.IsMatch(text))
            {
                doubleUnitString = regex.Match(text).Groups[1].Value;
                var units = regex.Match(text).Groups[4].Value;

                // double.TryParse uses the current culture; if it fails, result is 0 and the
                // scaling keeps it 0.
                double.TryParse(doubleUnitString, out result);
                if (units == "T")
                {
                    result *= 1E12;
                }
                else if (units == "G")
                {
                    result *= 1E9;
                }
                else if (units == "M")
                {
                    result *= 1E6;
                }
                else if (units == "K")
                {
                    result *= 1E3;
                }
                else if (units == "m")
                {
                    result *= 1E-3;
                }
                else if (units == "u")
                {
                    result *= 1E-6;
                }
                else if (units == "n")
                {
                    result *= 1E-9;
                }
                else if (units == "p")
                {
                    result *= 1E-12;
                }
                else if (units == "f")
                {
                    result *= 1E-15;
                }
                else if (units == "a")
                {
                    result *= 1E-18;
                }

                doubleUnitString += units;
                return true;
            }

            // With no match, result is 0 and the out string is "0".
            result = 0;
            doubleUnitString = "0";
            return false;
        }

        public static bool TryParseDoubleString(string text, out double result, out string doubleString)
        {
            // Both digit groups are optional, so this pattern can match an empty string.
            var pattern = @"[-+]?(\d*)(\.\d*)?";
            if (GetCurrentDecimalSeperator() == @",")
            {
                pattern = @"[-+]?(\d*)(,\d*)?";
            }

            var regex1 = new Regex(pattern);
            if (!string.IsNullOrEmpty(text) && regex1.IsMatch(text))
            {
                // The first match is taken, which for text not starting with a sign, digit or
                // separator is the empty match at index 0: "V12" gives an empty string, TryParse
                // fails and result is 0.
                doubleString = regex1.Match(text).Groups[0].Value;
                return double.TryParse(doubleString, out result);
            }

            result = 0;
            doubleString = "0";
            return false;
        }

        public static string GetCurrentDecimalSeperator()
        {
            // The separator is read on every call, so a culture change between calls switches the
            // parsing patterns.
            return CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        }

        public static string CalculateHash(string input)
        {
            using (var sha256 = SHA256.Create())
            {
                // Encoding.ASCII turns each non-ASCII character into '?', so strings that differ
                // only in such characters hash the same. The Base64 of the 32-byte digest is 44
                // characters long.
                var inputBytes = Encoding.ASCII.GetBytes(input);
                var hash = sha256.ComputeHash(inputBytes);
                return Convert.ToBase64String(hash);
            }
        }

        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            // Items are added one at a time through ICollection.Add, so a set target silently
            // drops duplicates.
            foreach (var item in items)
                collection.Add(item);
        }

        public static bool ContainsNotASCIIChar(string str)
        {
            // Control characters below 32 count as well as codes 127 and above; null or empty
            // input returns false.
            return !string.IsNullOrEmpty(str) && str.Any(c => c < 32 || c >= 127);
        }

        public static void OpenUrl(string url)
        {
            // UseShellExecute lets the operating system open the URL with its default handler;
            // without it, Process.Start would try to run the URL as an executable.
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }
    }
}
