/*
 * Immutable result holding four change sets keyed by scope: added and modified scopes map to
 * string arrays, renamed scopes map to one string, and removed scopes form a list.
 */
using System.Collections.Generic;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.UI.Models;

public class ClassExplorerDialogResult : IClassExplorerDialogResult
{
    public ClassExplorerDialogResult(Dictionary<IScopeData, string[]> addedItems,
                                     Dictionary<IScopeData, string[]> modifiedItems,
                                     Dictionary<IScopeData, string> renamedItems,
                                     List<IScopeData> removedItems)
    {
        AddedItems = addedItems;
        ModifiedItems = modifiedItems;
        RenamedItems = renamedItems;
        RemovedItems = removedItems;
    }

    /// <summary>
    /// The caller's dictionaries and list are stored by reference, not copied, so later changes to
    /// them show here.
    /// </summary>
    public IReadOnlyDictionary<IScopeData, string[]> AddedItems { get; }

    public IReadOnlyDictionary<IScopeData, string[]> ModifiedItems { get; }

    public IReadOnlyDictionary<IScopeData, string> RenamedItems { get; }

    public IReadOnlyList<IScopeData> RemovedItems { get; }
}
