/*
 * Helpers that imitate Delphi string routines: positions and start indexes count from 1, and
 * matching ignores case. ExtractStrings splits delimited text and appends the pieces to a caller's
 * list.
 */
using System.Collections.Generic;
using System.Linq;
using System;

namespace SimModel.Infrastructure
{
    public static class StringUtils
    {
        public static bool StringsEqualIgnoreCase(string stringA, string stringB)
        {
            return string.Equals(stringA, stringB, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns a 1-based position, 0 when substr is not found, and -1 when stringParam is null
        /// or empty. Example: Pos("b", "abc") gives 1 + 1 = 2.
        /// </summary>
        public static int Pos(string substr, string stringParam)
        {
            if (string.IsNullOrEmpty(stringParam))
            {
                return -1;
            }

            return stringParam.IndexOf(substr, StringComparison.OrdinalIgnoreCase) + 1;
        }

        // Function simply mimics Delphi Delete syntax.
        public static void Delete(ref string text, int startIndex, int count)
        {
            // startIndex counts from 1 and must be at least 1; a start past the end leaves text
            // unchanged.
            if (text.Length <= startIndex - 1)
            {
                return;
            }

            // Removes count characters, or everything from the start position when count runs past
            // the end. Example: "abcdef" with 2 and 3 becomes "aef"; "abc" with 2 and 5 becomes
            // "a".
            text = startIndex - 1 + count < text.Length
                ? text.Remove(startIndex - 1, count)
                : text.Remove(startIndex - 1);
        }

        // Function simply mimics Delphi Copy syntax.
        public static string Copy(string text, int startIndex, int count)
        {
            // 1-based like Delete, but a start past the end throws. Example: "abcdef" with 2 and 3
            // gives "bcd".
            return startIndex - 1 + count < text.Length ? text.Substring(startIndex - 1, count) : text.Substring(startIndex - 1);
        }

        // Function simply mimics Delphi Val syntax.
        public static void Val(string text, ref int value, ref int errCode)
        {
            // errCode is 0 on success and 1 on failure; on failure TryParse leaves value at 0.
            errCode = int.TryParse(text, out value) ? 0 : 1;
        }

        public static int ExtractStrings(char[] separators, char[] whiteSpace, string content, List<string> strings)
        {
            // Besides the given separators, the text is also split at carriage returns, line feeds
            // and single or double quotes.
            var characters = separators.ToArray().Union(new char[] { '\r', '\n', '\'', '"' }).ToArray();
            if (whiteSpace is { Length: > 0 })
            {
                // Trims only the start of the whole content, not each piece: "1, 2" gives "1" and
                // " 2".
                content = content.TrimStart(whiteSpace);
            }
            strings.AddRange(content.Split(characters, StringSplitOptions.RemoveEmptyEntries));
            // Pieces are appended without clearing the list, so the count includes any entries it
            // already held.
            return strings.Count;
        }
    }
}
