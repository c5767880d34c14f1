/*
 * Holds a workspace id and name for display, plus a command that asks the AFS manager to log into
 * that workspace.
 */
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Rt_EDMS;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels;

public class WorkspaceInfoViewModel : NotifyPropertyChangedBase
{
    private readonly IEDMS_AFSManager manager;

    public string WorkspaceId { get; }
    
    public string WorkSpaceName { get; }

    public ICommand ConnectWorkSpaceCommand { get; }

    public WorkspaceInfoViewModel(string workspaceId, string workSpaceName, IEDMS_AFSManager manager)
    {
        this.manager = manager;
        WorkspaceId = workspaceId;
        WorkSpaceName = workSpaceName;
        
        // Each execution starts the asynchronous login for this id and does not wait for it to
        // finish.
        ConnectWorkSpaceCommand = new SimpleCommand(() => manager.LoginWorkspace_Async(WorkspaceId));
    }
}
