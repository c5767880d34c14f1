using System.IO;
using System.Text;

namespace DXP
{
    /// <summary>
    /// The host's string-list members that 167's files use and no file held: the delimited text
    /// (the delimiter, quote and strict rule of the list), the text as lines, name=value pairs,
    /// the object's index, an array of the strings and the list read from and written to a file.
    /// </summary>
    public abstract partial class TStrings
    {
        public char Delimiter { get; set; } = ',';

        public char QuoteChar { get; set; } = '"';

        /// <summary>With it only the delimiter separates strings; without it blanks and control characters do too.</summary>
        public bool StrictDelimiter { get; set; }

        /// <summary>
        /// Get: the strings joined by the delimiter; a string holding the delimiter or the quote
        /// (or, unless strict, a blank or control character) is quoted, its quotes doubled; a list
        /// of one empty string is two quotes.
        /// Set: replaces the strings with those read from the text, as CommaText reads, with the
        /// list's delimiter and quote; strict, only the delimiter separates strings.
        /// </summary>
        public string DelimitedText
        {
            get
            {
                int count = GetCount();
                if (count == 1 && string.IsNullOrEmpty(this[0]))
                    return new string(QuoteChar, 2);
                var result = new StringBuilder();
                for (int i = 0; i < count; i++)
                {
                    if (i > 0)
                        result.Append(Delimiter);
                    string s = this[i] ?? string.Empty;
                    if (NeedsQuotes(s, Delimiter, QuoteChar, StrictDelimiter))
                    {
                        string q = QuoteChar.ToString();
                        result.Append(QuoteChar).Append(s.Replace(q, q + q)).Append(QuoteChar);
                    }
                    else
                    {
                        result.Append(s);
                    }
                }
                return result.ToString();
            }
            set
            {
                BeginUpdate();
                try
                {
                    Clear();
                    string text = value ?? string.Empty;
                    int p = 0;
                    SkipBlanks(text, ref p, Delimiter, StrictDelimiter);
                    while (p < text.Length)
                    {
                        string s;
                        if (text[p] == QuoteChar)
                        {
                            s = ReadQuoted(text, ref p, QuoteChar);
                        }
                        else
                        {
                            int start = p;
                            while (p < text.Length && text[p] != Delimiter && (StrictDelimiter || text[p] > ' '))
                                p++;
                            s = text.Substring(start, p - start);
                        }
                        Add(s);
                        SkipBlanks(text, ref p, Delimiter, StrictDelimiter);
                        if (p < text.Length && text[p] == Delimiter)
                        {
                            if (p + 1 == text.Length)
                                Add(string.Empty);
                            p++;
                            SkipBlanks(text, ref p, Delimiter, StrictDelimiter);
                        }
                    }
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        /// <summary>
        /// Get: each string followed by a line break (CR LF). Set: one string a line, the lines
        /// ended by CR LF, CR or LF (a last line break adds no empty string).
        /// </summary>
        public string Text
        {
            get
            {
                var result = new StringBuilder();
                for (int i = 0, count = GetCount(); i < count; i++)
                    result.Append(this[i]).Append("\r\n");
                return result.ToString();
            }
            set
            {
                BeginUpdate();
                try
                {
                    Clear();
                    string text = value ?? string.Empty;
                    int start = 0;
                    for (int p = 0; p < text.Length; p++)
                    {
                        if (text[p] == '\r' || text[p] == '\n')
                        {
                            Add(text.Substring(start, p - start));
                            if (text[p] == '\r' && p + 1 < text.Length && text[p + 1] == '\n')
                                p++;
                            start = p + 1;
                        }
                    }
                    if (start < text.Length)
                        Add(text.Substring(start));
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        /// <summary>The values of the name=value strings, by name.</summary>
        public TValuesAccessor Values => new TValuesAccessor(this);

        /// <summary>The names of the name=value strings, by index (empty for a string without '=').</summary>
        public TNamesAccessor Names => new TNamesAccessor(this);

        /// <summary>The index of the first name=value string of the name (compared as the list compares strings), -1 if none.</summary>
        public int IndexOfName(string name)
        {
            for (int i = 0, count = GetCount(); i < count; i++)
            {
                string s = this[i] ?? string.Empty;
                int p = s.IndexOf('=');
                if (p >= 0 && CompareStrings(s.Substring(0, p), name) == 0)
                    return i;
            }
            return -1;
        }

        public int IndexOfObject(object aObject)
        {
            for (int i = 0, count = GetCount(); i < count; i++)
            {
                if (GetObject(i) == aObject)
                    return i;
            }
            return -1;
        }

        public string[] ToStringArray()
        {
            var result = new string[GetCount()];
            for (int i = 0; i < result.Length; i++)
                result[i] = this[i];
            return result;
        }

        /// <summary>The file's lines (its encoding from its byte order mark, else UTF-8).</summary>
        public void LoadFromFile(string fileName)
        {
            Text = File.ReadAllText(fileName);
        }

        /// <summary>The lines written to the file, in the encoding given (UTF-8 without one).</summary>
        public void SaveToFile(string fileName, Encoding encoding = null)
        {
            File.WriteAllText(fileName, Text, encoding ?? new UTF8Encoding(false));
        }

        private static bool NeedsQuotes(string s, char delimiter, char quoteChar, bool strict)
        {
            foreach (char c in s)
            {
                if (c == delimiter || c == quoteChar || (!strict && c <= ' '))
                    return true;
            }
            return false;
        }

        private static void SkipBlanks(string text, ref int p, char delimiter, bool strict)
        {
            if (strict)
                return;
            while (p < text.Length && text[p] <= ' ' && text[p] != delimiter)
                p++;
        }

        private static string ReadQuoted(string text, ref int p, char quoteChar)
        {
            var result = new StringBuilder();
            p++;
            while (p < text.Length)
            {
                if (text[p] == quoteChar)
                {
                    if (p + 1 < text.Length && text[p + 1] == quoteChar)
                    {
                        result.Append(quoteChar);
                        p += 2;
                        continue;
                    }
                    p++;
                    break;
                }
                result.Append(text[p]);
                p++;
            }
            return result.ToString();
        }

        public sealed class TValuesAccessor
        {
            private readonly TStrings owner;

            internal TValuesAccessor(TStrings owner) => this.owner = owner;

            /// <summary>Get: the value after '=' of the name's string, empty if none. Set: an empty value removes the string.</summary>
            public string this[string name]
            {
                get
                {
                    int i = owner.IndexOfName(name);
                    if (i < 0)
                        return string.Empty;
                    string s = owner[i];
                    return s.Substring(s.IndexOf('=') + 1);
                }
                set
                {
                    int i = owner.IndexOfName(name);
                    if (string.IsNullOrEmpty(value))
                    {
                        if (i >= 0)
                            owner.Delete(i);
                    }
                    else if (i < 0)
                    {
                        owner.Add(name + "=" + value);
                    }
                    else
                    {
                        owner[i] = name + "=" + value;
                    }
                }
            }
        }

        public sealed class TNamesAccessor
        {
            private readonly TStrings owner;

            internal TNamesAccessor(TStrings owner) => this.owner = owner;

            public string this[int index]
            {
                get
                {
                    string s = owner[index] ?? string.Empty;
                    int p = s.IndexOf('=');
                    return p >= 0 ? s.Substring(0, p) : string.Empty;
                }
            }
        }
    }
}
