/*
 * Splits and joins delimited lists of strings whose entries may be wrapped in quote characters, by
 * default a comma and a double quote. Parse splits on the delimiter, joins back tokens that fall
 * inside a quoted entry, and then unescapes doubled quotes. ToString does the reverse: it doubles
 * embedded quotes and wraps in quotes any entry holding the quote character, a space or the
 * delimiter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Melnotro.Edp.UI.Utils
{
    public class DelimitedText
    {
        public char Delimiter { get; set; } = ',';
        public char QuoteChar { get; set; } = '\"';

        /// <summary>
        /// Characters, besides the delimiter, that force quoting in ToString: a space only.
        /// </summary>
        private readonly char[] delimiters = new char[] { ' ' };

        public IEnumerable<string> Parse(string str)
        {
            if (string.IsNullOrEmpty(str))
                return Enumerable.Empty<string>();
            string[] strings = str.Split(Delimiter);
            var result = new List<string>();
            string quote = null;
            // Example: "a,b",c splits into the tokens "a and b" and c. The first token opens a
            // quoted run holding a, the second closes it as a,b, and the result is the entries a,b
            // and c.
            for (int i = 0; i < strings.Length; i++)
            {
                string s = strings[i];
                if (quote == null)
                {
                    // An empty token is kept as an empty entry. A single quote character is length
                    // 1, so it opens a quoted run instead of closing one.
                    if (string.IsNullOrEmpty(s) || s[0] != QuoteChar)
                        result.Add(s);
                    else if (s.Length > 1 && s[s.Length - 1] == QuoteChar)
                        result.Add(s.Substring(1, s.Length - 2));
                    else quote = s.Substring(1);
                }
                else
                {
                    // Inside a quoted run, empty tokens are dropped, so "a,,b" comes back as a,b.
                    // A run still open when the tokens end is not added to the result.
                    if (!string.IsNullOrEmpty(s))
                    {
                        if (s[s.Length - 1] == QuoteChar)
                        {
                            result.Add($"{quote}{Delimiter}{s.Substring(0, s.Length - 1)}");
                            quote = null;
                        }
                        else quote = $"{quote}{Delimiter}{s}";
                    }
                }
            }
            // Doubled quote characters are collapsed in every entry, including entries that were
            // not quoted.
            for (int i = 0; i < result.Count; i++)
                result[i] = result[i].Replace($"{QuoteChar}{QuoteChar}", $"{QuoteChar}");
            return result;
        }

        public string ToString(IEnumerable<string> strings)
        {
            if (strings == null || !strings.Any())
                return string.Empty;
            var result = new StringBuilder();
            // The separators are the space plus the current Delimiter, read at call time.
            var separators = new char[delimiters.Length + 1];
            Array.Copy(delimiters, separators, delimiters.Length);
            separators[delimiters.Length] = Delimiter;
            bool first = true;
            foreach (string s in strings)
            {
                // The delimiter is added before every entry but the first, so leading empty
                // entries still produce a delimiter.
                if (!first)
                    result.Append(Delimiter);
                first = false;

                // A null or empty entry writes nothing, leaving just its delimiter.
                if (string.IsNullOrEmpty(s))
                    continue;
                string interStr = s;
                bool needQuotes = false;
                // An entry that holds a quote character is always quoted, so the separator check
                // is skipped for it.
                if (interStr.Contains(QuoteChar))
                {
                    interStr = interStr.Replace($"{QuoteChar}", $"{QuoteChar}{QuoteChar}");
                    needQuotes = true;
                }
                else
                {
                    foreach (char ch in separators)
                    {
                        if (interStr.Contains(ch))
                        {
                            needQuotes = true;
                            break;
                        }
                    }
                }
                if (needQuotes)
                    interStr = $"{QuoteChar}{interStr}{QuoteChar}";
                result.Append(interStr);
            }
            return result.ToString();
        }
    }
}
