using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Server;
using Melnotro.Designer.Mechatronic.Utils;
using Microsoft.Win32;
using System;
using System.Collections.Concurrent;
using System.ComponentModel.Composition;
using System.Net.Http;


namespace Melnotro.Designer.Mechatronic.Platform
{
    /// <summary>
    /// MEF exports this as the IServerConnectionService, so consumers get it through [Import] and
    /// never construct it themselves.
    /// </summary>
    [Export(typeof(IServerConnectionService))]
    class AdServerConnectionService : IServerConnectionService
    {
        /// <summary>
        /// Serializes the first capabilities request, so concurrent callers do not each issue their
        /// own HTTP call for the same connection.
        /// </summary>
        private object capabilitiesSyncLock = new object();

        const string ConfigRoot = @"Software\Melnotro\CoDesigner";
        const string LocalCollaborationService = "https://localhost:5001/McadService.svc";

        /// <summary>
        /// The registry key is read again on every access, so a change takes effect on the next
        /// connection build without a restart. Any non-empty string value turns the local service
        /// on, even "0" or "false".
        /// </summary>
        private bool UseLocalCollaborationService
        {
            get
            {
                using (var config = Registry.CurrentUser.OpenSubKey(ConfigRoot))
                {
                    // A missing key makes config null and the value defaults to "", so an absent
                    // setting means "use the discovered service".
                    return !string.IsNullOrEmpty(config?.GetValue("UseLocalCollaborationService", "") as string);
                }
            }
        }

        #pragma warning disable 0649
        [Import]
        private IErrorHandlingService errorHandlingService;
        #pragma warning restore 0649

        Contracts.ServerConnectionData connectionData;

        /// <summary>
        /// Returns cached data while the host's session ID is unchanged. A new or changed session
        /// rebuilds the data and raises OnLoggedInHandler again. An empty session either throws or
        /// returns null, depending on raiseOnCancel. throwExceptionsOnFailure is not read here.
        /// </summary>
        public ServerConnectionData CheckConnectionStatus(bool raiseOnCancel = true, bool throwExceptionsOnFailure = false)
        {
            // Get the Session ID for the current user
            // This is a GUID that identifies the user uniquely on the server
            string sessionId = EDP.Utils.GetDXPServerManager().GetSessionID();
            
            // The cache is only reused when its session matches the current one, so signing in as
            // someone else or re-signing in always produces fresh URLs and credentials.
            if (connectionData != null && !string.IsNullOrEmpty(connectionData.LiveSessionID) && connectionData.LiveSessionID.Equals(sessionId))
            {
                // if no change in sessionId then nothing changed
                // return the existing connection data
                return connectionData;
            }
            
            // This check runs after the cache check. An empty sessionId cannot equal a non-empty
            // cached ID, so an empty session never returns stale data.
            if (string.IsNullOrEmpty(sessionId)) 
            {
                // Can't authenticate currently logged in user on basic tier or extension client
                if (raiseOnCancel)
                {
                    throw new Exception("Could not connect to server.");
                }
                else
                {
                    return null;
                }
            }

            // Nothing is cached for an empty session, so the next call asks the host again.
            Contracts.ServerConnectionData connection = GetServerConnectionDataFromSessionId(sessionId);

            // cache the connection data in memory
            connectionData = connection;

            // Subscribers are notified only when the data is new, never on a cache hit.
            RaiseOnLoggedInHandler(connection);

            return connection;
        }


