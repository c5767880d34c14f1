/*
 * Stateless extension helpers used across the BOM code: collection and sequence shortcuts, enum
 * conversion by name or by DescriptionAttribute text, money rounding and formatting, tolerant
 * double comparison, OLE date conversion, delimiter-aware quoting and splitting, and lookups over
 * BOM variants and manufacturer part keys. The methods share no state; they are tied together only
 * through the format and precision constants and through pairs that fit each other, such as
 * QuoteIfNeeded doubling quote characters the same way SplitQuoted reads them back, and
 * GetAllVariants producing the list that GetFirstVariantWithExistQuantity searches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Melnotro.BOM.PartExtraData;
using Melnotro.BOM.Schema;
using Melnotro.Infrastructure.Cryptography;
using WindowsApi;

namespace Melnotro.BOM
{
    public static class Extensions
    {
        /// <summary>
        /// Keeps two to five decimals and is used for amounts below 1, where two decimals would
        /// lose digits: 0.0042 stays 0.0042.
        /// </summary>
        public const string MoneyLongFormat = "0.00###";
        public const string MoneyShortFormat = "0.00";

        /// <summary>
        /// Absolute tolerance shared by AlmostEquals and LessOrAlmostEqualsThen; it is not scaled
        /// by the size of the operands.
        /// </summary>
        private const double DefaultNumberComparePrecision = 1e-8;

        /// <summary>
        /// Any throws on a null source; use NullOrNothing when null should count as empty.
        /// </summary>
        public static bool Nothing<T>(this IEnumerable<T> source)
        {
            return !source.Any();
        }

        public static bool NullOrNothing<T>(this IEnumerable<T> source)
        {
            return source == null || !source.Any();
        }

        public static int ToInt(this bool value)
        {
            return value ? 1 : 0;
        }

        /// <summary>
        /// A null or empty string gives null without a conversion attempt; any other text goes
        /// through ConvertFrom.
        /// </summary>
        public static T? ToNullableEnum<T>(this string value) where T : struct
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            return ConvertFrom<string>.ToType<T>(value);
        }

        public static T ToEnum<T>(this string value, T defaultValue = default(T)) where T : struct
        {
            return ConvertFrom<string>.ToType(value, defaultValue);
        }

        /// <summary>
        /// With useDescriptionAttribute, each member's DescriptionAttribute text is matched
        /// case-insensitively in Enum.GetNames order; the first match wins, members without the
        /// attribute are skipped, and no match returns defaultValue.
        /// </summary>
        public static T ToEnum<T>(this string value, bool useDescriptionAttribute, T defaultValue = default(T)) where T : struct
        {
            if (!useDescriptionAttribute)
            {
                return value.ToEnum<T>(defaultValue);
            }

            var enumType = typeof(T);
            if (!enumType.IsEnum)
            {
                throw new Exception($"Type {enumType} is not enumeration type.");
            }

            foreach (var name in Enum.GetNames(enumType))
            {
                var descAttribute = (DescriptionAttribute[])enumType.GetField(name).GetCustomAttributes(typeof(DescriptionAttribute), true);
                var converter = descAttribute.FirstOrDefault();
                if (converter != null && converter.Description.Equals(value, StringComparison.OrdinalIgnoreCase))
                {
                    return (T)Enum.Parse(enumType, name);
                }
            }

            return defaultValue;
        }

        public static string ToEnumString<T>(this T value) where T : struct
        {
            return ConvertFrom<T>.ToString(value);
        }

        /// <summary>
        /// With useDescriptionAttribute, returns the member's DescriptionAttribute text, or an
        /// empty string when the member has none.
        /// </summary>
        public static string ToEnumString<T>(this T value, bool useDescriptionAttribute) where T : struct
        {
            if (!useDescriptionAttribute)
            {
                return value.ToEnumString();
            }

            var enumType = typeof(T);
            if (!enumType.IsEnum) {
                throw new Exception($"Type {enumType} is not enumeration type.");
            }

            var name = Enum.GetName(enumType, value);
            var descAttribute = (DescriptionAttribute[])enumType.GetField(name).GetCustomAttributes(typeof(DescriptionAttribute), true);
            var converter = descAttribute.FirstOrDefault();
            if (converter != null)
            {
                return converter.Description;
            }
            return "";
        }

        /// <summary>
        /// Encodes with fromEncoding, converts the bytes and decodes with toEncoding, so characters
        /// the target cannot represent come back as whatever its fallback produces; null and empty
        /// strings pass through unchanged.
        /// </summary>
        public static string ConvertEncoding(this string value, Encoding fromEncoding, Encoding toEncoding)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            var utfBytes = fromEncoding.GetBytes(value);
            var isoBytes = Encoding.Convert(fromEncoding, toEncoding, utfBytes);
            return toEncoding.GetString(isoBytes);
        }

        /// <summary>
        /// Picks a route by collection kind: List.AddRange, ISet.UnionWith (items already in the
        /// set are skipped), or one Add per item; a null items sequence is a no-op, while a null
        /// collection throws.
        /// </summary>
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            if (collection == null) {
                throw new ArgumentNullException(nameof(collection));
            }

            if (items == null) {
                return;
            }

            if (collection is List<T> list) {
                list.AddRange(items);
            } else if (collection is ISet<T> set) {
                set.UnionWith(items);
            } else  {
                foreach (var item in items) {
                    collection.Add(item);
                }
            }
        }

        public static void AddRange<T>(this ICollection<T> collection, params T[] items) {
            collection.AddRange((IEnumerable<T>)items);
        }

        /// <summary>
        /// Clears first, so a null items sequence leaves the collection empty.
        /// </summary>
        public static void Assign<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            if (collection == null) {
                throw new ArgumentNullException(nameof(collection));
            }

            collection.Clear();
            collection.AddRange(items);
        }

        public static void ForEach<T>(this IEnumerable<T> collection, Action<T> action)
        {
            foreach (var item in collection) {
                action(item);
            }
        }

        /// <summary>
        /// Returns -1 when no element matches under comparer.
        /// </summary>
        public static int IndexOf<T>(this List<T> list, T item, IEqualityComparer<T> comparer)
        {
            return list.FindIndex(i => comparer.Equals(i, item));
        }

        /// <summary>
        /// Equal counts plus every key of this dictionary found in other with an Equals value
        /// together mean both hold the same pairs; keys are looked up with other's comparer.
        /// </summary>
        public static bool ContentEquals<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, Dictionary<TKey, TValue> other)
        {
            if (dictionary.Count != other.Count)
            {
                return false;
            }

            foreach (var key in dictionary)
            {
                TValue value;
                if (!other.TryGetValue(key.Key, out value))
                {
                    return false;
                }

                if (!key.Value.Equals(value))
                {
                    return false;
                }
            }

            return true;
        }

        public static string Intern(this string value)
        {
            return StringPool.Intern(value);
        }


        /// <summary>
        /// Wraps one item as a one-element sequence, produced lazily on enumeration.
        /// </summary>
        public static IEnumerable<T> Yield<T>(this T item)
        {
            yield return item;
        }

        /// <summary>
        /// Folds pairwise and keeps x only when its key is strictly smaller, so ties go to the
        /// later element (keys 2, 1, 1 return the third item); an empty source makes Aggregate
        /// throw InvalidOperationException.
        /// </summary>
        public static T MinBy<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector) where TKey : IComparable
        {
            var comparer = Comparer<TKey>.Default;
            return source.Aggregate((x, y) => comparer.Compare(keySelector(x), keySelector(y)) < 0 ? x : y);
        }

        /// <summary>
        /// Null stays null; otherwise the result is materialised into a list, so interning runs
        /// once rather than on every enumeration.
        /// </summary>
        public static IEnumerable<string> InternItems(this IEnumerable<string> collection)
        {
            return collection?.Select(StringPool.Intern).ToList();
        }

        /// <summary>
        /// Rounds by formatting with the money format and parsing back in the invariant culture:
        /// 0.123456 becomes 0.12346 and 12.3456 becomes 12.35. Negative amounts are also below 1
        /// and take the long format; if parsing fails the input is returned as is.
        /// </summary>
        public static double AsMoney(this double money)
        {
            string format = money < 1 ? MoneyLongFormat : MoneyShortFormat;
            double moneyCopy;
            if (!double.TryParse(money.ToString(format, CultureInfo.InvariantCulture), NumberStyles.Number, CultureInfo.InvariantCulture, out moneyCopy)) {
                return money;
            }

            return moneyCopy;
        }

        /// <summary>
        /// Uses the same format choice as AsMoney, so the text shows exactly the digits AsMoney
        /// keeps; the invariant culture always uses '.' as the separator.
        /// </summary>
        public static string FormatMoney(this double money)
        {
            string format = money < 1 ? MoneyLongFormat : MoneyShortFormat;
            return money.ToString(format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// True when value is below another plus precision: with the default 1e-8, 1.0 against 1.0
        /// is true and 1.00000002 against 1.0 is false; a negative precision throws.
        /// </summary>
        public static bool LessOrAlmostEqualsThen(this double value, double another, double precision = DefaultNumberComparePrecision)
        {
            if (precision < 0) {
                throw new ArgumentException("precision must be non negative.");
            }

            return value < another + precision;
        }

        public static bool AlmostEquals(this double double1, double double2)
        {
            return double1.AlmostEquals(double2, DefaultNumberComparePrecision);
        }

        /// <summary>
        /// NaN on either side is never almost equal, not even to NaN; 0.1 + 0.2 against 0.3 differ
        /// by about 5.6e-17 and compare equal.
        /// </summary>
        public static bool AlmostEquals(this double double1, double double2, double precision)
        {
            return !double.IsNaN(double1) && !double.IsNaN(double2) && Math.Abs(unchecked(double1 - double2)) <= precision;
        }

        public static DateTime? ToDateTime(this double? value)
        {
            if (!value.HasValue)
            {
                return null;
            }
            return value.Value.ToDateTime();
        }

        /// <summary>
        /// NaN and values within 1e-8 of zero map to null, so an OLE date of 0 reads as no date;
        /// other values go through DateTime.FromOADate.
        /// </summary>
        public static DateTime? ToDateTime(this double value)
        {
            return double.IsNaN(value) || value.AlmostEquals(0) ? (DateTime?)null : DateTime.FromOADate(value);
        }

        /// <summary>
        /// DateTime.MinValue, the default of DateTime, counts as no date.
        /// </summary>
        public static bool Exist(this DateTime date)
        {
            return date != DateTime.MinValue;
        }

        /// <summary>
        /// Char.IsDigit accepts any Unicode decimal digit, not only ASCII 0-9.
        /// </summary>
        public static bool IsDigitOrDot(this char c)
        {
            return Char.IsDigit(c) || c == '.';
        }

        /// <summary>
        /// Only checks for characters in Path.GetInvalidPathChars; whether the path exists is not
        /// checked.
        /// </summary>
        public static bool ContainsValidPath(this string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return false;
            }

            var invalidChars = Path.GetInvalidPathChars();
            return path.IndexOfAny(invalidChars) < 0;
        }

        /// <summary>
        /// Waits for given task completion, but processes windows messages while wating.
        /// </summary>
        /// <param name="task">Task to wait</param>
        public static void WaitAndProcessMessages(this Task task)
        {
            // Polls the task in 10 ms slices and pumps messages between polls; if the task faults
            // or is cancelled, Wait throws an AggregateException out of the loop.
            while (!task.Wait(10))
            {
                WinApiHelper.ProcessMessagesNoInput(false);
            }
        }

        /// <summary>
        /// The default '\0' delimiter still goes into the array, so text containing '\0' is quoted
        /// as well.
        /// </summary>
        public static string QuoteIfNeeded(this string text, char quoteChar, char delimiter = '\0')
        {
            //Convenience method
            return text.QuoteIfNeeded(quoteChar, new[] { delimiter });
        }

        /// <summary>
        /// Quotes only when text contains the quote character or any delimiter, doubling each
        /// embedded quote: a"b with '"' becomes "a""b", and a,b with ',' becomes "a,b". With null
        /// delimiters only quote characters trigger quoting.
        /// </summary>
        public static string QuoteIfNeeded(this string text, char quoteChar, IEnumerable<char> delimiters = null)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            if (!text.Contains(quoteChar) && !(delimiters?.Any(c => text.Contains(c)) ??
                                               false)) return text;
            return $"{quoteChar}{text.Replace($"{quoteChar}", $"{quoteChar}{quoteChar}")}{quoteChar}";
        }

        public static IEnumerable<string> SplitQuoted(this string text, char delimiter, char quoteChar)
        {
            return text.SplitQuoted(new[] { delimiter }, quoteChar);
        }

        /// <summary>
        /// An iterator, so nothing runs until enumeration. Trace of a,"b,c",,d with ',' and '"': a
        /// is yielded at the first comma, the opening quote is dropped and the comma inside it
        /// kept, giving b,c, the empty field between the two commas is skipped, and d is yielded at
        /// the end.
        /// </summary>
        public static IEnumerable<string> SplitQuoted(this string text, char[] delimiters, char quoteChar)
        {
            bool inQuote = false;
            char prevChar = '\0';
            StringBuilder nameValue = new StringBuilder(text.Length);
            foreach (var c in text)
            {
                if (c == quoteChar)
                {
                    if (inQuote)
                    {
                        inQuote = false;
                    }
                    else
                    {
                        // Outside quotes, a quote is kept as text when the field already has
                        // content or directly follows a quote; the second case turns a doubled ""
                        // inside a quoted field into one quote.
                        if (nameValue.Length > 0 || prevChar == quoteChar)
                        {
                            nameValue.Append(c);
                        }

                        // Quoting opens only at the start of a field or right after a quote, so in
                        // ab"c the quote is an ordinary character.
                        if (nameValue.Length == 0 || prevChar == quoteChar)
                        {
                            inQuote = true;
                        }
                    }
                }
                else if (delimiters.Contains(c))
                {
                    if (inQuote)
                    {
                        nameValue.Append(c);
                    }
                    else if (nameValue.Length > 0)
                    {
                        // Empty fields are never yielded, and a whole field of "" yields nothing
                        // either.
                        yield return nameValue.ToString();
                        nameValue.Clear();
                    }
                }
                else
                {
                    nameValue.Append(c);
                }

                prevChar = c;
            }

            if (nameValue.Length > 0)
            {
                yield return nameValue.ToString();
            }
        }

        /// <summary>
        /// Returns then when condition holds for value: 0.OrIf(v =&gt; v == 0, 1) gives 1, and
        /// 5.OrIf(v =&gt; v == 0, 1) gives 5.
        /// </summary>
        public static T OrIf<T>(this T value, Func<T, bool> condition, T then)
        {
            return condition(value) ? then : value;
        }

        /// <summary>
        /// Each old substring is replaced in turn on the previous result, so order matters: "ab"
        /// with s =&gt; s + s and old strings "a", "aa" becomes "aab" and then "aaaab".
        /// </summary>
        public static string ReplaceEx(this string str, Func<string, string> newSubstringFunc, params string[] oldSubStrings)
        {
            return oldSubStrings.Aggregate(str, (current, s) => current.Replace(s, newSubstringFunc(s)));
        }

        public static string GetCryptographicHash(this string input)
        {
            return NativeMd5.GetHash(input);
        }

        /// <summary>
        /// In multi-variant mode the list starts with a null entry followed by manager.Variants;
        /// otherwise it holds only Options.VariantName.
        /// </summary>
        public static IEnumerable<string> GetAllVariants(this IBomManager manager)
        {
            var result = new List<string>();
            if (manager.Options.MultiVariant)
            {
                result.Add(null);
                result.AddRange(manager.Variants);
            }
            else
            {
                result.Add(manager.Options.VariantName);
            }

            return result;
        }

        /// <summary>
        /// Returns null both when no variant has a nonzero quantity and when the first match is
        /// itself the null entry from GetAllVariants.
        /// </summary>
        public static string GetFirstVariantWithExistQuantity(this IEnumerable<string> variants, IBomComponent component)
        {
            return variants.FirstOrDefault(variant => component.QuantityForVariant[variant] != 0);
        }

        /// <summary>
        /// Compares counts, then checks that each key of the second sequence is in a set built from
        /// the first, using the keys' Equals and GetHashCode. Duplicates are not counted
        /// separately, so [A, A, B] and [A, B, B] compare equal; both sequences may be enumerated
        /// twice.
        /// </summary>
        public static bool IsEquals(this IEnumerable<IManufacturerPartKey> partKeys1, IEnumerable<IManufacturerPartKey> partKeys2)
        {
            if (partKeys1.Count() != partKeys2.Count())
            {
                return false;
            }

            var set1 = new HashSet<IManufacturerPartKey>(partKeys1);
            return partKeys2.All(k2 => set1.Contains(k2));
        }
    }
}
