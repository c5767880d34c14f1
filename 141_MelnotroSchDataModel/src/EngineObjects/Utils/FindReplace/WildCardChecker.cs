/*
 * Matches text against a pattern in which '?' stands for any one character and '*' for any run of
 * characters. Comparisons are ordinal and case-sensitive. A pattern without '*' must match the
 * text at equal length, position by position. A pattern with '*' is split into segments that are
 * matched in order: the first is anchored at the start, the last at the end, and the ones between
 * are searched for. The split is cached per pattern, so an instance keeps state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils.FindReplace
{
    public class WildCardChecker
    {
        //  Check text against wildcard pattern

        #region Class Variables

        private readonly List<string> segments;
        /// <summary>
        /// The pattern the cached segments were built from. It stays null until the first pattern
        /// containing '*' is seen.
        /// </summary>
        private string curToFind;

        #endregion 

        #region Constructors

        public WildCardChecker()
        {
            segments = new List<string>();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Slides the pattern along the text one character at a time and returns the first matching
        /// offset, or -1. For "a?c" in "xabc", offset 0 fails, offset 1 matches, and the result is
        /// 1.
        /// </summary>
        private static int WildCardPos(string wildCard, string text)
        {
            //if no '?' wildcard, just use built in
            if (!wildCard.Contains("?")) return text.IndexOf(wildCard, StringComparison.Ordinal);

            int result = -1;
            var match = false;
            // Stops once a match is found or the remaining text is shorter than the pattern.
            while ((text.Length >= wildCard.Length) && !match)
            {
                //check text against wildcard
                match = true;
                var pt = 0;
                do
                {
                    if ((wildCard[pt] != text[pt]) && (wildCard[pt] != '?')) match = false;
                    pt++;
                }
                while (!((pt >= wildCard.Length) || !match));

                text = text.Remove(0, 1);
                result++;
            }
            return match ? result : -1;
        }

        private static bool CheckAgainstWildCard_Simple(string toFind, string findIn)
        {
            // Lengths must be equal, so "R?" matches "R1" but not "R10".
            if (toFind.Length != findIn.Length) return false;

            // Fails on any position where the pattern character is not '?' and differs from the
            // text.
            return !toFind.Where((t, i) => t != '?' && t != findIn[i]).Any();
        }

        /// <summary>
        /// Each matched segment is cut off along with everything before it. For "R*1" against
        /// "R21", "R" matches at the start and leaves "21", then "1" matches at the end and the
        /// check passes.
        /// </summary>
        private bool CheckAgainstWildCard_Complex(string findIn)
        {
            for (var i = 0; i < segments.Count; i++)
            {
                var seg = segments[i];

                // Empty segments come from a leading, trailing or doubled '*'. For example, "*R*"
                // splits into "", "R" and "", and the empty ones have nothing to match.
                if (string.IsNullOrEmpty(seg)) continue;
                if (seg.Length > findIn.Length) return false;

                if (i == 0)
                {
                    //start
                    var pt = WildCardPos(seg, findIn.Substring(0, seg.Length));
                    if (pt == -1) return false;

                    // Cutting past the segment makes the next segment search only the text after
                    // it.
                    findIn = findIn.Substring(pt + seg.Length);
                }
                else if (i == segments.Count - 1)
                {
                    //end
                    var pt = WildCardPos(seg, findIn.Substring(findIn.Length - seg.Length));
                    if (pt == -1) return false;

                    findIn = findIn.Substring(pt + seg.Length);
                }
                else
                {
                    //find it
                    var pt = WildCardPos(seg, findIn);
                    if (pt == -1) return false;

                    findIn = findIn.Substring(pt + seg.Length);
                }
            }
            return true;
        }

        public bool CheckAgainstWildCard(string toFind, string findIn)
        {
            // An empty pattern or a lone "*" matches any text without reading findIn.
            if (string.IsNullOrEmpty(toFind) || toFind.Equals("*")) return true;
            if (!toFind.Contains("*")) return CheckAgainstWildCard_Simple(toFind, findIn);

            //  Cached -- faster!
            if (!string.Equals(toFind, curToFind, StringComparison.Ordinal))
            {
                // The cache is rebuilt only when the pattern changes by ordinal comparison.
                curToFind = toFind;
                segments.Clear();
                segments.AddRange(toFind.Split('*'));
            }

            return CheckAgainstWildCard_Complex(findIn);
        }
        #endregion
    }
}
