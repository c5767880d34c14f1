/*
 * Carries out connection and login operations through the client's DXP server manager, the AFS
 * manager and the global client. Questions about server availability go to the injected
 * IServersProvider. Login and sign-in requests are posted as named messages to the client's
 * current view, with their parameters packed into a string. GetServerName uses a DXP manager
 * resolved once and cached, IsConnected fetches that manager on each read, and the AFS manager is
 * fetched on each use.
 */
using System;
using Basic;
using DXP;
using RT_InterfaceListAdapter;
using VaultExplorer.ServerConnection.Datalayer.Abstractions;

namespace VaultExplorer.ServerConnection.Datalayer.Services
{
    public class ServerConnectionManager : IDisposable, IServerConnectionManager
    {
        private readonly IServersProvider serversProvider;

        public ServerConnectionManager(IServersProvider serversProvider)
        {
            this.serversProvider = serversProvider;
        }

        public IEDMS_AFSManager AfsMAnager => EDP.Utils.GetAFSManager();

        private IEDMS_DXPServerManager DxpServerManager => dxpServerManager.Value;

        /// <summary>
        /// Resolved on first use, and a missing manager throws to that caller. Lazy's default mode
        /// caches the exception, so every later access throws it again.
        /// </summary>
        private readonly Lazy<IEDMS_DXPServerManager> dxpServerManager = new(() =>
        {
            var manager = EDP.Utils.GetDXPServerManager();
            if (manager == null)
            {
                throw new Exception("EDMS_DXPServerManager is not available.");
            }

            return manager;
        });

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        public bool IsConnected
        {
            get
            {
                if (!EDP.Utils.GetDXPServerManager().IsConnected())
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// False when there is no DXP portal.
        /// </summary>
        public bool IsLoggedIn => IClientHelper.GetDXPPortal(GlobalVars.Client)?.LoggedIn() ?? false;

        public string GetServerName()
        {
            // Null when there is no enterprise vault; throws when the DXP server manager could not
            // be resolved.
            return GetEnterpriseVault()?.GetHRID();
        }

        public void AddNewWorkspace()
        {
            // Does nothing when the AFS manager is absent.
            AfsMAnager?.AddNewWorkspace();
        }

        public bool IsAnyServer()
        {
            return serversProvider.IsAnyAvailableServer;
        }

        public bool IsAvailableWorkspace()
        {
            return serversProvider.IsAvailableWorkspace;
        }

        /// <summary>
        /// Both of these properties report false when the AFS manager is absent.
        /// </summary>
        public bool IsWorkspaceAccountLicenseAvailable => AfsMAnager?.IsWorkspaceAccountLicenseAvailable() ?? false;

        public bool IsWorkspaceLoaded => AfsMAnager?.GetIsWorkspacesLoaded() ?? false;

        public void LoginToWorkspace(string workspaceId)
        {
            Edms.LoginToWorkspace(workspaceId);
        }

        public void LoginOnPremServer(string vaultGuid, string vaultHrid)
        {
            string parameterList = string.Empty;

            // parameterList is passed by reference so that the helper can add each named value to
            // the same string.
            Utils.SetParamterValue(ref parameterList, "VaultGUID", vaultGuid);
            Utils.SetParamterValue(ref parameterList, "VaultHRID", vaultHrid);
            SendMessage("EDMSInterface:LoginOnPremServer", parameterList);
        }

        public void SignIn()
        {
            SendMessage("EDMSInterface:Signin", null);
        }

        public void SignUp()
        {
            // Opens the portal's sign-up service URL, and does nothing when there is no portal or
            // no URL.
            string url = IClientHelper.GetDXPPortal(GlobalVars.Client)?.GetPRT_GlobalServiceUrl("A365SignUp");
            if (!string.IsNullOrEmpty(url))
            {
                ProcessHelper.SafeStartProcess(url);
            }
        }

        public void OpenA365LearnMorePage(string path)
        {
            // Reads the base URL from product info and returns without opening anything if the
            // lookup finds none.
            IClientHelper.ProductInfo(GlobalVars.Client).TryGetValue("URLs", "Melnotro365", out string baseUrl);

            if (string.IsNullOrEmpty(baseUrl))
            {
                return;
            }

            var uri = new Uri(baseUrl);

            if (!string.IsNullOrEmpty(path))
            {
                uri = uri.Append(path);
            }

            // Selects scheme, user info, host, path, query and fragment in escaped form; the port
            // is not among the selected components.
            var absolutePath = uri.GetComponents(
                UriComponents.Scheme | UriComponents.UserInfo | UriComponents.Host | UriComponents.Path | UriComponents.Query | UriComponents.Fragment,
                UriFormat.UriEscaped);

            if (!string.IsNullOrEmpty(absolutePath))
            {
                ProcessHelper.SafeStartProcess(absolutePath);
            }
        }

        public void LoginWithUi()
        {
            SendMessage("EDMSInterface:LoginWithUI", null);
        }

        /// <summary>
        /// Returns the first workspace whose subscription GUID matches case-insensitively, or null
        /// when none matches or the AFS manager is absent.
        /// </summary>
        private IEDMS_UserWorkspaceInfo GetWorkspaceInfoById(string id)
        {
            IInterfaceListAdapter workspacesSDK;
            IEDMS_AFSManager afsMananger = AfsMAnager;
            workspacesSDK = afsMananger != null ? DotNetHelpers.Factory.CreateInterfaceListAdapter(IEDMS_AFSManagerHelper.GetWorkspaces(afsMananger)) : null;

            if (workspacesSDK != null)
            {
                for (int i = 0; i < workspacesSDK.GetCount(); i++)
                {
                    var wsInfo = (IEDMS_UserWorkspaceInfo)workspacesSDK.Get(i);
                    if (string.Equals(id, wsInfo.GetSpaceSubscriptionGuid(), StringComparison.OrdinalIgnoreCase))
                    {
                        return wsInfo;
                    }
                }
            }

            return null;
        }

        private void SendMessage(string message, string parameters)
        {
            // Without a global client, the message is not sent.
            if (GlobalVars.Client is not null)
            {
                // The message goes to the client's current view, and parameters are passed by
                // reference but not read afterwards.
                var serverView = IClientHelper.GetCurrentView(GlobalVars.Client);
                ((IProcessLauncher)GlobalVars.Client).SendMessage(message, ref parameters, serverView);
            }
        }

        private IEDMS_Vault GetEnterpriseVault()
        {
            return IEDMS_DXPServerManagerHelper.GetEnterpriseVault(DxpServerManager);
        }
    }
}
