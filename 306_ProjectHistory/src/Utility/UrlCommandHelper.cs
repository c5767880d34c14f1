/*
 * Parses a query-style parameter string into a dictionary that maps each name to its value, after
 * unescaping the whole string once.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;

namespace ProjectHistory.Utility
{
    public static class UrlCommandHelper
    {
        /// <summary>
        /// Group 1 is a name that runs up to ?, = or &amp;, and group 3 is the optional value up to
        /// the next &amp;. Example: ?id=42&amp;flag&amp;x=a=b gives id=42, flag=(empty) and x=a=b.
        /// </summary>
        private static readonly Regex QueryParametersParser = 
            new Regex(@"([^?=&]+)(=([^&]*))?", RegexOptions.Compiled);

        public static IDictionary<string, string> ParseParameters(string parametersStr)
        {
            // Unescaping runs before matching, so an escaped & or = in the input acts as a
            // separator.
            parametersStr = System.Uri.UnescapeDataString(parametersStr);
            return QueryParametersParser.Matches(parametersStr)
                .Cast<Match>()
                .ToDictionary(m => m.Groups[1].Value, m => m.Groups[3].Value);
        }
    }
}
