namespace KiCadStringUtil
{
    /// <summary>
    /// Text helpers of the KiCad reader.
    /// </summary>
    static class StringUtils
    {
        /// <summary>
        /// Splits a symbol's full name "library:name" into its library and name; a name without a
        /// library gives an empty library. No name gives false and nulls.
        /// </summary>
        public static bool SplitComponentName(string fullName, out string libraryName, out string componentName)
        {
            libraryName = null;
            componentName = null;
            if (string.IsNullOrEmpty(fullName))
                return false;
            int pos = fullName.IndexOf(':');
            libraryName = pos < 0 ? string.Empty : fullName.Substring(0, pos);
            componentName = fullName.Substring(pos + 1);
            return true;
        }

        /// <summary>
        /// The text before the first separator; without one, the whole text when asked, else empty.
        /// </summary>
        public static string Before(this string text, string separator, bool wholeIfMissing = false)
        {
            int pos = text.IndexOf(separator);
            return pos >= 0 ? text.Substring(0, pos) : wholeIfMissing ? text : string.Empty;
        }

        /// <summary>
        /// The text after the first separator; without one, the whole text when asked, else empty.
        /// </summary>
        public static string After(this string text, string separator, bool wholeIfMissing = false)
        {
            int pos = text.IndexOf(separator);
            return pos >= 0 ? text.Substring(pos + separator.Length) : wholeIfMissing ? text : string.Empty;
        }

        /// <summary>
        /// A name's negated (overbarred) parts as the host writes them, each character followed by a
        /// backslash: KiCad's "~{RST}" and, in older files, text between two '~', e.g. "~{RST}" gives
        /// "R\S\T\".
        /// </summary>
        public static string NegateString(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            var result = new System.Text.StringBuilder();
            bool negated = false, braced = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '~' && i + 1 < text.Length && text[i + 1] == '{' && !negated)
                {
                    negated = braced = true;
                    i++;
                }
                else if (c == '}' && braced)
                    negated = braced = false;
                else if (c == '~' && !braced)
                    negated = !negated;
                else
                {
                    result.Append(c);
                    if (negated)
                        result.Append('\\');
                }
            }
            return result.ToString();
        }
    }
}
