/*
 * Reports login, license and server-connection state. It raises ServerConnectionChanged with a
 * Connected or Disconnected value and LoggedStateChanged with no payload. It also lists workspaces
 * and accepts host notifications.
 */
using System;
using Melnotro.Melmedex.Collaboration.Common.Model;
using DXP;
using RT_ClientServerInterface;

namespace Melnotro.Melmedex.Collaboration.Common;

public interface IServerConnectionService
{
    event EventHandler<ServerConnectionArgs> ServerConnectionChanged;
    event EventHandler<EventArgs> LoggedStateChanged;

    bool IsLoggedIn { get; }
    bool IsWorkspaceAccountLicenseAvailable { get; }
    bool IsServerConnection { get; }
    bool CollaborationSupport { get; }
    ServerConnectionInfo ServerConnectionInfo { get; }

    void ProcessNotification(INotification argNotification);
    WorkspaceConnectionInfo[] GetWorkspaces();
    void RefreshLoggedState();
}
