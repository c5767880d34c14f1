/*
 * Keeps one search source that matches the current server connection, and falls back to a
 * connection read from a cached XML file when no server is current. GetSearchSource and
 * GetModelsSearchSources first run UpdateSearchSource, which picks the current server or the
 * offline info and passes it to RecreateSearchSource. That method disposes and rebuilds the source
 * only when the connection, its offline state, its id or its known-server status has changed.
 * DoCreateSearchSource builds a REST source when the connection supports the REST feature and is
 * not a content vault, and a vault source otherwise. It then saves the connection for later
 * offline use and notifies the generic components service.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Generics;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSourceProviders;
using Melnotro.Edp.ComponentSearch.ServerWrapper.Services.SearchServiceRest;
using Melnotro.Edp.ComponentSearch.ServerWrapper.Utils;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.X2;
using Melnotro.Edp.Search.Common.Interfaces.Gui;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper.Services;

internal class ServerSearchSourceProvider : ServerSearchSourceProviderBase, IServerSearchSourceProvider
{
    /// <summary>
    /// Shared across instances. It is filled lazily by GetLastOfflineConnectionInfo and cleared
    /// after each save, so the next read reloads the file.
    /// </summary>
    private static IAfsConnectionInfo lastOfflineConnectionInfo;
    /// <summary>
    /// Offline connection loaded from the file while no server is current. It is cleared as soon as
    /// a server becomes current.
    /// </summary>
    private IAfsConnectionInfo offlineConnectionInfo;
    /// <summary>
    /// Set to false only after an offline REST source for the stored offline server found no cached
    /// components. DoCreateSearchSource then skips building a source for that same offline id.
    /// </summary>
    private bool hasOfflineCachedComponents = true;

    /// <summary>
    /// Null until the first search source is created.
    /// </summary>
    private bool? isDataEditingAllowed;
    private IServerSearchSource searchSource;

    public ServerSearchSourceProvider(
        IAfsConnectionsProvider connectionsProvider,
        ServerRelatedDetails serverRelatedDetails,
        IUiDispatcher dispatcher,
        IInternalOptions internalOptions,
        IGenericComponentsInternalService genericComponentsInternalService,
        IComponentSearchOptionsManager componentSearchOptionsManager)
        : base(
            connectionsProvider,
            internalOptions,
            dispatcher,
            serverRelatedDetails,
            genericComponentsInternalService,
            componentSearchOptionsManager)
    {
    }

    /// <summary>
    /// A null result is not cached, so each call reads the file again until one exists and is
    /// valid.
    /// </summary>
    public static IAfsConnectionInfo GetLastOfflineConnectionInfo()
    {
        if (lastOfflineConnectionInfo == null)
        {
            lastOfflineConnectionInfo = GetOfflineConnectionInfo();
        }

        return lastOfflineConnectionInfo;
    }

    public IServerSearchSource GetSearchSource()
    {
        UpdateSearchSource();
        return searchSource;
    }

    public IReadOnlyCollection<IServerModelsSearchSource> GetModelsSearchSources()
    {
        UpdateSearchSource();
        // Returns an empty list when there is no source or the source does not supply models
        // search sources.
        return (searchSource as IModelsSearchSourceProvider)?.ServerModelsSearchSources.AsReadOnly() ?? (new List<IServerModelsSearchSource>()).AsReadOnly();
    }

    public void UpdateSearchSource()
    {
        // When online, the offline info is dropped and the cached-components flag is reset. When
        // offline, the file is read once and reused until a server becomes current again.
        IAfsConnectionInfo currentServer = ConnectionsProvider.GetCurrentServer();
        if (currentServer != null)
        {
            offlineConnectionInfo = null;
            hasOfflineCachedComponents = true;
        }
        else if (offlineConnectionInfo == null)
        {
            offlineConnectionInfo = GetOfflineConnectionInfo();
        }

        // A null argument here means there is no server and no usable file. In that case
        // RecreateSearchSource disposes any existing source and leaves none.
        RecreateSearchSource(currentServer ?? offlineConnectionInfo);
    }

    /// <summary>
    /// Both steps are skipped when there is no current source. A source that does not implement
    /// ICacheControl still has its session invalidated.
    /// </summary>
    public void ClearMemoryCache()
    {
        (searchSource as ICacheControl)?.ClearMemoryCache();
        ForgetCachedSession();
    }

    public void OnServerFoldersUpdated(List<string> guids)
    {
        (searchSource as ICacheControl)?.OnServerFoldersUpdated(guids);
    }

    public void Dispose()
    {
        searchSource?.Dispose();
    }

    public void RefreshGenericServiceInfo()
    {
        if (searchSource != null)
        {
            // Notifies the service only when a source exists, and tolerates a null service.
            GenericComponentsInternalService?.OnSearchSourceUpdated(searchSource);
        }
    }

    public void RetrieveLifeCycleStates()
    {
        // Offline sources are skipped, so life-cycle states are fetched only over a live
        // connection.
        if ((searchSource != null) && (!searchSource.IsOffline))
        {
            searchSource.RetrieveLifeCycleStates();
        }
    }

    public bool IsDataEditingAllowed()
    {
        // Null, meaning no source has been created yet, reads as false.
        return isDataEditingAllowed.HasValue && isDataEditingAllowed.Value;
    }

    /// <summary>
    /// Returns null when the file is missing or either URL in it is empty. Otherwise the file is
    /// loaded as XML and its outer text is deserialized into LastConnectionInfo.
    /// </summary>
    private static IAfsConnectionInfo GetOfflineConnectionInfo()
    {
        string cacheFile = GetLastConnectionFilePath();
        if (!File.Exists(cacheFile))
        {
            return null;
        }

        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.Load(cacheFile);
        LastConnectionInfo info;
        using (StringReader reader = new StringReader(xmlDocument.OuterXml))
        {
            var serializer = new XmlSerializer(typeof(LastConnectionInfo));
            using (XmlReader xmlReader = new XmlTextReader(reader))
            {
                info = (LastConnectionInfo)serializer.Deserialize(xmlReader);
                xmlReader.Close();
            }

            reader.Close();
        }

        if (string.IsNullOrEmpty(info.ServerUrl) || string.IsNullOrEmpty(info.SearchServiceUrl))
        {
            return null;
        }

        // The stored server GUID, server name and user GUID are passed through as read, even if
        // they are empty.
        return new OfflineConnectionInfo(info.ServerUrl, info.SearchServiceUrl, info.ServerGuid, info.ServerName, info.UserGuid);
    }

    private static void SaveLastConnectedServer(IAfsConnectionInfo connectionInfo)
    {
        // Only online connections that support REST search are written, so a file saved here names
        // a REST-capable server.
        if ((connectionInfo == null) || connectionInfo.IsOffline || !connectionInfo.IsFeatureSupported(RestSearchSupportFeature))
        {
            return;
        }

        LastConnectionInfo info = LastConnectionInfo.Create(connectionInfo);
        XmlDocument xmlDocument = new XmlDocument();
        var serializer = new XmlSerializer(info.GetType());
        using (MemoryStream stream = new MemoryStream())
        {
            serializer.Serialize(stream, info);
            // Rewinds the stream so XmlDocument.Load reads the just-serialized XML from its start.
            stream.Position = 0L;
            xmlDocument.Load(stream);
            string file = GetLastConnectionFilePath();
            // Creates the cache folder if needed, because XmlDocument.Save does not create missing
            // directories.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            xmlDocument.Save(file);
            stream.Close();
        }

        // Forces the next GetLastOfflineConnectionInfo call to reload the newly saved file.
        lastOfflineConnectionInfo = null;
    }

    private static string GetLastConnectionFilePath()
    {
        // The file sits under the all-users application data folder, so every instance reads and
        // writes the same path.
        return Path.Combine(Melnotro.Edp.Search.Common.X2.Utils.GetSpecialFolderMelnotroAllUserApplicationData(), "ComponentPanelCache", "lastconnection.data");
    }

    /// <summary>
    /// A server counts as known when the server manager's settings hold an entry with this id.
    /// </summary>
    private static bool IsKnownServer(string vaultGuid)
    {
        return EDP.Utils.GetDXPServerManager().GetServersSettings().GetServerById(vaultGuid) != null;
    }

    private void UpdateDataEditingPermissions(IAfsConnectionInfo connectionInfo)
    {
        // Editing is allowed only for an online connection whose source permits component editing.
        // An offline or null connection stops the check before the source is consulted.
        isDataEditingAllowed = (connectionInfo != null) && !connectionInfo.IsOffline && searchSource.IsComponentEditingAllowed();
    }

    private void RecreateSearchSource(IAfsConnectionInfo connectionInfo)
    {
        // On the first call the source is built without comparing it to a previous one.
        if (searchSource == null)
        {
            DoCreateSearchSource(connectionInfo);
            UpdateDataEditingPermissions(connectionInfo);
            return;
        }

        // For example, switching from online server A to the offline cache of A flips IsOffline
        // and forces a rebuild. Staying online on A with the same id keeps the existing source.
        bool recreate = connectionInfo == null || searchSource.IsOffline != connectionInfo.IsOffline || searchSource.Guid != connectionInfo.Id || (connectionInfo.IsOffline && !IsKnownServer(connectionInfo.Id));
        if (recreate)
        {
            searchSource.Dispose();
            searchSource = null;
            DoCreateSearchSource(connectionInfo);
            UpdateDataEditingPermissions(connectionInfo);
        }
    }

    private void DoCreateSearchSource(IAfsConnectionInfo connectionInfo)
    {
        if (connectionInfo == null)
        {
            return;
        }

        ClearMemoryCache();
        bool create = true;
        if (connectionInfo.IsOffline)
        {
            // Builds an offline source only for a server still listed as known. It is also not
            // built again for the stored offline server once that server was found to have no
            // cached components.
            create = (hasOfflineCachedComponents || connectionInfo.Id != offlineConnectionInfo?.Id) && IsKnownServer(connectionInfo.Id);
        }
        else
        {
            // Reaching an online server resets the flag, so a later switch to offline tries the
            // cache again.
            hasOfflineCachedComponents = true;
        }

        if (create)
        {
            if (connectionInfo.IsFeatureSupported(RestSearchSupportFeature) && !connectionInfo.IsContentVault)
            {
                SearchServerRestSearchSource searchSourceRest = CreateRestSearchSource(connectionInfo);
                try
                {
                    if (searchSourceRest.IsOffline)
                    {
                        // Records whether the cache holds components only when this source belongs
                        // to the stored offline server.
                        if (searchSourceRest.Guid == offlineConnectionInfo?.Id)
                        {
                            hasOfflineCachedComponents = searchSourceRest.VaultClient.HasCachedComponents();
                        }
                    }

                    // Discards an offline REST source that has no cached components, which leaves
                    // no source at all.
                    searchSource = !searchSourceRest.IsOffline || searchSourceRest.VaultClient.HasCachedComponents() ? searchSourceRest : null;
                }
                finally
                {
                    // Disposes the REST source whenever it was not kept, including when a cache
                    // check throws, since searchSource is null on entry.
                    if (searchSource == null)
                    {
                        searchSourceRest.Dispose();
                    }
                }
            }
            else
            {
                searchSource = CreateSoapSearchSource(connectionInfo);
            }
        }
        else
        {
            searchSource = null;
        }

        // Runs even when no source was created, because the save itself ignores offline and
        // non-REST connections.
        SaveLastConnectedServer(connectionInfo);
        // Passes the new source to the generic components service, or does nothing if none was
        // created.
        RefreshGenericServiceInfo();
    }

    private void ForgetCachedSession()
    {
        searchSource?.InvalidateSession();
    }
}
