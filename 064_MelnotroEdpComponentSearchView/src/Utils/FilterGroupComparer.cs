/*
 * Orders parameter filter groups by running a fixed chain of tie-breaking rules. Each rule returns
 * null when it cannot decide, or a signed result. Compare takes the first result that is neither
 * null nor zero. The resulting order puts favorites first, with favorites ordered by timestamp
 * when favorite filters are enabled. Next come groups with selected values, then the component
 * type group for web search, then top-relevant names in prefix order, and finally groups by
 * descending total result count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.ServerWrapper.Utils;
using Melnotro.Edp.Search.Common.View.ViewModels;

namespace Melnotro.Edp.ComponentSearch.View.Utils;

public class FilterGroupComparer : IComparer<ParameterFilterGroupViewModel>, IComparer
{
    private readonly SearchSourceType currentSearchSourceType;
    private readonly Func<ParameterFilterGroupViewModel, ParameterFilterGroupViewModel, int?>[] compareFuncs;

    public FilterGroupComparer(SearchSourceType searchSourceType)
    {
        currentSearchSourceType = searchSourceType;
        // The array order is the priority order. A 0 from an earlier rule does not stop the chain,
        // so two favorites fall through to the timestamp comparison.
        compareFuncs = new[]
        {
            CompareIsFavorite,
            CompareIsFavoriteTimeStamp,
            CompareIsSelected,
            CompareIsComponentTypeGroup,
            CompareIsTopRelevant,
            CompareFacetCount
        };
    }

    private int? CompareIsSelected(ParameterFilterGroupViewModel x, ParameterFilterGroupViewModel y)
    {
        if (x.HasSelected && y.HasSelected)
        {
            return 0;
        }

        if (x.HasSelected)
        {
            return -1;
        }

        // Here null means neither group has a selection, so this rule cannot decide.
        return y.HasSelected ? 1 : null;
    }

    private int? CompareIsFavorite(ParameterFilterGroupViewModel x, ParameterFilterGroupViewModel y)
    {
        if (x.IsFavorite && y.IsFavorite)
        {
            return 0;
        }

        if (x.IsFavorite)
        {
            return -1;
        }

        return y.IsFavorite ? 1 : null;
    }

    private int? CompareIsFavoriteTimeStamp(ParameterFilterGroupViewModel x, ParameterFilterGroupViewModel y)
    {
        // Applies only when both groups are favorites and both have favorite filters enabled, and
        // then compares timestamps in ascending order.
        return x.IsFavoriteFiltersEnabled && y.IsFavoriteFiltersEnabled && x.IsFavorite && y.IsFavorite
            ? x.IsFavoriteTimeStamp.CompareTo(y.IsFavoriteTimeStamp)
            : null;
    }

    private int? CompareIsTopRelevant(ParameterFilterGroupViewModel x, ParameterFilterGroupViewModel y)
    {
        var xIsTop = x.IsTopRelevant();
        var yIsTop = y.IsTopRelevant();
        if (xIsTop && yIsTop)
        {
            var xOrder = x.GetTopRelevantOrder();
            var yOrder = y.GetTopRelevantOrder();
            // Both groups are top relevant, so the earlier prefix index wins. For example,
            // "Capacitance" (index 1) sorts before "Voltage" (index 4).
            return xOrder.CompareTo(yOrder);
        }

        if (x.IsTopRelevant())
        {
            return -1;
        }

        return y.IsTopRelevant() ? 1 : null;
    }

    private int? CompareFacetCount(ParameterFilterGroupViewModel x, ParameterFilterGroupViewModel y)
    {
        var xValuesCount = x.Values.Sum(v => v.ResultsCount ?? 0);
        var yValuesCount = y.Values.Sum(v => v.ResultsCount ?? 0);
        // This rule always returns a value, so it ends the chain. A larger total sorts first:
        // totals 10 and 4 give 1 * -1 = -1, putting x first. Equal totals fall back to comparing
        // names. A null ResultsCount counts as 0.
        return xValuesCount == yValuesCount ? x.Name.CompareTo(y.Name) : (xValuesCount.CompareTo(yValuesCount) * -1);
    }

    private int? CompareIsComponentTypeGroup(ParameterFilterGroupViewModel x, ParameterFilterGroupViewModel y)
    {
        // The component type group is promoted only for web search sources. Other sources skip
        // this rule.
        if (currentSearchSourceType != SearchSourceType.WebSearch)
            return null;

        var xIsComponentTypeGroup = x.Name == ParameterUtils.GetDisplayName("ComponentType");
        var yIsComponentTypeGroup = y.Name == ParameterUtils.GetDisplayName("ComponentType");

        if (xIsComponentTypeGroup)
        {
            return yIsComponentTypeGroup ? 0 : -1;
        }

        return yIsComponentTypeGroup ? 1 : null;
    }

    public int Compare(ParameterFilterGroupViewModel x, ParameterFilterGroupViewModel y)
    {
        return compareFuncs
            .Select(f => f(x, y))
            .FirstOrDefault(c => c is { } and not 0) ?? 0;
    }

    public int Compare(object x, object y)
    {
        if (x is ParameterFilterGroupViewModel group1 && y is ParameterFilterGroupViewModel group2)
        {
            return Compare(group1, group2);
        }

        // Objects that are not filter groups fall back to IComparable. The result is 0 when x is
        // null or not comparable.
        return (x as IComparable)?.CompareTo(y) ?? 0;
    }
}
