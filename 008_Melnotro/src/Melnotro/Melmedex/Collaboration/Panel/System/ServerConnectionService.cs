using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Melnotro.Melmedex.Collaboration.Common;
using Melnotro.Melmedex.Collaboration.Common.Model;
using DXP;
using IServerConnectionService = Melnotro.Melmedex.Collaboration.Common.IServerConnectionService;

namespace Melnotro.Melmedex.Collaboration.Panel.System
{
    /// <summary>
    /// The panel's view of the host's design server (the collaboration contracts' connection
    /// service, which the panel's view models and project manager import and no file held; written
    /// from their calls, over the host's managers as the platform's connection service (009) and the
    /// vault explorer's connection manager (320) read them): signed in while the server manager has a
    /// session, connected while it is, the workspace account licence and the workspaces as the host's
    /// workspace manager (AFS) answers, collaboration where the server's discovery names the
    /// collaboration service. Changes of the sign-in and of the connection are raised when the host's
    /// notifications or a refresh find them.
    /// </summary>
    [Export(typeof(IServerConnectionService))]
    public class ServerConnectionService : IServerConnectionService
    {
        private bool loggedIn;
        private bool connected;
        private ServerConnectionInfo connectionInfo;

        public ServerConnectionService()
        {
            loggedIn = IsLoggedIn;
            connected = IsServerConnection;
        }

        public event EventHandler<ServerConnectionArgs> ServerConnectionChanged;

        public event EventHandler<EventArgs> LoggedStateChanged;

        private static Rt_EDMS.IEDMS_DXPServerManager ServerManager => EDP.Utils.GetDXPServerManager();

        public bool IsLoggedIn => !string.IsNullOrEmpty(ServerManager?.GetSessionID());

        public bool IsServerConnection => ServerManager?.IsConnected() == true;

        public bool IsWorkspaceAccountLicenseAvailable => EDP.Utils.GetAFSManager()?.IsWorkspaceAccountLicenseAvailable() ?? false;

        public bool CollaborationSupport => ServerConnectionInfo?.CollaborationSupport == true;

        /// <summary>The session's user and collaboration service, read again when the session changes; none while signed out.</summary>
        public ServerConnectionInfo ServerConnectionInfo
        {
            get
            {
                string sessionId = ServerManager?.GetSessionID();
                if (string.IsNullOrEmpty(sessionId))
                {
                    return null;
                }

                if (connectionInfo?.SessionId != sessionId)
                {
                    // The collaboration service as the platform's connection service finds it.
                    var discovery = IEDMS_DXPServerManagerHelper.GetDiscoveryService(ServerManager);
                    string collaborationServiceUrl = discovery?.GetServiceURL("MCADCS");
                    connectionInfo = new ServerConnectionInfo
                    {
                        SessionId = sessionId,
                        CurrentUserId = IEDMS_DXPServerManagerHelper.GetUserInfo(ServerManager)?.GetGUID(),
                        IdentityServiceUrl = discovery?.GetServiceURL("IDS"),
                        CollaborationServiceUrl = collaborationServiceUrl,
                        CollaborationSupport = !string.IsNullOrEmpty(collaborationServiceUrl),
                    };
                }
                return connectionInfo;
            }
        }

        /// <summary>The host's notifications may follow a sign-in or a change of the server connection.</summary>
        public void ProcessNotification(INotification argNotification)
        {
            RefreshLoggedState();
            bool nowConnected = IsServerConnection;
            if (nowConnected != connected)
            {
                connected = nowConnected;
                ServerConnectionChanged?.Invoke(this, new ServerConnectionArgs(connected ? ServerConnectionState.Connected : ServerConnectionState.Disconnected));
            }
        }

        /// <summary>The workspaces the host's workspace manager has loaded.</summary>
        public WorkspaceConnectionInfo[] GetWorkspaces()
        {
            var workspaces = new List<WorkspaceConnectionInfo>();
            Rt_EDMS.IEDMS_AFSManager afsManager = EDP.Utils.GetAFSManager();
            rt_basic.IInterfaceList loaded = afsManager != null ? IEDMS_AFSManagerHelper.GetWorkspaces(afsManager) : null;
            RT_InterfaceListAdapter.IInterfaceListAdapter list = loaded != null ? Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter(loaded) : null;
            for (int i = 0; i < (list?.GetCount() ?? 0); i++)
            {
                var workspace = (Rt_EDMS.IEDMS_UserWorkspaceInfo)list.Get(i);
                workspaces.Add(new WorkspaceConnectionInfo(workspace.GetName(), workspace.GetSpaceSubscriptionGuid(), WorkspaceConnectionType.Norm));
            }
            return workspaces.ToArray();
        }

        public void RefreshLoggedState()
        {
            bool nowLoggedIn = IsLoggedIn;
            if (nowLoggedIn != loggedIn)
            {
                loggedIn = nowLoggedIn;
                LoggedStateChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
