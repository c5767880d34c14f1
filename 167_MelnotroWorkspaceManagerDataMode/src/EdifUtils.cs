using System.Text;
using Melnotro.DotNetSupport;

namespace Melnotro.WorkspaceManager.DataModel
{
    static class EdifUtils
    {
        /// <summary>
        /// Static setting read by every EdifCell constructor, so it must be set before parsing
        /// begins.
        /// </summary>
        public static bool SkipNetlistViewBuildLinks;

        /// <summary>
        /// Returns null when parsing fails; linking and name restoration only run on a successful
        /// parse, and in that order.
        /// </summary>
        public static Edif ProcessEdifFile(DXP.TStrings edifText, string documentPath, bool netlistViewBuildLinks = false)
        {
            //Return Value is an Melnotro internal EDIF File Library - NOTE: Not a disk Library!
            SkipNetlistViewBuildLinks = netlistViewBuildLinks;
            EdifParser myParser = new EdifParser(documentPath);
            Edif edif = myParser.Run(edifText);
            if (edif != null)
            {
                edif.BuildLinks();
                myParser.ResetNamesToOriginals();
            }
            return edif;
        }

        public static void HandleSemanticError(string msg, EDIFObject edifObject)
        {
            throw new EdifTypes.ESemanticError("Semantic Error - Found " + "\r" + msg, edifObject);
        }

        /// <summary>
        /// Removes at most one leading and one trailing quote after trimming; "\"abc\"" gives abc.
        /// Inner quotes stay.
        /// </summary>
        public static string StripQuotes(string s)
        {
            StringBuilder sb = new StringBuilder(s.Trim());

            if (sb.Length > 0)
            {
                if (sb[0] == '"')
                {
                    sb[0] = ' ';
                }
                if (sb[sb.Length - 1] == '"')
                {
                    sb[sb.Length - 1] = ' ';
                }
            }
            return sb.ToString().Trim();
        }

        /// <summary>
        /// Splits a bus name such as "D(0:7)" into prefix D, first 0 and last 7. Brackets are tried
        /// in the order (), &lt;&gt;, []. A single index such as "A[3]" gives first and last both
        /// 3.
        /// </summary>
        public static bool GetEdifBusPrefixAndRangeFromString(string s, ref string prefix, ref string first, ref string last)
        {
            prefix = "";
            first = "";
            last = "";

            int idx1;
            int idx2;

            // Try to find opening bracket
            if (s.Contains("("))
            {
                idx1 = s.IndexOf("(");
                if (idx1 < 0)
                {
                    return false; // Not a bus
                }
                idx2 = s.IndexOf(")");
                if (idx2 < 0)
                {
                    return false; // Not a bus
                }
            }
            else if (s.Contains("<"))
            {
                idx1 = s.IndexOf("<");
                if (idx1 < 0)
                {
                    return false;
                }
                idx2 = s.IndexOf(">");
                if (idx2 < 0)
                {
                    return false;
                }
            }

            else if (s.Contains("["))
            {
                idx1 = s.IndexOf("[");
                if (idx1 < 0)
                {
                    return false;
                }
                idx2 = s.IndexOf("]");
                if (idx2 < 0)
                {
                    return false;
                }
            }
            else
            {
                return false; // Not a bus
            }

            prefix = s.Substring(0, idx1).Trim();
            // A closing bracket placed before the opening one gives a negative length, and
            // Substring throws.
            s = s.Substring(idx1 + 1, idx2 - idx1 - 1).Trim();

            int idx3 = s.IndexOf(":");
            if (idx3 >= 0)
            {
                first = s.Substring(0, idx3).Trim();
                last = s.Substring(idx3 + 1, s.Length - (idx3 + 1)).Trim();
            }
            else
            {
                first = s.Trim();
                last = s.Trim();
            }
            return true;
        }
    }
}
