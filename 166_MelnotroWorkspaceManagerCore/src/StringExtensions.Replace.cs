using System;
using System.Text;

namespace Melnotro.WorkspaceManager
{
    public static partial class StringExtensions
    {
        /// <summary>
        /// string.Replace with a comparison (net48 has it without one): every occurrence of
        /// oldValue, found as the comparison says, is replaced by newValue.
        /// </summary>
        public static string Replace(this string s, string oldValue, string newValue, StringComparison comparison)
        {
            if (string.IsNullOrEmpty(oldValue))
                throw new ArgumentException("String cannot be of zero length.", nameof(oldValue));
            var result = new StringBuilder();
            int start = 0;
            int index;
            while ((index = s.IndexOf(oldValue, start, comparison)) >= 0)
            {
                result.Append(s, start, index - start).Append(newValue);
                start = index + oldValue.Length;
            }
            return result.Append(s, start, s.Length - start).ToString();
        }
    }
}
