using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;

namespace Melnotro.Edp.ComponentSearch.Interfaces.SearchSourceProviders;

/// <summary>
/// Gives the source of the server connected to (or of the last one, offline) and its model
/// sources, made again when the connection changes.
/// </summary>
public interface IServerSearchSourceProvider : IDisposable
{
    IServerSearchSource GetSearchSource();

    IReadOnlyCollection<IServerModelsSearchSource> GetModelsSearchSources();

    void UpdateSearchSource();

    void ClearMemoryCache();

    void OnServerFoldersUpdated(List<string> guids);

    void RefreshGenericServiceInfo();

    void RetrieveLifeCycleStates();

    bool IsDataEditingAllowed();
}
