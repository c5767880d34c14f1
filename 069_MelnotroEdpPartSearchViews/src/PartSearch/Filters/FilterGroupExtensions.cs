/*
 * Decides which filter groups count as top-most relevant, and their rank, by matching the group
 * name case-insensitively against an ordered list of name prefixes. Results are memoized per name
 * in thread-safe dictionaries, so each distinct name is matched against the list once per cache.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Search.Common.View.ViewModels;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Filters
{
    public static class FilterGroupExtensions
    {
        /// <summary>
        /// Order here is the rank used by GetTopMostRelevantOrder; a name matches when it starts
        /// with an entry, so "model type code" matches "Model Type" at index 1.
        /// </summary>
        private static readonly List<string> TopMostNames = new List<string>()
        {
            "Models",
            "Model Type"
        };

        /// <summary>
        /// Facets highlighted and placed on top always (if possible)
        /// </summary>
        public static bool IsTopMostRelevant(this ParameterFilterGroupViewModel group) => IsTopMostName(group.Name);

        /// <summary>
        /// Position in the top-most list; int.MaxValue if not found
        /// </summary>
        public static int GetTopMostRelevantOrder(this ParameterFilterGroupViewModel group) =>
            TopMostOrderCache.GetOrAdd(
                group.Name,
                n =>
                {
                    // FindIndex returns the first matching prefix, so a name that matches several
                    // entries gets the lowest index.
                    var index = TopMostNames.FindIndex(x => n.StartsWith(x, StringComparison.InvariantCultureIgnoreCase));
                    return index < 0 ? int.MaxValue : index;
                });

        private static bool IsTopMostName(string name) =>
            IsTopMostNameCache.GetOrAdd(
                name,
                n => TopMostNames.Any(x => n.StartsWith(x, StringComparison.InvariantCultureIgnoreCase)));

        private static readonly ConcurrentDictionary<string, bool> IsTopMostNameCache = new ConcurrentDictionary<string, bool>();

        private static readonly ConcurrentDictionary<string, int> TopMostOrderCache = new ConcurrentDictionary<string, int>();

        public const string RevisionStateParameterName = "Revision State";
    }
}
