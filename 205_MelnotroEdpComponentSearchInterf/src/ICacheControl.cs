namespace Melnotro.Edp.ComponentSearch.Interfaces;

/// <summary>
/// A source that keeps server data in memory: drops it, or drops what it keeps of the given
/// server folders after they changed.
/// </summary>
public interface ICacheControl
{
    void ClearMemoryCache();

    void OnServerFoldersUpdated(List<string> guids);
}
