/*
 * Keeps one ordered list of active part choices and exposes it both as a collection of active
 * choices and, through explicit interface members, as a collection of base catalog part choices.
 * Calls on the base-typed view cast each item to the active type and act on the same list. Add,
 * Remove and Update raise CollectionChanged so listeners can drop cached lookups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM.Catalog;
using MelnotroBomPartChoice = Melnotro.BOM.Catalog.IBomPartChoice;

namespace Melnotro.ActiveBOM.Catalog;

internal sealed class ActiveBomPartChoiceCollection : IActiveBomPartChoiceCollection, IBomPartChoiceCollection
{
    private readonly List<IActiveBomPartChoice> items = new List<IActiveBomPartChoice>();

    public event EventHandler CollectionChanged;

    public int Count => items.Count;

    public bool IsReadOnly => false;

    public void Clear()
    {
        items.Clear();
    }

    void ICollection<IActiveBomPartChoice>.Add(IActiveBomPartChoice item)
    {
        items.Add(item);
        OnCollectionChanged();
    }

    bool ICollection<IActiveBomPartChoice>.Contains(IActiveBomPartChoice item)
    {
        return items.Contains(item);
    }

    void ICollection<IActiveBomPartChoice>.CopyTo(IActiveBomPartChoice[] array, int arrayIndex)
    {
        items.CopyTo(array, arrayIndex);
    }

    bool ICollection<IActiveBomPartChoice>.Remove(IActiveBomPartChoice item)
    {
        // CollectionChanged fires only when an element was actually removed, so removing an absent
        // item notifies nobody.
        var result = items.Remove(item);
        if (result)
        {
            OnCollectionChanged();
        }
        return result;
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return items.GetEnumerator();
    }

    IEnumerator<IActiveBomPartChoice> IEnumerable<IActiveBomPartChoice>.GetEnumerator()
    {
        return items.GetEnumerator();
    }

    void ICollection<MelnotroBomPartChoice>.Add(MelnotroBomPartChoice item)
    {
        // A plain cast: an item that does not implement IActiveBomPartChoice throws
        // InvalidCastException and the list is left unchanged.
        items.Add((IActiveBomPartChoice)item);
        OnCollectionChanged();
    }

    bool ICollection<MelnotroBomPartChoice>.Contains(MelnotroBomPartChoice item)
    {
        return items.Contains((IActiveBomPartChoice)item);
    }

    void ICollection<MelnotroBomPartChoice>.CopyTo(MelnotroBomPartChoice[] array, int arrayIndex)
    {
        // Copies through a temporary list of base-typed references; List.CopyTo throws if the
        // array has fewer than Count slots from arrayIndex.
        items.Select(s => (MelnotroBomPartChoice)s).ToList().CopyTo(array, arrayIndex);
    }

    bool ICollection<MelnotroBomPartChoice>.Remove(MelnotroBomPartChoice item)
    {
        var result = items.Remove((IActiveBomPartChoice)item);
        if (result)
        {
            OnCollectionChanged();
        }
        return result;
    }

    IEnumerator<MelnotroBomPartChoice> IEnumerable<MelnotroBomPartChoice>.GetEnumerator()
    {
        // The list enumerator serves the base-typed view directly because IEnumerator<T> is
        // covariant and every active choice is a base part choice.
        return items.GetEnumerator();
    }

    public void Sort()
    {
        Sort(BomPartChoiceComparer.Default);
    }

    public void Sort(IComparer<IActiveBomPartChoice> comparer)
    {
        items.Sort(comparer);
    }

    public void Sort(IComparer<MelnotroBomPartChoice> comparer)
    {
        // List.Sort accepts this comparer through IComparer contravariance, so a comparer of base
        // part choices orders active choices without wrapping.
        items.Sort(comparer);
    }

    /// <summary>
    /// Public so that callers changing a choice in place can make listeners rebuild their cached
    /// view.
    /// </summary>
    /// <summary>
    /// Replaces the choices with the updated ones, in their order.
    /// </summary>
    public bool Update(IEnumerable<IActiveBomPartChoice> updateItems)
    {
        // Clearing and refilling before the single notification means listeners see one change and
        // never the intermediate empty list; the method reports true in every case.
        items.Clear();
        items.AddRange(updateItems);
        OnCollectionChanged();
        return true;
    }

    /// <summary>
    /// Cast is deferred, so each element is converted while AddRange enumerates it.
    /// </summary>
    bool IBomPartChoiceCollection.Update(IEnumerable<MelnotroBomPartChoice> updateItems) => Update(updateItems.Cast<IActiveBomPartChoice>());

    public void OnCollectionChanged()
    {
        CollectionChanged?.Invoke(this, EventArgs.Empty);
    }
}
