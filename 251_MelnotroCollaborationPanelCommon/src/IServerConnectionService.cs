/*
 * Contract exposing server login and connection state: status flags, connection details and
 * workspaces. It raises two events, one when the connection changes and one when the login state
 * changes.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using DXP;
using RT_ClientServerInterface;

namespace Melnotro.CollaborationPanel.Common
{
    public interface IServerConnectionService
    {
        event EventHandler<ServerConnectionArgs> ServerConnectionChanged;
        event EventHandler<EventArgs> LoggedStateChanged;
        bool IsLoggedIn { get; }
        bool IsWorkspaceAccountLicenseAvailable { get; }
        bool IsServerConnection { get; }
        bool CollaborationSupport { get; }
        ServerConnectionInfo ServerConnectionInfo { get; }

        /// <summary>
        /// This is the same notification entry point that IProjectManagerService has.
        /// </summary>
        void ProcessNotification(INotification argNotification);
        WorkspaceConnectionInfo[] GetWorkspaces();
        void RefreshLoggedState();
    }
}
