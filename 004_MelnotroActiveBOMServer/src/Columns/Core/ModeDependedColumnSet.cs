using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ActiveBOM.Options;

namespace Melnotro.ActiveBOM.Server.Columns.Core;

/// <summary>
/// The visible columns of each view mode, in order; each change is announced once.
/// </summary>
public class ModeDependedColumnSet
{
    private readonly Dictionary<ActiveBomViewMode, List<BomColumn>> columns = new();

    public event EventHandler Changed;

    public IReadOnlyList<BomColumn> this[ActiveBomViewMode mode] => Get(mode);

    private List<BomColumn> Get(ActiveBomViewMode mode)
    {
        if (!columns.TryGetValue(mode, out var list))
            columns[mode] = list = new List<BomColumn>();
        return list;
    }

    public void Set(ActiveBomViewMode mode, List<BomColumn> newColumns)
    {
        var list = Get(mode);
        if (list.SequenceEqual(newColumns))
            return;
        list.Clear();
        list.AddRange(newColumns.Distinct());
        OnChanged();
    }

    /// <summary>
    /// False when the column is visible in the mode already.
    /// </summary>
    public bool Insert(ActiveBomViewMode mode, ColumnPosition position, BomColumn column)
    {
        var list = Get(mode);
        if (list.Contains(column))
            return false;
        list.Insert(position.IndexIn(list), column);
        OnChanged();
        return true;
    }

    public bool Remove(ActiveBomViewMode mode, BomColumn column)
    {
        if (!Get(mode).Remove(column))
            return false;
        OnChanged();
        return true;
    }

    /// <summary>
    /// Removes the matching columns from every mode.
    /// </summary>
    public void Remove(Func<BomColumn, bool> match)
    {
        var removed = columns.Values.Sum(list => list.RemoveAll(c => match(c)));
        if (removed > 0)
            OnChanged();
    }

    private void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
}
