/*
 * Classifies filter groups by name and value count. It decides which groups may be favorited, and
 * which are "top relevant" along with their rank. The top-name checks match names
 * case-insensitively against the TopNames prefixes and cache results per group name in concurrent
 * dictionaries. FilterGroupComparer uses those results for ordering.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Search.Common.View.ViewModels;

namespace Melnotro.Edp.ComponentSearch.View.Utils;

public static class FilterGroupExtensions
{
    public const string RevisionStateParameterName = "Revision State";

    /// <summary>
    /// Entries are matched as name prefixes. For example, "Revision" also excludes any group named
    /// "Revision Notes".
    /// </summary>
    private static readonly HashSet<string> excludedFromFavoritesFilterGroups = new HashSet<string>
    {
        "Comment",
        "Name",
        "Description",
        "Revision ID",
        "Revision",
        RevisionStateParameterName,
        "Notes",
        "Item ID",
        "ComponentLink1Description",
        "ItemHRID",
        "LatestRevisionDate",
        "AccesRights",
        "ItemDescription",
        "FootprintDescription",
        "FootprintRevisionID"
    };

    private static readonly List<string> TopNames = new List<string>
        {"Val", "Cap", "Res", "Freq", "Volt", "Power", "Packag", "Case", "Tol"};

    private static readonly ConcurrentDictionary<string, bool> IsTopNameCache = new ConcurrentDictionary<string, bool>();
    private static readonly ConcurrentDictionary<string, int> TopOrderCache = new ConcurrentDictionary<string, int>();

    public static bool IsNotPermanentExcluded(this ParameterFilterGroupViewModel group)
    {
        // Groups with zero or one value are never eligible, whatever their name.
        return group.Values.Count > 1
               && !excludedFromFavoritesFilterGroups.Any(ex => group.Name.StartsWith(ex));
    }

    public static bool IsTopRelevant(this ParameterFilterGroupViewModel group)
    {
        var hasResultsFacets = group.Values.Any(v => v.ResultsCount.HasValue);

        // A top-named group stays relevant unless some values carry result counts and it has a
        // single value with a count of at most 1. For example, "Capacitance" with one value
        // counted 1 is not relevant.
        return IsTopName(group.Name) && (!hasResultsFacets || group.Values.Count >= 2 || group.Values.Any(v => v.ResultsCount > 1));
    }

    public static int GetTopRelevantOrder(this ParameterFilterGroupViewModel group)
    {
        return TopOrderCache.GetOrAdd(group.Name, n =>
        {
            var order = TopNames.FindIndex(x => n.StartsWith(x, StringComparison.InvariantCultureIgnoreCase));
            // The order is the index of the first matching prefix: "Voltage" gives 4, and a name
            // with no match gives int.MaxValue. Cached entries are never removed.
            return order < 0 ? int.MaxValue : order;
        });
    }

    private static bool IsTopName(string name)
    {
        return IsTopNameCache.GetOrAdd(name, n => TopNames.Any(x => n.StartsWith(x, StringComparison.InvariantCultureIgnoreCase)));
    }
}