        /// <summary>
        /// Builds a fresh snapshot of the discovered service URLs and the user identity for the
        /// given session. Capability flags start unset and are filled in lazily by the
        /// DoesVaultSupport* and IsCapabilitySupported methods.
        /// </summary>
        ServerConnectionData GetServerConnectionDataFromSessionId(string sessionId)
        {
            // The DXP object is the central application object in Melnotro Designer. 
            // It exposes a number of interfaces which allow you to get access to various parts of the system.

            // Get the DXP Server Manager interface and the User Settings Manager interface.
            // Use the USER Settings Manager interface to get the  Discovery Service Manager interface.
            Rt_EDMS.IEDMS_DXPServerManager dxpServerManager = EDP.Utils.GetDXPServerManager();
            Rt_EDMS.IEDMS_DiscoveryServiceManager discoveryService = DXP.IEDMS_DXPServerManagerHelper.GetDiscoveryService(dxpServerManager);

             
            // Use the Discovery Service Mager interface to get the urls for the addin server services  
            
            // This is the url of the Vault Service for the currently configured server.
            // The Vault is required for ECAD to function.
            
            // Use Service Mappings in General Settings to switch servers
            // Adding ?cls=soap will force a SOAP message
            string vaultServiceUrl = discoveryService.VaultUrl() + "?cls=soap";

            // This is the URL return by the Discovery Service
            string identityServiceUrl = discoveryService.IDServiceUrl() + "?cls=soap";

            // This is the URL for the ProjectsService
            string projectsServiceUrl = discoveryService.ProjectsServiceUrl();
            
            // This is the url for the VCS service 
            string vcsServiceUrl = discoveryService.VSCServiceUrl();

            // This is the url for the Collaboration Service
            string collaborationServiceUrl = UseLocalCollaborationService ? LocalCollaborationService : discoveryService.GetServiceURL("MCADCS");

            // This is the url for the Data Storage Service - encrypted HTTP data file storage 
            string dataStorageServiceUrl = discoveryService.GetServiceURL("DSS");
            
            // This is the url for the Push Service
            string pushServiceUrl = discoveryService.GetServiceURL("PUSH");

            // Create a new instance of the ConnectionData class,
            // and populate all its properties with the appropriate data.
            return new Contracts.ServerConnectionData
            {
                IdentityServiceUrl = identityServiceUrl,
                ProjectsServiceUrl = projectsServiceUrl,
                VcsServiceUrl = vcsServiceUrl,
                VaultServiceUrl = vaultServiceUrl,
                CollaborationServiceUrl = collaborationServiceUrl,
                DataStorageServiceUrl = dataStorageServiceUrl,
                PushServiceUrl = pushServiceUrl,
                UserID = DXP.IEDMS_DXPServerManagerHelper.GetUserInfo(dxpServerManager).GetGUID(),
                UserName = DXP.IEDMS_DXPServerManagerHelper.GetUserInfo(dxpServerManager).GetUserName(),
                UserPassword = DXP.IEDMS_DXPServerManagerHelper.GetUserInfo(dxpServerManager).GetPassword(),
                LiveSessionID = dxpServerManager.GetSessionID(),
                VaultSessionID = dxpServerManager.GetSessionID(),
                VaultAddress = discoveryService.VaultUrl(),
                IsPersonal = HostUtils.IsCMFree(),
                SettingsServiceUrl = discoveryService.SettingsServiceURL()
            };
        }

        /// <summary>
        /// Only the standalone host is served by this implementation.
        /// </summary>
        public bool SupportsApplication(HostingApplicationType application)
        {
            return application == HostingApplicationType.Standalone;
        }

        /// <summary>
        /// Logout is a no-op here because the host application owns the session.
        /// </summary>
        public void Logout(bool switchToCustomServer, bool dropSavedCredentials)
        {
           
        }

        /// <summary>
        /// Always reports false, regardless of connectionData. Callers should use
        /// CheckConnectionStatus or Connection instead.
        /// </summary>
        public bool IsLoggedIn()
        {
            return false;
        }


        /// <summary>
        /// Notifies that user has successfully logged in.
        /// Usually triggered by Connect method or CheckConnectionStatus (which is called from UI Factory when needed).
        /// </summary>
        public event EventHandler<ServerConnectionDataEventArgs> OnLoggedInHandler;

        /// <summary>
        /// Takes a snapshot of the delegate through ?. so a handler unsubscribing concurrently
        /// cannot cause a null invoke.
        /// </summary>
        void RaiseOnLoggedInHandler(ServerConnectionData connectionData)
        {
            OnLoggedInHandler?.Invoke(this, new ServerConnectionDataEventArgs(connectionData));
        }

        /// <summary>
        /// Login is driven by the host; use CheckConnectionStatus instead.
        /// </summary>
        public ServerConnectionData Connect(ServerConnectionParameters parameters, out bool needToSaveCredentials)
        {
            throw new NotSupportedException();
        }

        public bool DoesVaultSupportsCollaboration(ServerConnectionData connection)
        {
            return true;
        }

        public bool DoesVaultSupportMCADCompression(ServerConnectionData connection)
        {
            return true;
        }
    
        public bool ReconnectToWorkspace(int workspaceIndex, UiProgressData progress = null)
        {
            throw new NotSupportedException();
        }

        public ServerConnectionSupportWS SupportWorkspaces()
        {
            // Only a single workspace is supported, which is why ReconnectToWorkspace is not
            // supported.
            return ServerConnectionSupportWS.No;
        }

        /// <summary>
        /// Checks run in order: on-premise allows everything, then free-tier advanced history is
        /// denied, then the feature ID, its ".ALPHA" variant and its ".BETA" variant are tried. Any
        /// one grant allows the feature. For example, "X" is allowed when only "X.BETA" is granted.
        /// </summary>
        public bool IsFeatureAllowed(string featureId)
        {
            if (connectionData?.IsOnPermiseServer == true)
              return true;

            // featureId is dereferenced from here on, so a null ID throws unless the server is
            // on-premise.
            if (HostUtils.IsCMFree())
            {
                if (featureId.StartsWith("Melnotro_AFS_MCAD_AdvancedHistory"))
                    return false;
            }

            // Check the feature itself, then its ALPHA and BETA variants
            if (!(EDP.Utils.GetDXPServerManager() is { } dxpServerManager && DXP.IEDMS_DXPServerManagerHelper.GetUserInfo(dxpServerManager)?.FeatureAllowed(featureId) == true) &&
                !(EDP.Utils.GetDXPServerManager() is { } dxpServerManagerAlpha && DXP.IEDMS_DXPServerManagerHelper.GetUserInfo(dxpServerManagerAlpha)?.FeatureAllowed(featureId + ".ALPHA") == true))
            {
                // Reached only when neither the plain nor the ALPHA grant holds. A missing server
                // manager or user info counts as not allowed.
                return EDP.Utils.GetDXPServerManager() is { } dxpServerManagerBeta &&
                       DXP.IEDMS_DXPServerManagerHelper.GetUserInfo(dxpServerManagerBeta)?.FeatureAllowed(featureId + ".BETA") == true;
            }

            return true;
        }

