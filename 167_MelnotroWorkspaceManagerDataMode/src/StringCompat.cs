using System;
using System.Text;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// net48 lacks string.Replace(oldValue, newValue, comparison) (the data model replaces names
    /// and special strings ignoring case): every occurrence of oldValue, compared as asked,
    /// replaced by newValue.
    /// </summary>
    internal static class StringCompat
    {
        public static string Replace(this string s, string oldValue, string newValue, StringComparison comparison)
        {
            if (string.IsNullOrEmpty(s) || string.IsNullOrEmpty(oldValue))
                return s;
            var result = new StringBuilder();
            int start = 0, index;
            while ((index = s.IndexOf(oldValue, start, comparison)) >= 0)
            {
                result.Append(s, start, index - start).Append(newValue);
                start = index + oldValue.Length;
            }
            return result.Append(s, start, s.Length - start).ToString();
        }
    }
}
