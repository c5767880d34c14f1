using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ActiveBOM.Options;
using Melnotro.ActiveBOM.Server.ViewModels;

namespace Melnotro.ActiveBOM.Server.Columns.Core;

/// <summary>
/// The columns of each view mode by their parameter name, so that a name gives one column object
/// per mode.
/// </summary>
public class ModeDependedColumnsDictionary
{
    private readonly Dictionary<ActiveBomViewMode, Dictionary<string, BomColumn>> byMode = new();

    private Dictionary<string, BomColumn> Get(ActiveBomViewMode mode)
    {
        if (!byMode.TryGetValue(mode, out var columns))
            byMode[mode] = columns = new Dictionary<string, BomColumn>();
        return columns;
    }

    public IEnumerable<BomColumn> this[ActiveBomViewMode mode] => Get(mode).Values;

    public bool TryGet(ActiveBomViewMode mode, string name, out BomColumn column) =>
        Get(mode).TryGetValue(name, out column);

    public void Set(ActiveBomViewMode mode, string name, BomColumn column) => Get(mode)[name] = column;

    /// <summary>
    /// The mode's column of the name, made by create when it has none.
    /// </summary>
    public BomColumn EnsureContains(ActiveBomViewMode mode, string name, Func<BomColumn> create)
    {
        var columns = Get(mode);
        if (!columns.TryGetValue(name, out var column))
            columns[name] = column = create();
        return column;
    }

    /// <summary>
    /// Ensures every view mode has a column of the name.
    /// </summary>
    public void EnsureContains(string name, Func<BomColumn> create)
    {
        foreach (var mode in BomViewModes.All)
            EnsureContains(mode, name, create);
    }

    public void Remove(Func<BomColumn, bool> match)
    {
        foreach (var columns in byMode.Values)
        {
            foreach (var key in columns.Where(pair => match(pair.Value)).Select(pair => pair.Key).ToList())
                columns.Remove(key);
        }
    }
}
