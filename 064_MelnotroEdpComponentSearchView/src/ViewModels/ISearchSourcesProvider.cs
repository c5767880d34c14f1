/*
 * Supplies the search sources and looks them up by id, where TryGetSource returns the source
 * through an out parameter that may be null. It also drives loading and updating of server
 * sources, resets client or all sources, adds and removes virtual sources, and reports whether
 * server data can be edited.
 */
using System.Collections.Generic;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    public interface ISearchSourcesProvider
    {
        ICollection<ISearchSource> GetSearchSources();

        bool TryGetSource(string sourceId, out ISearchSource? source);

        bool IsModelsSearchSourcesProvider { get; }

        void OnServerFoldersUpdated(List<string> guids);

        void StartPreloadServerSources();

        void UpdateServerSearchSource();

        void ResetClientSources();

        void ResetAllSources(bool refreshData);

        void AddOrReplaceVirtualSource(ISearchSource source);

        void RemoveVirtualSource(string sourceId);

        void RefreshGenericServiceInfo();

        void RetrieveLifeCycleStates();

        bool CanEditServerData();
    }
}
