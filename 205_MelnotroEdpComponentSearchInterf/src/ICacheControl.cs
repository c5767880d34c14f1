namespace Melnotro.Edp.ComponentSearch.Interfaces;

/// <summary>
/// A source that keeps server data in memory: drops it, or drops what it keeps of the given
/// server folders after they changed; or resets the cache it keeps on disk.
/// </summary>
public interface ICacheControl
{
    void Reset();

    void ClearMemoryCache();

    void OnServerFoldersUpdated(List<string> guids);
}
