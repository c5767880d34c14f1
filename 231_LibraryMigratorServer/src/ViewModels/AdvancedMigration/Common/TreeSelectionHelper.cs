using System.Collections.Generic;
using System.Linq;
using LibraryMigrator.Server.ViewModels.Interfaces;

namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Common;

/// <summary>
/// The selection of a tree rebuilt from its data: the items marked selected (at any depth) are the
/// selection again; when none is, the first item is selected.
/// </summary>
public static class TreeSelectionHelper
{
    public static void RestoreOrSelectFirst<T>(IList<T> selectedItems, IEnumerable<T> items) where T : ITreeItemViewModel<T>
    {
        var selected = Flatten(items).Where(i => i.IsSelected).ToList();
        if (!selected.Any() && items.Any())
        {
            var first = items.First();
            first.IsSelected = true;
            selected.Add(first);
        }

        selectedItems.Clear();
        selected.ForEach(selectedItems.Add);
    }

    private static IEnumerable<T> Flatten<T>(IEnumerable<T> items) where T : ITreeItemViewModel<T>
    {
        foreach (var item in items)
        {
            yield return item;
            foreach (var child in Flatten(item.Children ?? new List<T>()))
            {
                yield return child;
            }
        }
    }
}
