/*
 * Declares the contract for loading paged vault search results and reading them back. Callers
 * start a load with LoadDataAsync and follow it through the four events. Items, totals, loaded
 * count, page number and state are then queried using the same VaultSearchRequest. SearchAction is
 * a flag set whose values combine bitwise.
 */
using VaultExplorer.Datalayer.Entities;

namespace VaultExplorer.Datalayer.Services.ItemsSearch;

/// <summary>
/// Each member is a separate bit, so values can be combined: CancelOldRequest | StartNewRequest is
/// 0x06. Unknown is zero, which means HasFlag(Unknown) is true for every value.
/// </summary>
[Flags]
public enum SearchAction
{
    Unknown = 0x00,
    DoNothing = 0x01,
    CancelOldRequest = 0x02,
    StartNewRequest = 0x04,
    LetFinishOneRequest = 0x08,
    DropCache = 0x10,
    FixPageNumberAndOffset = 0x20,
    ContinueFixedOrStart = 0x40,
    FixPageSizeToUnlimited = 0x80,
}

enum ParameterKind
{
    Text,
    Typed,
    Dynamic
}

public interface ISearchService
{
    event Action<SearchActionInfo> StartLoading;
    event Action<SearchActionInfo> FinishLoading;
    event Action<SearchActionInfo> LoadingError;
    event Action<SearchActionInfo> PageLoaded;

    string Token { get; }

    void ClearCache(VaultSearchRequest searchRequest);
    void ClearAllCache();
    Task LoadDataAsync(VaultSearchRequest searchRequest);

    IEnumerable<ItemBase> GetItems(VaultSearchRequest request);
    IDictionary<string, string> GetCachedParameterTypes(VaultSearchRequest request);
    int GetTotalAmount(VaultSearchRequest request);

    void Cancel(VaultSearchRequest request);

    int GetLoadedCount(VaultSearchRequest request);
    int GetPageNumber(VaultSearchRequest request);
    SearchServiceSearchState GetState(VaultSearchRequest request);

    Task<List<ItemBase>> GetRevisions(IEnumerable<string> itemsGuids, VaultSearchRequest lastSearchRequest);
}