        /// <summary>
        /// The result is cached on the connection object as a nullable bool, so the vault is
        /// queried at most once per connection. A query failure is not caught and reaches the
        /// caller.
        /// </summary>
        public bool DoesVaultSupportMCADAdvancedHistory(ServerConnectionData connection)
        {
            // No data
            if (connection == null) return false;

            // If the value is not known
            if (connection.VaultSupportsMCADAdvancedHistory == null)
            {
                // Get the information about the server from the vault client
                var vaultInfo = new Melnotro.Sdk.DxpAppServer.VaultClient(connection.VaultServiceUrl) { SessionID = connection.VaultSessionID }.GetVaultInfo();

                // Save the information about vault capabilities
                connection.VaultSupportsMCADAdvancedHistory = vaultInfo.Parameters.Contains($"{"ChangesApplicationHistory"}=True");
            }

            // The value is known, return it
            return connection.VaultSupportsMCADAdvancedHistory == true;
        }

        /// <summary>
        /// Cached on the connection the same way as advanced history, so the vault is queried at
        /// most once.
        /// </summary>
        public bool DoesVaultSupportMCADPushIssues(ServerConnectionData connection)
        {
            // No data
            if (connection == null) return false;

            // If the value is not known
            if (connection.VaultSupportsMCADPushIssues == null)
            {
                // Get the information about the server from the vault client
                var vaultInfo = new Melnotro.Sdk.DxpAppServer.VaultClient(connection.VaultServiceUrl) { SessionID = connection.VaultSessionID }.GetVaultInfo();

                // Save the information about vault capabilities
                connection.VaultSupportsMCADPushIssues = vaultInfo.Parameters.Contains($"{"ChangesApplicationHistory"}=True");
            }

            // The value is known, return it
            return connection.VaultSupportsMCADPushIssues == true;
        }

        /// <summary>
        /// Capabilities are a bit mask fetched once per connection. A capability counts as
        /// supported only if all of its bits are set. For example, a mask of 0b0110 supports 0b0100
        /// but not 0b0101.
        /// </summary>
        public bool IsCapabilitySupported(Contracts.ServerConnectionData connection, CollaborationCapabilities capability)
        {
            if (connection == null) return false;

            // If the connection was created with no applicable logic then request data from the service
            lock (capabilitiesSyncLock)
            {
                // The check and the assignment happen together under the lock, so only the first
                // caller fetches.
                if (connection.CollaborationCapabilities == null)
                {
                    // This URL is built from the collaboration service URL of the connection,
                    // which may be the localhost override.
                    var url = connection.BuildCollaborationApiCall("/api/Status/capabilities");

                    // Save default to prevent additional requests
                    connection.CollaborationCapabilities = 0;

                    // The session ID is passed to the client so the call uses the same session as
                    // the vault calls.
                    using (var client = WebUtils.CreateRestClient(url, connection.VaultSessionID, errorHandlingService))
                    {
                        // .Result blocks the calling thread inside the lock until the request
                        // finishes. Text that cannot be parsed, or a failure, leaves the mask at
                        // 0, which means no capabilities, and is never retried for this
                        // connection.
                        try
                        {
                            // Attempt to obtain intersection of defined capabilities and capabilities from the server
                            if (ulong.TryParse(client.GetStringAsync(url).Result, out var res))
                                connection.CollaborationCapabilities = res;
                        }
                        catch (Exception ex)
                        {
                            // Silently ignore the error if the service was not able to provide information
                            // default value is assigned, continue normal operation assuming new service is unavailable
                            errorHandlingService.Logger.Error(ex, $"Failed to ubtain collaboration service capabilities due to {ex.Message}");
                        }
                    }
                }
            }

            // Verify if the requested capability is supported
            return (connection.CollaborationCapabilities & (ulong)capability) == (ulong)capability;
        }

        /// <summary>
        /// This is null until CheckConnectionStatus succeeds, and it is replaced whenever the
        /// session changes.
        /// </summary>
        public ServerConnectionData Connection => connectionData;

        /// <summary>
        /// Always false; assigning a value is ignored.
        /// </summary>
        public bool LoggedOut
        { get => false; set { } }
    }
}
