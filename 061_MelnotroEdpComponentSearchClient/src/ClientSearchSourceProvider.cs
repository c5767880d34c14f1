/*
 * Builds, caches and discards the list of local-library search sources. GetSearchSources fills the
 * list on its first call, or its first after a cache clear, by expanding each library from
 * ComponentService through LocalLibraryManager; when the options rule out local libraries it
 * caches an empty list. ClearMemoryCache sets the list back to null so the next GetSearchSources
 * rebuilds it, and can ask the host to reload its library data first.
 */
using System.Collections.Generic;
using System.Linq;
using RT_IntegratedLibrary;
using Melnotro.WhereUsed.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSourceProviders;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.Classes.ComponentService;

namespace Melnotro.Edp.ComponentSearch.ClientWrapper
{
    internal sealed class ClientSearchSourceProvider : IClientSearchSourceProvider
    {
        private readonly LocalLibraryManager localLibraryManager;
        private readonly IInternalOptions internalOptions;

        /// <summary>
        /// Null means the list is not built yet; each call returns the same list until
        /// ClearMemoryCache resets it.
        /// </summary>
        private List<ISearchSource> searchSources;

        public ClientSearchSourceProvider(LocalLibraryManager localLibraryManager, IInternalOptions internalOptions)
        {
            this.localLibraryManager = localLibraryManager;
            this.internalOptions = internalOptions;
        }

        public IEnumerable<ISearchSource> GetSearchSources()
        {
            if (searchSources == null)
            {
                // One library can yield any number of sources, so SelectMany flattens them into
                // one list.
                searchSources = new List<ISearchSource>(IsLocalLibrariesAllowed
                    ? ComponentService.GetLocalLibraries().SelectMany((l) => localLibraryManager.CreateLocalLibrary(l.LibraryData))
                    : Enumerable.Empty<ISearchSource>());
            }

            return searchSources;
        }

        public void ClearMemoryCache(bool refreshData)
        {
            // When local libraries are not allowed the libraries are not refreshed, but the cache
            // is still dropped: it may hold sources built while they were allowed.
            if (IsLocalLibrariesAllowed)
            {
                if (refreshData)
                {
                    // Both refresh steps run before the cache is dropped below; the reader refresh
                    // is skipped when no reader is set.
                    DXP.Utils.MessageRouterSendCommandToModule("IntegratedLibrary:RefreshSVNDBLibraries", string.Empty, DXP.GlobalVars.Client.GetCurrentView());
                    IntegratedLibrary.GlobalVars.LibraryDataReader?.Refresh();
                }
            }

            searchSources = null;
        }

        /// <summary>
        /// Local libraries count only when legacy libraries are supported and search is not limited
        /// to managed sources.
        /// </summary>
        private bool IsLocalLibrariesAllowed => internalOptions.IsLegacyLibrarySupported && !internalOptions.IsOnlyManagedSources;
    }
}
