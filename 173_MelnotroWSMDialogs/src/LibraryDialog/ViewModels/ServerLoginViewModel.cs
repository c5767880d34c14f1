/*
 * Holds the connection and workspace state behind the library dialog's server section, together
 * with the commands it offers. RefreshAvailableWorkSpaces fills the workspace list in the
 * background, retrying while workspaces are not yet loaded. The list setter then announces the
 * properties derived from the list, including State. Create and import commands forward to
 * ModuleCommandSender and raise CommandExecuted and RequestClose for the dialog to react to.
 * Refresh matches the current vault against the list to mark the connected entry and switch the
 * dialog's current library.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Input;

using Melnotro.Common.Wpf.Extensions;
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes;
using Melnotro.WSM.Dialogs.LibraryDialog.Enums;
using Melnotro.WSM.Dialogs.LibraryDialog.Helpers;
using Melnotro.WSM.Dialogs.LibraryDialog.Interfaces;
using Melnotro.WSM.Dialogs.LibraryDialog.Services;
using Melnotro.WSM.Dialogs.Properties;

using Polly;

using Rt_EDMS;

namespace Melnotro.WSM.Dialogs.LibraryDialog.ViewModels;

public class ServerLoginViewModel : NotifyPropertyChangedBase
{
    /// <summary>
    /// The filter pairs a label with a semicolon-separated pattern list for the open-file dialog.
    /// </summary>
    private const string LibraryFilesFilter = "Library files|*.IntLib;*.SchLib;*.PcbLib;*.DBLib;*.SVNDBLib;";
    private readonly ILibraryDialogViewModel libraryDialogVM;
    private ICommand createWorkspaceCommand;
    private ICommand connectToOnPremServerCommand;
    private ICommand importLibraryCommand;
    private ICommand createComponentCommand;
    private ICommand createComponentTemplateCommand;
    private ICommand createFootprintCommand;
    private ICommand createSymbolCommand;

    private List<IWorkspaceInfoViewModel> availableWorkSpaces;

    public ICommand CreateWorkspaceCommand => createWorkspaceCommand ?? (createWorkspaceCommand = new SimpleCommand(
                                                                             () => CommonHelper.NavigateUrl(CommonHelper.GetProductInfoUrl("Melnotro365", "activate-new"))));

    /// <summary>
    /// Commands are created on first access and cached, so bindings keep getting the same instance.
    /// </summary>
    public ICommand ConnectToOnPremServerCommand => connectToOnPremServerCommand ?? (connectToOnPremServerCommand = new SimpleCommand(ConnectToOnPremServer));
    public ILibraryDialogViewModel LibraryDialogVM => libraryDialogVM;

    private void ConnectToOnPremServer()
    {
        // Logs in with the first list entry's id; State is re-announced only when the login
        // reports success.
        if (ServerHelper.DXPServerManager.LoginWithWorkspace(FirstServer.WorkspaceId))
        {
            RaisePropertyChanged(nameof(State));
        }
    }

    public ICommand ImportLibraryCommand => importLibraryCommand ?? (importLibraryCommand = new SimpleCommand(ImportLibrary));

    public ICommand CreateComponentCommand => createComponentCommand ?? (createComponentCommand = new SimpleCommand(CreateComponent));

    /// <summary>
    /// Only the template command has an availability check; the footprint and symbol commands are
    /// always enabled.
    /// </summary>
    public ICommand CreateComponentTemplateCommand => createComponentTemplateCommand ?? (createComponentTemplateCommand = new SimpleCommand(async () => await CreateComponentTemplate(), CanCreateComponentTemplate));
    public ICommand CreateFootprintCommand => createFootprintCommand ?? (createFootprintCommand = new SimpleCommand(async () => await CreateFootprint()));
    public ICommand CreateSymbolCommand => createSymbolCommand ?? (createSymbolCommand = new SimpleCommand(async () => await CreateSymbol()));

    public ServerLoginViewModel(ILibraryDialogViewModel libraryDialogViewModel)
    {
        libraryDialogVM = libraryDialogViewModel;
        availableWorkSpaces = new List<IWorkspaceInfoViewModel>();
    }

    public event EventHandler RequestClose;
    public event EventHandler CommandExecuted;

    public void OnRequestClose()
    {
        RequestClose?.Invoke(this, EventArgs.Empty);
    }

    public void OnCommandExecuted()
    {
        CommandExecuted?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Unlike the create commands, the import asks the dialog to close before the command is sent.
    /// Cancelling the file dialog does nothing.
    /// </summary>
    private void ImportLibrary()
    {
        OpenFileDialog openFileDialog = new OpenFileDialog { Filter = LibraryFilesFilter };
        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
            OnRequestClose();
            ModuleCommandSender.ImportLibrary(openFileDialog.FileName);
            OnCommandExecuted();
        }
    }

    private async Task CreateSymbol()
    {
        try
        {
            // CreateObject reports a missing folder itself and returns normally, so the events
            // below still fire in that case. Only a thrown exception skips them, and its flattened
            // message is shown with an empty caption.
            await ModuleCommandSender.CreateSymbol();
            OnCommandExecuted();
            OnRequestClose();
        }
        catch (Exception e)
        {
            Messages.ShowError(e.FlattenMessage(), "");
        }
    }

    private async Task CreateFootprint()
    {
        try
        {
            await ModuleCommandSender.CreateFootprint();
            OnCommandExecuted();
            OnRequestClose();
        }
        catch (Exception e)
        {
            Messages.ShowError(e.FlattenMessage(), "");
        }
    }

    private async Task CreateComponentTemplate()
    {
        try
        {
            await ModuleCommandSender.CreateComponentTemplate();
            OnCommandExecuted();
            OnRequestClose();
        }
        catch (Exception e)
        {
            Messages.ShowError(e.FlattenMessage(), "");
        }
    }

    private bool CanCreateComponentTemplate()
    {
        // Enabled when connected to an on-prem server, or otherwise for any license type other
        // than Standard.
        return ServerHelper.IsOnPremConnected || ServerHelper.LicenseType != LicenseType.Standard;
    }

    private void CreateComponent()
    {
        ModuleCommandSender.CreateComponent();
        OnCommandExecuted();
        OnRequestClose();
    }

    public ConnectionState State => GetConnectionState();

    public bool IsOneServerAvailable => AvailableWorkSpaces.Count == 1;

    /// <summary>
    /// Counts on-prem entries only; workspaces in the list don't affect the result.
    /// </summary>
    public bool IsOneOnPremServerAvailable => AvailableWorkSpaces.Count(workspaceInfo => workspaceInfo.LocationType == LocationType.OnPremServer) == 1;

    public IWorkspaceInfoViewModel FirstServer => AvailableWorkSpaces.FirstOrDefault();

    public List<IWorkspaceInfoViewModel> AvailableWorkSpaces
    {
        get => availableWorkSpaces;
        set
        {
            // Set stores the new list first, so handlers of the derived notifications below read
            // the replaced list.
            Set(ref availableWorkSpaces, value);
            OnPropertyChanged(nameof(IsOneServerAvailable));
            OnPropertyChanged(nameof(IsOneOnPremServerAvailable));
            OnPropertyChanged(nameof(FirstServer));
            OnPropertyChanged(nameof(State));
        }
    }

    public void RefreshAvailableWorkSpaces()
    {
        // Runs fire-and-forget. It makes up to 10 retries 100 ms apart, 11 attempts in all, and
        // retries only on WorkspaceNotReadyException, which is thrown while workspaces are not
        // loaded.
        _ = Policy.Handle<WorkspaceNotReadyException>()
              .WaitAndRetryAsync(10, _ => TimeSpan.FromMilliseconds(100))
              .ExecuteAsync(async _ =>
              {
                  // Only the readiness check runs on the thread pool. With the captured context
                  // kept, the remaining calls and the list assignment continue on the calling
                  // synchronization context.
                  bool isWorkspacesLoaded = await Task.Run(() => ServerHelper.AfsManager.GetIsWorkspacesLoaded());

                  if (!isWorkspacesLoaded)
                  {
                      throw new WorkspaceNotReadyException();
                  }

                  IEnumerable<IEDMS_UserWorkspaceInfo> workspaces = ServerHelper.AfsManager.GetWorkspaces().GetEnumerable<IEDMS_UserWorkspaceInfo>().ToList();
                  IEnumerable<IEDMS_Vault> onPremServers = ServerHelper.AfsManager.GetOnPremServers().GetEnumerable<IEDMS_Vault>().ToList();

                  // Cloud workspaces come first, keyed by subscription GUID. On-prem servers
                  // follow, keyed by vault GUID and named by their HRID.
                  List<IWorkspaceInfoViewModel> result = new();
                  result.AddRange(workspaces.Select(
                                             workspaceInfo => new WorkspaceInfoViewModel(
                                                 workspaceInfo.GetSpaceSubscriptionGuid(),
                                                 workspaceInfo.GetName(),
                                                 LocationType.Workspace)));
                  result.AddRange(onPremServers.Select(workspaceInfo => new WorkspaceInfoViewModel(
                                                           workspaceInfo.GetVaultGUID(),
                                                           workspaceInfo.GetHRID(),
                                                           LocationType.OnPremServer)));

                  // Assigning through the property instead of the field raises the notifications
                  // that drive State and the library view models' Refresh.
                  AvailableWorkSpaces = result;
              }, CancellationToken.None, continueOnCapturedContext: true);
    }

    /// <summary>
    /// Used only as the retry signal for the policy above.
    /// </summary>
    private class WorkspaceNotReadyException : Exception { }

    public void Refresh()
    {
        string vaultGuid = ServerHelper.CurrentVault.GetVaultGUID();
        // GUIDs are compared ignoring case, so an id returned in a different letter case still
        // matches.
        IWorkspaceInfoViewModel workspaceFromServerList = AvailableWorkSpaces.FirstOrDefault(
            workspaceInfo => workspaceInfo.WorkspaceId.Equals(
                vaultGuid, StringComparison.InvariantCultureIgnoreCase));
        // If the current vault is not in the list, the connection flags and the dialog's current
        // library stay unchanged.
        if (workspaceFromServerList == null)
            return;

        LibraryDialogVM.SetCurrentLibraryByType(workspaceFromServerList.LocationType, LibraryItemType.None);
        // Clearing every flag first leaves exactly one entry, the matched one, marked connected.
        AvailableWorkSpaces.ForEach(workspaceInfo => workspaceInfo.IsConnected = false);
        workspaceFromServerList.IsConnected = true;
        RaisePropertyChanged(nameof(State));
    }

    /// <summary>
    /// The checks run in a fixed order: the on-prem connection before any connection, and an empty
    /// list before the list contents. For example, with no connection and a list holding only
    /// on-prem servers, the result is IsNotConnectedToOnPrem. Add one workspace and it becomes
    /// IsNotConnectedToWorkspace.
    /// </summary>
    private ConnectionState GetConnectionState()
    {
        if (ServerHelper.IsOnPremConnected)
            return ConnectionState.OnPremConnected;

        if (ServerHelper.IsConnected)
            return ConnectionState.WorkspaceConnected;

        if (!AvailableWorkSpaces.Any())
            return ConnectionState.ActivateWorkspace;

        if (AvailableWorkSpaces.All(workspaceInfo => workspaceInfo.LocationType == LocationType.OnPremServer))
            return ConnectionState.IsNotConnectedToOnPrem;

        return ConnectionState.IsNotConnectedToWorkspace;
    }
}
