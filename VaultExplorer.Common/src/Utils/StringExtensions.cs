using System;

namespace VaultExplorer.Common.Utils
{
    /// <summary>
    /// Text checks of the explorer.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>Whether the text is an absolute URI (a file URI counts).</summary>
        public static bool IsURL(this string text)
        {
            return Uri.TryCreate(text, UriKind.Absolute, out _);
        }
    }
}
