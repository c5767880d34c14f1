/*
 * A list view that lists fixed custom groups ahead of its ordinary groups. Each read of Groups
 * re-applies the view's current Filter to every custom group, then builds a new read-only
 * collection with the custom groups first.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Data;

namespace Melnotro.OptionsPages.Service.Extensions;

public class CustomGroupsListCollectionView : ListCollectionView
{
    public CustomGroupsListCollectionView(IList list) : this(list, [])
    { }

    public CustomGroupsListCollectionView(IList list, CustomCollectionViewGroup[] customGroup) 
     : base(list)
    {
        // Copied into a new collection, so later changes to the array passed in are not seen.
        customGroups = new ObservableCollection<CustomCollectionViewGroup>(customGroup);
    }

    private IEnumerable<CustomCollectionViewGroup> customGroups;

    private IEnumerable<CollectionViewGroup> GetCustomGroups()
    {
        foreach (var group in customGroups)
        {
            group.ApplyFilter(Filter);
        }

        return customGroups;
    }

    /// <summary>
    /// base.Groups is null when no grouping is set, hence the empty fallback. Union also drops any
    /// group equal to one already listed.
    /// </summary>
    public override ReadOnlyObservableCollection<object> Groups => 
        new ReadOnlyObservableCollection<object>(
            new ObservableCollection<object>(GetCustomGroups().Union(base.Groups ?? Enumerable.Empty<object>())));
}
