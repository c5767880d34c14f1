/*
 * Parses pipe-delimited key=value strings, the form that CompatibilityData writes, and reads
 * single values out of the result.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.HTMLReports
{
    public static class ParameterUtils
    {
        /// <summary>
        /// Trims keys, compares them ignoring case and keeps the first occurrence. Segments with no
        /// '=' or an empty name are skipped. Values are trimmed and split only at the first '=', so
        /// "a=1|A=2|b=x=y|junk" gives a="1" and b="x=y". Null or empty input yields an empty
        /// dictionary.
        /// </summary>
        public static Dictionary<string, string> ParseParametersStateString(string parameters)
        {
            Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (string.IsNullOrEmpty(parameters))
            {
                return values;
            }
            var parameterStrings = parameters.Split('|');
            foreach (var parameter in parameterStrings)
            {
                int separatorIndex = parameter.IndexOf('=');
                if (separatorIndex == -1)
                {
                    continue;
                }
                var paramName = parameter.Substring(0, separatorIndex).Trim();
                if (!values.ContainsKey(paramName) && paramName.Length > 0)
                {
                    var paramValue = parameter.Substring(separatorIndex + 1).Trim();
                    values.Add(paramName, paramValue);
                }
            }
            return values;
        }

        /// <summary>
        /// Runs action only when the key exists and reports whether it did. This lets callers treat
        /// a missing key as a failure or fall back to a default.
        /// </summary>
        public static bool Process(Dictionary<string, string> values, string propName, Action<string> action)
        {
            if (values.TryGetValue(propName, out var valueString))
            {
                action(valueString);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Also returns false, without calling action, when the value is present but int.TryParse
        /// rejects it, such as "3.5" or an empty value.
        /// </summary>
        public static bool Process(Dictionary<string, string> values, string propName, Action<int> action)
        {
            if (values.TryGetValue(propName, out var valueString) && int.TryParse(valueString, out var value))
            {
                action(value);
                return true;
            }

            return false;
        }
    }
}
