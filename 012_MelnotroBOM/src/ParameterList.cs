/*
 * Keeps an ordered list of name/value text pairs and turns it to and from one delimited string.
 * Parsing runs Split, which cuts the text at delimiters outside quotes. The string SetParameters
 * overload then cuts each entry at its first '=', and the pair overload stores each pair through
 * Set. Writing runs AsString into the static ToString. All lookups go through IndexOf, a linear
 * case-insensitive scan, so every named operation costs time in proportion to Count. Typed getters
 * and setters convert through ConvertFrom to and from the stored string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Melnotro.BOM
{
    /// <summary>
    /// Name=value pairs in the order they were added, names matching ignoring case. As text the
    /// pairs are joined by a delimiter ('|' unless given); with quotes, a value that holds the
    /// delimiter, the quote character, '=' or (on request) a space is written in quotes, a quote
    /// inside doubled. Typed values are converted by ConvertFrom.
    /// </summary>
    public sealed class ParameterList : IParameterList
    {
        public const char DefaultDelimiter = '|';

        /// <summary>
        /// Kept as a list rather than a dictionary, so insertion order carries into AsString. Names
        /// stay unique, ignoring case, because Set, Add and SetParameters all look names up through
        /// IndexOf first.
        /// </summary>
        private readonly List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();

        /// <summary>
        /// Unlike SetParameters, quotes are off here unless asked for. So FromString("A=\"x|y\"")
        /// gives a pair A with value "x and a pair named y" with an empty value.
        /// </summary>
        public static ParameterList FromString(string text, char delimiter = DefaultDelimiter, bool wrapValueInQuotes = false, char quoteChar = '"')
        {
            var list = new ParameterList();
            list.SetParameters(text, delimiter, wrapValueInQuotes, quoteChar);
            return list;
        }

        public static ParameterList FromEnumerable(IEnumerable<KeyValuePair<string, string>> nameValuePairs)
        {
            var list = new ParameterList();
            list.SetParameters(nameValuePairs);
            return list;
        }

        public string this[string name]
        {
            // A missing name reads as null through the indexer, while Get without a default
            // returns an empty string.
            get => Get(name, null);
            set => Set(name, value);
        }

        public IEnumerable<string> Names => items.Select(p => p.Key);

        public int Count => items.Count;

        public bool Contains(string name) => IndexOf(name) >= 0;

        public bool TryGet(string name, out string value)
        {
            int index = IndexOf(name);
            value = index >= 0 ? items[index].Value : null;
            return index >= 0;
        }

        public bool TryGet<T>(string name, out T value)
        {
            value = default;
            // False both when the name is absent and when ConvertFrom cannot turn its text into T;
            // value is then default(T).
            return TryGet(name, out string text) && ConvertFrom<string>.TryToType(text, out value);
        }

        public bool TryGet<T>(string name, out T? value) where T : struct
        {
            // Nullable form: value stays null unless the name exists and its text converts.
            value = null;
            if (!TryGet(name, out T converted))
                return false;
            value = converted;
            return true;
        }

        public string Get(string name, string defaultValue = "") => TryGet(name, out string value) ? value : defaultValue;

        public T Get<T>(string name, T defaultValue = default) => TryGet(name, out T value) ? value : defaultValue;

        public T? GetNullable<T>(string name, T? defaultValue = null) where T : struct => TryGet(name, out T value) ? value : defaultValue;

        public void Set(string name, string value)
        {
            int index = IndexOf(name);
            // A null value is stored as an empty string, so stored values are never null.
            // Replacing keeps the pair's position but takes the casing of this call: Set("a", …)
            // over "A" leaves the name "a".
            var pair = new KeyValuePair<string, string>(name, value ?? string.Empty);
            if (index >= 0)
                items[index] = pair;
            else
                items.Add(pair);
        }

        public void Set<T>(string name, T value) => Set(name, ConvertFrom<T>.ToType<string>(value));

        /// <summary>
        /// A null nullable stores an empty string; it does not remove the name.
        /// </summary>
        public void Set<T>(string name, T? value) where T : struct => Set(name, value.HasValue ? ConvertFrom<T>.ToType<string>(value.Value) : string.Empty);

        public bool Add(string name, string value)
        {
            // Add never overwrites: an existing name, in any casing, leaves the list unchanged and
            // returns false.
            if (Contains(name))
                return false;
            Set(name, value);
            return true;
        }

        public bool Add<T>(string name, T value) => Add(name, ConvertFrom<T>.ToType<string>(value));

        public bool Add<T>(string name, T? value) where T : struct => Add(name, value.HasValue ? ConvertFrom<T>.ToType<string>(value.Value) : string.Empty);

        public bool Remove(string name)
        {
            int index = IndexOf(name);
            if (index < 0)
                return false;
            items.RemoveAt(index);
            return true;
        }

        public void Clear() => items.Clear();

        public void SetParameters(string parameters, bool useQuotes = true, char quoteChar = '"', bool clear = true) =>
            SetParameters(parameters, new[] { DefaultDelimiter }, useQuotes, quoteChar, clear);

        public void SetParameters(string parameters, char delimiter, bool useQuotes = true, char quoteChar = '"', bool clear = true) =>
            SetParameters(parameters, new[] { delimiter }, useQuotes, quoteChar, clear);

        public void SetParameters(string parameters, char[] delimiters, bool useQuotes = true, char quoteChar = '"', bool clear = true) =>
            SetParameters(Split(parameters ?? string.Empty, delimiters, useQuotes, quoteChar), clear);

        /// <summary>
        /// Each text is "Name=Value"; one without '=' is a name with an empty value.
        /// </summary>
        public void SetParameters(IEnumerable<string> nameValues, bool clear = true)
        {
            var pairs = new List<KeyValuePair<string, string>>();
            foreach (var nameValue in nameValues)
            {
                // Only the first '=' separates, so "A=x=y" gives name A and value "x=y". Split has
                // already removed the quotes, so a quoted '=' lands in the value.
                int separator = nameValue.IndexOf('=');
                pairs.Add(separator < 0
                    ? new KeyValuePair<string, string>(nameValue, string.Empty)
                    : new KeyValuePair<string, string>(nameValue.Substring(0, separator), nameValue.Substring(separator + 1)));
            }
            SetParameters(pairs, clear);
        }

        public void SetParameters(IEnumerable<KeyValuePair<string, string>> nameValuePairs, bool clear = true)
        {
            // The pairs are copied before Clear, so passing this list itself, which enumerates its
            // own pairs, still re-adds them instead of enumerating a list being emptied.
            var pairs = nameValuePairs.ToList();
            if (clear)
                Clear();
            foreach (var pair in pairs)
            {
                // Pairs with a null or empty name are dropped. Because each pair goes through Set,
                // a repeated name keeps its first position and the last value.
                if (!string.IsNullOrEmpty(pair.Key))
                    Set(pair.Key, pair.Value);
            }
        }

        public string AsString(bool nameToUpper = false, bool useQuotes = true, char quoteChar = '"', bool quoteSpace = false) =>
            AsString(DefaultDelimiter, nameToUpper, useQuotes, quoteChar, quoteSpace);

        public string AsString(char delimiter, bool nameToUpper = false, bool useQuotes = true, char quoteChar = '"', bool quoteSpace = false) =>
            ToString(this, delimiter, nameToUpper, useQuotes, quoteChar, quoteSpace);

        /// <summary>
        /// With <paramref name="useDelimiterForKeys"/>, a name that holds the delimiter, the quote
        /// character or '=' is quoted like a value; without, names are written as they are.
        /// </summary>
        public string AsString(bool useDelimiterForKeys, char delimiter = DefaultDelimiter, bool useQuotes = true, char quoteChar = '"')
        {
            if (!useDelimiterForKeys)
                return AsString(delimiter, false, useQuotes, quoteChar);
            // Only names get the quote test here. Value quoting is left to ToString with
            // quoteSpace off, and names are never upper-cased on this path.
            var quotedNames = items.Select(p => new KeyValuePair<string, string>(
                p.Key.IndexOf(delimiter) >= 0 || p.Key.IndexOf(quoteChar) >= 0 || p.Key.IndexOf('=') >= 0
                    ? quoteChar + p.Key.Replace(quoteChar.ToString(), new string(quoteChar, 2)) + quoteChar
                    : p.Key,
                p.Value));
            return ToString(quotedNames, delimiter, false, useQuotes, quoteChar, false);
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public override string ToString() => AsString();

        /// <summary>
        /// The text form of any pairs, as <see cref="AsString(char, bool, bool, char, bool)"/> writes it.
        /// </summary>
        public static string ToString(IEnumerable<KeyValuePair<string, string>> pairs, char delimiter, bool nameToUpper, bool useQuotes, char quoteChar, bool quoteSpace)
        {
            var text = new StringBuilder();
            foreach (var pair in pairs)
            {
                // The delimiter goes before every pair but the first, so an empty list gives an
                // empty string.
                if (text.Length > 0)
                    text.Append(delimiter);
                text.Append(nameToUpper ? pair.Key.ToUpperInvariant() : pair.Key).Append('=');
                string value = pair.Value ?? string.Empty;
                // With '|' and '"': the value x|y is written as "x|y", say "hi" as "say ""hi""",
                // and a plain 10 stays unquoted. Whitespace triggers quoting only when quoteSpace
                // is set.
                bool quote = useQuotes && (value.IndexOf(delimiter) >= 0 || value.IndexOf(quoteChar) >= 0 || value.IndexOf('=') >= 0
                                           || (quoteSpace && value.Any(char.IsWhiteSpace)));
                if (quote)
                    text.Append(quoteChar).Append(value.Replace(quoteChar.ToString(), new string(quoteChar, 2))).Append(quoteChar);
                else
                    text.Append(value);
            }
            return text.ToString();
        }

        private static IEnumerable<string> Split(string text, char[] delimiters, bool useQuotes, char quoteChar)
        {
            var entry = new StringBuilder();
            bool quoted = false;
            // With '|' and quotes on, the text A="x|y"|B="a""b" gives the entries A=x|y and B=a"b.
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                // A quote char toggles the quoted state and is dropped. Inside quotes, a doubled
                // quote char adds one literal quote and skips the second.
                if (useQuotes && c == quoteChar)
                {
                    if (quoted && i + 1 < text.Length && text[i + 1] == quoteChar)
                    {
                        entry.Append(c);
                        i++;
                    }
                    else
                    {
                        quoted = !quoted;
                    }
                }
                else if (!quoted && Array.IndexOf(delimiters, c) >= 0)
                {
                    // Empty entries, such as the one between two adjacent delimiters, are skipped.
                    if (entry.Length > 0)
                        yield return entry.ToString();
                    entry.Clear();
                }
                else
                {
                    entry.Append(c);
                }
            }
            // The last entry has no delimiter after it and is emitted here. An unclosed quote
            // simply runs to the end of the text.
            if (entry.Length > 0)
                yield return entry.ToString();
        }

        /// <summary>
        /// Ordinal, case-insensitive match where the first match wins, though the shown members
        /// never store two matching names.
        /// </summary>
        private int IndexOf(string name) => items.FindIndex(p => string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase));
    }
}
