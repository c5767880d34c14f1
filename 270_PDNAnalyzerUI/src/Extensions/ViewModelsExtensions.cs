/*
 * Flattens a tree of network view models depth-first and lazily, yielding each parent before all
 * of its descendants.
 */
using PDNAnalyzer.UI.ViewModels;
using System.Collections.Generic;

namespace PDNAnalyzer.UI.Extensions;

public static class ViewModelsExtensions
{
    public static IEnumerable<NetworkViewModel> GetItemsRecursively(this IEnumerable<NetworkViewModel> items)
    {
        foreach (NetworkViewModel item in items)
        {
            yield return item;

            foreach (NetworkViewModel childItem in item.Items.GetItemsRecursively())
            {
                yield return childItem;
            }
        }
    }
}
