/*
 * Represents one entry in the workspace list, either a cloud workspace or an on-prem server, with
 * a connect command chosen once from its location type. Workspace entries start an asynchronous
 * workspace login. On-prem entries log in through the server manager and show any exception's
 * message.
 */
using System;
using System.Windows.Input;

using Melnotro.Controls.Wpf;
using Melnotro.WSM.Dialogs.LibraryDialog.Enums;
using Melnotro.WSM.Dialogs.LibraryDialog.Helpers;
using Melnotro.WSM.Dialogs.LibraryDialog.Interfaces;

namespace Melnotro.WSM.Dialogs.LibraryDialog.ViewModels;

public class WorkspaceInfoViewModel : NotifyPropertyChangedBase, IWorkspaceInfoViewModel
{
    public string WorkspaceId { get; }
    public string WorkspaceName { get; }
    public bool IsConnected { get; set; }
    public ICommand ConnectWorkSpaceCommand { get; }
    public LocationType LocationType { get; }

    public WorkspaceInfoViewModel(string workspaceId, string workspaceName, LocationType locationType)
    {
        WorkspaceId = workspaceId;
        WorkspaceName = workspaceName;
        LocationType = locationType;

        // Any other location type leaves ConnectWorkSpaceCommand null.
        switch (LocationType)
        {
            case LocationType.Workspace:
                ConnectWorkSpaceCommand = new SimpleCommand(() => ServerHelper.AfsManager.LoginWorkspace_Async(WorkspaceId));
                break;
            case LocationType.OnPremServer:
                ConnectWorkSpaceCommand = new SimpleCommand(LoginToOnPremServer);
                break;
        }
    }

    private void LoginToOnPremServer()
    {
        try
        {
            // The boolean result is not checked here, unlike in ServerLoginViewModel's on-prem
            // connect.
            ServerHelper.DXPServerManager.LoginWithWorkspace(WorkspaceId);
        }
        catch (Exception e)
        {
            Messages.ShowError(e.Message, "");
        }
    }
}
