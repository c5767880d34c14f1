/*
 * Recognises blocks whose first line is the .NSX keyword and strips text through the end of that
 * keyword's line.
 */
namespace Melnotro.Simulation.Common.DocumentViews.Helpers
{
    using System;

    public static class NsxUtils
    {
        private const string NsxKeyword = @".NSX";

        public static bool IsNsxBlock(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }

            // Only the first line is compared, ignoring surrounding spaces and case, so " .nsx
            // \r\nR1" matches on Windows.
            var indexOf = text.IndexOf(Environment.NewLine, StringComparison.Ordinal);
            return string.Equals((indexOf != -1 ? text.Substring(0, indexOf) : text).Trim(), NsxKeyword,
                StringComparison.OrdinalIgnoreCase);
        }

        public static string GetNsxText(string text)
        {
            // The keyword is found anywhere, not only at a line start; when it is absent, the text
            // returns unchanged.
            var indexNsx = text.IndexOf(NsxKeyword, StringComparison.OrdinalIgnoreCase);
            if (indexNsx != -1)
            {
                var indexOf = text.IndexOf(Environment.NewLine, indexNsx, StringComparison.OrdinalIgnoreCase);
                // If no newline follows, indexOf is -1 and nothing follows the keyword line,
                // so the result is empty.
                text = indexOf != -1 ? text.Substring(indexOf + Environment.NewLine.Length) : string.Empty;
            }

            return text;
        }
    }
}
