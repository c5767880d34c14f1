using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Edp.Search.Common.View.ViewModels.Parameters
{
    /// <summary>
    /// Preferred parameter names in ranking order; a name ending in "*" stands for every name that
    /// starts with what precedes it.
    /// </summary>
    public class ListOfPreferences
    {
        private readonly IReadOnlyList<string> patterns;

        public ListOfPreferences(IEnumerable<string> patterns)
        {
            this.patterns = patterns.ToList();
        }

        /// <summary>
        /// Up to <paramref name="count"/> items whose names match a preference, by the rank of the
        /// first pattern each matches (items of one rank in their given order).
        /// </summary>
        public IEnumerable<T> GetFirst<T>(int count, IEnumerable<T> items, Func<T, string> nameOf, bool ignoreCase)
        {
            var comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            return items
                .Select(item => (Item: item, Rank: Rank(nameOf(item) ?? string.Empty, comparison)))
                .Where(entry => entry.Rank >= 0)
                .OrderBy(entry => entry.Rank)
                .Take(count)
                .Select(entry => entry.Item);
        }

        private int Rank(string name, StringComparison comparison)
        {
            for (var i = 0; i < patterns.Count; i++)
            {
                var pattern = patterns[i];
                if (pattern.EndsWith("*")
                    ? name.StartsWith(pattern.Substring(0, pattern.Length - 1), comparison)
                    : string.Equals(name, pattern, comparison))
                {
                    return i;
                }
            }

            return -1;
        }
    }
}
