/*
 * Adds a ToObservableCollection extension that copies any sequence into a new
 * ObservableCollection, which TreeBuilderService uses for each tree level.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Melnotro.VersionControl.DomainServices.Tree;

public static class TreeBuilderExtensions
{
    public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> items)
    {
        return new ObservableCollection<T>(items);
    }
}
