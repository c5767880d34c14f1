/*
 * Drives the whole load. ProcessEdifFile sets the shared netlist-link flag, parses the text, links
 * the resulting document and then restores renamed identifiers, returning null when parsing
 * failed. Helpers raise semantic errors, strip surrounding quotes, and split a bus name into its
 * prefix and index range.
 */
using System.Text;
using Melnotro.DotNetSupport;

namespace Melnotro.WorkspaceManager.DataModel
{
    static class EdifUtils
    {
        /// <summary>
        /// Read by each EdifCell when it is constructed, so it must be set before parsing starts.
        /// </summary>
        public static bool SkipNetlistViewBuildLinks;

        public static Edif ProcessEdifFile(DXP.TStrings edifText, string documentPath, bool netlistViewBuildLinks = false)
        {
            //Return Value is an Melnotro internal EDIF File Library - NOTE: Not a disk Library!
            SkipNetlistViewBuildLinks = netlistViewBuildLinks;
            // The flag was set above because the parser creates cells as it reads, and each cell
            // copies the flag at that moment.
            EdifParser myParser = new EdifParser(documentPath);
            Edif edif = myParser.Run(edifText);
            if (edif != null)
            {
                // Semantic errors thrown while linking are not caught here and reach the caller;
                // renames are reset only after linking succeeds.
                edif.BuildLinks();
                myParser.ResetNamesToOriginals();
            }
            return edif;
        }

        /// <summary>
        /// Always throws; callers can rely on it never returning.
        /// </summary>
        public static void HandleSemanticError(string msg, EDIFObject edifObject)
        {
            throw new EdifTypes.ESemanticError("Semantic Error - Found " + "\r" + msg, edifObject);
        }

        /// <summary>
        /// s must be non-null. It trims, blanks one leading and one trailing quote, then trims
        /// again, so a quoted abc padded with spaces gives abc. A lone quote gives an empty string,
        /// since that one character is blanked as the first and then no longer matches as the last.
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
        /// Returns false when no bracket pair is found, with all three outputs cleared first.
        /// Parentheses are tried before angle brackets, and angle before square brackets, using the
        /// first opening and first closing mark. For "DATA(7:0)" the prefix is "DATA", first is "7"
        /// and last is "0".
        /// </summary>
        public static bool GetEdifBusPrefixAndRangeFromString(string s, ref string prefix, ref string first, ref string last)
        {
            prefix = "";
            first = "";
            last = "";

            int openIndex;
            int closeIndex;

            // Try to find opening bracket
            if (s.Contains("("))
            {
                openIndex = s.IndexOf("(");
                if (openIndex < 0)
                {
                    return false; // Not a bus
                }
                closeIndex = s.IndexOf(")");
                if (closeIndex < 0)
                {
                    return false; // Not a bus
                }
            }
            else if (s.Contains("<"))
            {
                openIndex = s.IndexOf("<");
                if (openIndex < 0)
                {
                    return false;
                }
                closeIndex = s.IndexOf(">");
                if (closeIndex < 0)
                {
                    return false;
                }
            }

            else if (s.Contains("["))
            {
                openIndex = s.IndexOf("[");
                if (openIndex < 0)
                {
                    return false;
                }
                closeIndex = s.IndexOf("]");
                if (closeIndex < 0)
                {
                    return false;
                }
            }
            else
            {
                return false; // Not a bus
            }

            prefix = s.Substring(0, openIndex).Trim();
            s = s.Substring(openIndex + 1, closeIndex - openIndex - 1).Trim();

            // A range without a colon names a single index that serves as both ends, so "A<3>"
            // gives "3" for first and last.
            int colonIndex = s.IndexOf(":");
            if (colonIndex >= 0)
            {
                first = s.Substring(0, colonIndex).Trim();
                last = s.Substring(colonIndex + 1, s.Length - (colonIndex + 1)).Trim();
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
