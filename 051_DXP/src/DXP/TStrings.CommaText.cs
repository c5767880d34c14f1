using System.Text;

namespace DXP
{
    /// <summary>
    /// CommaText: the strings as one comma-separated line, in the form the host's string lists
    /// read and write.
    /// </summary>
    public abstract partial class TStrings
    {
        /// <summary>
        /// Get: the strings joined by commas; a string that is empty or holds a space, control
        /// character, comma or double quote is written in double quotes, its quotes doubled
        /// (a, "b c", "" for "a", "b c" and an empty string).
        /// Set: replaces the strings with those read from the line; blanks and control characters
        /// separate strings as commas do outside quotes, and a trailing comma adds an empty string.
        /// </summary>
        public string CommaText
        {
            get
            {
                var result = new StringBuilder();
                for (int i = 0, count = GetCount(); i < count; i++)
                {
                    if (i > 0)
                        result.Append(',');
                    string s = this[i] ?? string.Empty;
                    if (s.Length == 0 || NeedsQuotes(s))
                        result.Append('"').Append(s.Replace("\"", "\"\"")).Append('"');
                    else
                        result.Append(s);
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
                    SkipBlanks(text, ref p);
                    while (p < text.Length)
                    {
                        string s;
                        if (text[p] == '"')
                        {
                            s = ReadQuoted(text, ref p);
                        }
                        else
                        {
                            int start = p;
                            while (p < text.Length && text[p] > ' ' && text[p] != ',')
                                p++;
                            s = text.Substring(start, p - start);
                        }
                        Add(s);
                        SkipBlanks(text, ref p);
                        if (p < text.Length && text[p] == ',')
                        {
                            if (p + 1 == text.Length)
                                Add(string.Empty);
                            p++;
                            SkipBlanks(text, ref p);
                        }
                    }
                }
                finally
                {
                    EndUpdate();
                }
            }
        }

        private static bool NeedsQuotes(string s)
        {
            foreach (char c in s)
            {
                if (c <= ' ' || c == ',' || c == '"')
                    return true;
            }
            return false;
        }

        private static void SkipBlanks(string text, ref int p)
        {
            while (p < text.Length && text[p] <= ' ')
                p++;
        }

        /// <summary>
        /// Reads a string in double quotes from p (at the opening quote), a doubled quote standing
        /// for one; an unclosed string runs to the end of the text.
        /// </summary>
        private static string ReadQuoted(string text, ref int p)
        {
            var result = new StringBuilder();
            p++;
            while (p < text.Length)
            {
                if (text[p] == '"')
                {
                    if (p + 1 < text.Length && text[p + 1] == '"')
                    {
                        result.Append('"');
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
    }
}
