using System;
using System.Collections.Generic;
using System.Linq;

namespace VaultExplorer.Common.Utils
{
    /// <summary>
    /// Reads a command's or notification's parameter text ("Key=Value|Key2=A,B"): the pairs are split by
    /// one separator, a pair's key from its value by another, and a value's parts by a third.
    /// </summary>
    public static class ParseParametersHelper
    {
        /// <summary>The value of the first pair whose key matches; null when there is none.</summary>
        public static string GetFirstValue(string parameters, string key, StringComparison comparison, string pairSeparator, string keyValueSeparator)
        {
            return GetPairs(parameters, pairSeparator, keyValueSeparator)
                .Where(pair => string.Equals(pair.Key, key, comparison))
                .Select(pair => pair.Value)
                .FirstOrDefault();
        }

        /// <summary>The parts of the values of every pair whose key matches (case ignored), in order.</summary>
        public static List<string> GetValues(string parameters, string key, string pairSeparator, string valueSeparator, string keyValueSeparator)
        {
            return GetPairs(parameters, pairSeparator, keyValueSeparator)
                .Where(pair => string.Equals(pair.Key, key, StringComparison.OrdinalIgnoreCase))
                .SelectMany(pair => pair.Value.Split(new[] { valueSeparator }, StringSplitOptions.RemoveEmptyEntries))
                .Select(value => value.Trim())
                .ToList();
        }

        private static IEnumerable<KeyValuePair<string, string>> GetPairs(string parameters, string pairSeparator, string keyValueSeparator)
        {
            foreach (var pair in (parameters ?? string.Empty).Split(new[] { pairSeparator }, StringSplitOptions.RemoveEmptyEntries))
            {
                var index = pair.IndexOf(keyValueSeparator, StringComparison.Ordinal);
                if (index > 0)
                    yield return new KeyValuePair<string, string>(pair.Substring(0, index).Trim(), pair.Substring(index + keyValueSeparator.Length));
            }
        }
    }
}
