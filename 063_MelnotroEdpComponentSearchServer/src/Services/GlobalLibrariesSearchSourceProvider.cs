/*
 * Supplies search sources for the global libraries of the current server, creating each source
 * once per connection id and caching it in a plain dictionary. `GetSearchSources` returns nothing
 * unless a server is connected and the global-libraries option and feature are both on. It also
 * drops offline connections and any library whose saved settings mark it disabled. Lifecycle,
 * folder and cache notifications are forwarded only to sources already cached. A REST-based or
 * SOAP-based source is chosen per connection from its feature support.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Generics;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSourceProviders;
using Melnotro.Edp.ComponentSearch.ServerWrapper.Utils;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Gui;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Services {
  internal class GlobalLibrariesSearchSourceProvider : ServerSearchSourceProviderBase, IGlobalLibrariesSearchSourceProvider {
    private readonly Dictionary<string, IServerSearchSource> searchSources = new Dictionary<string, IServerSearchSource>();

    public GlobalLibrariesSearchSourceProvider(
        ServerRelatedDetails serverRelatedDetails,
        IUiDispatcher dispatcher,
        IAfsConnectionsProvider afsConnectionsProvider,
        IComponentSearchOptionsManager componentSearchOptionsManager,
        IGenericComponentsInternalService genericComponentsInternalService,
        IInternalOptions internalOptions)
        : base(afsConnectionsProvider, internalOptions, dispatcher, serverRelatedDetails, genericComponentsInternalService,
            componentSearchOptionsManager) {
    }

    public void ClearMemoryCache() {
      foreach (var source in searchSources.Values) {
        // Sessions are invalidated before the cache is cleared, so instances still held by callers
        // fetch a new session next time.
        source.InvalidateSession();
      }
      searchSources.Clear();
    }

    public IEnumerable<IServerSearchSource> GetSearchSources() {
      if (!GlobalLibrariesEnabledGuard()) {
        return Enumerable.Empty<IServerSearchSource>();
      }

      // `Select` is lazy: sources are looked up or created and cached only as the result is
      // enumerated, and again on each enumeration, hitting the cache after the first.
      var result = ConnectionsProvider.GetGlobalLibraries().Select(GetSearchSource);
      var settings = ComponentSearchOptionsManager.LoadGlobalLibrariesSettings();
      // A library with no settings entry is treated as enabled; only an entry with `Enabled` false
      // hides it. Null entries come from offline or null connections.
      return result.Where(source => source != null && (settings[source.Guid] == null || settings[source.Guid].Enabled)) ?? Enumerable.Empty<IServerSearchSource>();
    }

    public void OnServerFoldersUpdated(List<string> guids) {
      // Only cached sources that implement `ICacheControl` receive the folder update; uncreated
      // sources are skipped.
      foreach (var values in searchSources.Values.OfType<ICacheControl>()) {
        values.OnServerFoldersUpdated(guids);
      }
    }

    public void RefreshGenericServiceInfo() {
    }

    public void RetrieveLifeCycleStates() {
      foreach (var values in searchSources.Values) {
        values.RetrieveLifeCycleStates();
      }
    }

    public void UpdateSearchSource() {
      ClearMemoryCache();
      ConnectionsProvider.GetGlobalLibraries().Select(GetSearchSource);
    }

    private bool GlobalLibrariesEnabledGuard() {
      return ConnectionsProvider.GetCurrentServer() != null && InternalOptions.IsGlobalLibrariesLogicEnabled &&
             Utils.Utils.GetIsGlobalLibrariesFeatureAvailable();
    }

    private IServerSearchSource GetSearchSource(IAfsConnectionInfo connectionInfo) {
      // Offline connections never get a global-library source, so callers receive null and
      // `GetSearchSources` filters it out.
      if (connectionInfo == null || connectionInfo.IsOffline) {
        return null;
      }

      if (searchSources.TryGetValue(connectionInfo.Id, out var source)) {
        return source;
      }

      source = CreateSearchSource(connectionInfo);
      searchSources.Add(connectionInfo.Id, source);
      return source;
    }

    private IServerSearchSource CreateSearchSource(IAfsConnectionInfo connectionInfo) {
      // Content vaults use SOAP even when they advertise REST search support.
      if (connectionInfo.IsFeatureSupported(RestSearchSupportFeature) && !connectionInfo.IsContentVault) {
        return CreateRestSearchSource(connectionInfo);
      }
      return CreateSoapSearchSource(connectionInfo);
    }
  }
}
