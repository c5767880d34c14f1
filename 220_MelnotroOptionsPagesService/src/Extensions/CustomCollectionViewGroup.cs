/*
 * A collection view group that holds a fixed snapshot of items, copied into an array when it is
 * built. ApplyFilter rebuilds the visible members (ProtectedItems) from that snapshot. A null
 * predicate shows every item.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace Melnotro.OptionsPages.Service.Extensions;

public class CustomCollectionViewGroup : CollectionViewGroup
{
    public CustomCollectionViewGroup(object name) : base(name)
    { }

    public CustomCollectionViewGroup(object name, IEnumerable<object> items) : base(name)
    {
        this.items = items.ToArray();
    }

    private object[] items = [];

    /// <summary>
    /// Never assigned, so it always reads false.
    /// </summary>
    public override bool IsBottomLevel { get; }

    public void ApplyFilter(System.Predicate<object> predicate)
    {
        // Cleared first so that repeated filtering does not add duplicates.
        ProtectedItems.Clear();
        
        foreach (var item in items) 
        {
            if (predicate == null || predicate.Invoke(item))
                ProtectedItems.Add(item);
        }
    }
}
