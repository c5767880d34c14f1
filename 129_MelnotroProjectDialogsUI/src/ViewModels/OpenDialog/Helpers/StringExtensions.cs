/*
 * Replaces every occurrence of any of a set of characters with one character, in a single pass
 * over a StringBuilder copy. For example, "a/b:c" with '/' and ':' mapped to '_' gives "a_b_c".
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Helpers
{
    internal static class StringExtensions
    {
        public static string MultiReplace(this string original, char[] oldChars, char newChar)
        {
            if (original == null)
            {
                throw new ArgumentNullException(nameof(original));
            }

            if (oldChars == null)
            {
                throw new ArgumentNullException(nameof(oldChars));
            }

            StringBuilder sb = new StringBuilder(original);

            // The hash set gives constant-time lookups, and duplicate entries in oldChars are
            // harmless. An empty oldChars returns the string unchanged.
            var charsToReplace = new HashSet<char>(oldChars);

            for (int i = 0; i < sb.Length; i++)
            {
                char current = sb[i];
                if (charsToReplace.Contains(current))
                {
                    sb[i] = newChar;
                }
            }

            return sb.ToString();
        }
    }
}
