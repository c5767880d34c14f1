namespace VaultExplorer.Datalayer.Services.ItemsSearch;

/// <summary>
/// Values are powers of two so several changes can be reported together; Unknown is zero.
/// </summary>
[Flags]
public enum SearchState
{
    Unknown = 0,
    NewRequest = 1,
    NextPageRequested = 2,
    AllPagesChanged = 4,
    CriticalFieldsChanged = 8,
    SortOptionsChanged = 16,
    // The search managers' names of the state where nothing relevant changed.
    None = Unknown,
    UserAction = Unknown
}
