/*
 * Extends ObservableCollection with bulk add, remove and replace operations. They write straight
 * to the inner Items list, which skips per-item notifications, and then raise a single Reset
 * change so bound views refresh once.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System;

namespace Melnotro.Designer.SystemDesign.UI.Extensions;

public class ObservableRangeCollection<T> : ObservableCollection<T>
{
    public ObservableRangeCollection()
    {
    }

    public ObservableRangeCollection(IEnumerable<T> collection) : base(collection)
    {
    }

    public void AddRange(IEnumerable<T> collection)
    {
        if (collection == null)
            throw new ArgumentNullException("collection");

        foreach (var i in collection)
            Items.Add(i);

        // Reset is raised even when the input was empty, so listeners refresh anyway.
        OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
    }

    public void RemoveRange(IEnumerable<T> collection)
    {
        if (collection == null)
            throw new ArgumentNullException("collection");

        // Items.Remove drops only the first equal element, and items that are not present are
        // ignored.
        foreach (var i in collection)
            Items.Remove(i);

        OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
    }

    public void Replace(T item)
    {
        ReplaceRange(new T[] { item });
    }

    public void ReplaceRange(IEnumerable<T> collection)
    {
        if (collection == null)
            throw new ArgumentNullException("collection");

        // Clearing first means the result holds exactly the given items, in their order.
        Items.Clear();
        foreach (var i in collection)
            Items.Add(i);

        OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
    }
}
