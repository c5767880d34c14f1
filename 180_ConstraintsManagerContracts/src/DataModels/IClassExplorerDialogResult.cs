using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.Contracts.DataModels;

/// <summary>
/// The classes the class explorer added, modified, renamed and removed.
/// </summary>
public interface IClassExplorerDialogResult
{
    IReadOnlyDictionary<IScopeData, string[]> AddedItems { get; }
    IReadOnlyDictionary<IScopeData, string[]> ModifiedItems { get; }
    IReadOnlyDictionary<IScopeData, string> RenamedItems { get; }
    IReadOnlyList<IScopeData> RemovedItems { get; }
}
