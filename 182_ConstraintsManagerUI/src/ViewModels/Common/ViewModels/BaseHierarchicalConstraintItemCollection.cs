/*
 * Keeps a dictionary from each item's scope to that item in step with every insert, remove,
 * replace and clear, so FindByScope is a single lookup rather than a scan of the list. Null items
 * stay in the list but are not indexed. If two items share a scope, the dictionary holds the one
 * added last, and removing either of them removes the entry.
 */
using Melnotro.Controls.Wpf;
using ConstraintsManager.Contracts.DataModels.Scopes;
using System.Collections.Generic;

namespace ConstraintsManager.UI.ViewModels.Common.ViewModels;

public class BaseHierarchicalConstraintItemCollection<TEntity> : ObservableCollectionEx<TEntity> where TEntity : BaseHierarchicalConstraintItemViewModel
{
    private readonly Dictionary<IScopeData, TEntity> indexByScope = [];

    /// <summary>
    /// Returns null both for a null scope and for a scope that no item in the collection holds.
    /// </summary>
    public TEntity FindByScope(IScopeData scope)
    {
        if (scope is null)
        {
            return default;
        }
        indexByScope.TryGetValue(scope, out var entity);
        return entity;
    }

    public override void SetCapacity(int capacity)
    {
        base.SetCapacity(capacity);
        // net48's Dictionary cannot be given more room once made; it grows as scopes are added.
    }

    protected override void ClearItems()
    {
        base.ClearItems();
        indexByScope.Clear();
    }

    protected override void InsertItem(int index, TEntity item)
    {
        base.InsertItem(index, item);
        if (item is not null)
        {
            indexByScope[item.Scope] = item;
        }
    }

    protected override void RemoveItem(int index)
    {
        // The scope has to be read before the base removal, because afterwards this index refers
        // to a different item.
        var scope = this[index].Scope;
        indexByScope.Remove(scope);
        base.RemoveItem(index);
    }

    protected override void SetItem(int index, TEntity item)
    {
        // The old item's entry is removed before the replacement is indexed, so a replacement with
        // the same scope still ends up indexed.
        var scope = this[index].Scope;
        indexByScope.Remove(scope);
        base.SetItem(index, item);
        if (item is not null)
        {
            indexByScope[item.Scope] = item;
        }
    }
}
