/*
 * Turns the cloud workspaces and on-premises vaults reported by the AFS manager into ServerInfo
 * entries, and reports whether any exist. GetAvailableServers lists workspaces first, then
 * on-premises servers, and returns an empty list if either listing throws. On-premises entries
 * start disabled with their service URL. A background task then swaps in the catalog URL and
 * enables them, so callers should watch OnEnabledChanged rather than expect final values on
 * return. The availability properties query the manager again on every read.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Basic;
using DXP;
using VaultExplorer.Common.Managers;
using VaultExplorer.ServerConnection.Datalayer.Abstractions;
using VaultExplorer.ServerConnection.Datalayer.Data;

namespace VaultExplorer.ServerConnection.Datalayer.Providers
{
    public class ServersProvider : IServersProvider
    {
        /// <summary>
        /// Fetched anew on each access and may be null; every method here treats null as having no
        /// servers.
        /// </summary>
        public IEDMS_AFSManager AfsMAnager => EDP.Utils.GetAFSManager();

        public List<ServerInfo> GetWorkspaces()
        {
            var servers = new List<ServerInfo>();
            var workspacesSDK = AfsMAnager is null ? null : DotNetHelpers.Factory.CreateInterfaceListAdapter(IEDMS_AFSManagerHelper.GetWorkspaces(AfsMAnager));

            // A null manager gives an empty list rather than an error.
            if (workspacesSDK is not null)
            {
                for (var i = 0; i < workspacesSDK.GetCount(); i++)
                {
                    var wsInfo = (IEDMS_UserWorkspaceInfo)workspacesSDK.Get(i);
                    // Workspaces are enabled at once, keyed by subscription GUID and pointing at
                    // the hosting URL.
                    var server = new ServerInfo(wsInfo.GetName(), wsInfo.GetSpaceSubscriptionGuid(), wsInfo.GetHostingUrl(), ServerType.Cloud);
                    servers.Add(server);
                }
            }

            return servers;
        }

        public List<ServerInfo> GetAfsServers()
        {
            var servers = new List<ServerInfo>();
            var remoteServersSDK = AfsMAnager is null ? null : DotNetHelpers.Factory.CreateInterfaceListAdapter(IEDMS_AFSManagerHelper.GetOnPremServers(AfsMAnager));

            if (remoteServersSDK is not null)
            {
                for (var i = 0; i < remoteServersSDK.GetCount(); i++)
                {
                    // A failure reading one vault is logged and skipped, so the remaining vaults
                    // still load.
                    try
                    {
                        var premServer = (IEDMS_Vault)remoteServersSDK.Get(i);
                        var serverInfo = new ServerInfo(
                            premServer.GetHRID(),
                            premServer.GetVaultGUID(),
                            premServer.GetServiceURL(),
                            ServerType.Afs,
                            false);

                        // This task is not awaited, so the list is returned before any catalog URL
                        // arrives, and OnEnabledChanged is raised on a thread-pool thread. If the
                        // fetch fails, the entry stays disabled and keeps its service URL.
                        _ = Task.Run(() =>
                        {
                            try
                            {
                                serverInfo.Url = premServer.GetCatalogURL();
                                serverInfo.Enabled = true;
                            }
                            catch (Exception exception)
                            {
                                Logger.Warn(exception, $"Unable to get CatalogURL from server {premServer.GetServiceURL()} ({premServer.GetVaultGUID()})");
                            }
                        });

                        servers.Add(serverInfo);
                    }
                    catch (Exception exception)
                    {
                        Logger.Warn(exception, "Unable to add server to list");
                    }
                }
            }

            return servers;
        }

        public List<ServerInfo> GetAvailableServers()
        {
            try
            {
                var servers = GetWorkspaces();
                servers.AddRange(GetAfsServers());
                return servers;
            }
            catch (Exception exception)
            {
                Logger.Warn(exception, "Unable to get servers list");
            }

            return new List<ServerInfo>();
        }

        public bool IsAnyAvailableServer
        {
            get
            {
                // Workspaces are checked first, and on-premises servers are queried only when
                // there are none. A null manager or list makes the lifted comparison false.
                if ((AfsMAnager is null ? null : DotNetHelpers.Factory.CreateInterfaceListAdapter(IEDMS_AFSManagerHelper.GetWorkspaces(AfsMAnager)))?.GetCount() > 0)
                {
                    return true;
                }

                return (AfsMAnager is null ? null : DotNetHelpers.Factory.CreateInterfaceListAdapter(IEDMS_AFSManagerHelper.GetOnPremServers(AfsMAnager)))?.GetCount() > 0;
            }
        }

        /// <summary>
        /// This is the same test as the first check in IsAnyAvailableServer, so a null manager or
        /// list gives false.
        /// </summary>
        public bool IsAvailableWorkspace => (AfsMAnager is null ? null : DotNetHelpers.Factory.CreateInterfaceListAdapter(IEDMS_AFSManagerHelper.GetWorkspaces(AfsMAnager)))?.GetCount() > 0;
    }
}
