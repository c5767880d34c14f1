using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;

namespace Melnotro.Edp.ComponentSearch.Interfaces.SearchSourceProviders;

/// <summary>
/// Gives a source for each global library the connected server offers and the settings enable.
/// </summary>
public interface IGlobalLibrariesSearchSourceProvider
{
    IEnumerable<IServerSearchSource> GetSearchSources();

    void UpdateSearchSource();

    void ClearMemoryCache();

    void OnServerFoldersUpdated(List<string> guids);

    void RefreshGenericServiceInfo();

    void RetrieveLifeCycleStates();
}
