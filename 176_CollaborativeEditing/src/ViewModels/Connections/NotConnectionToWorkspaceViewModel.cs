/*
 * Panel for ViewKind.NotConnectionToWorkspace that lists the available workspaces and, where it
 * can, singles one out for the current project. On each move it caches the project info, lets the
 * base rebuild the list, and then announces the derived properties again.
 */
using System;
using System.Linq;
using CollaborativeEditing.Enums;
using CollaborativeEditing.Interfaces;
using CollaborativeEditing.Interfaces.Workspace;
using CollaborativeEditing.Models.Parameters;
using CollaborativeEditing.ViewModels.Connections.Items;

namespace CollaborativeEditing.ViewModels.Connections;

internal class NotConnectionToWorkspaceViewModel : WorkSpacesBaseViewModel
{
    private IProjectInfo projectInfo;
    public override ViewKind Kind => ViewKind.NotConnectionToWorkspace;

    public NotConnectionToWorkspaceViewModel(IRepository repository)
        : base(repository)
    {
    }

    public bool ShowSingleWorkspace => SingleWorkspaceConnection != null;

    /// <summary>
    /// When the project has a ServerGUID, this returns the listed workspace whose Id matches it
    /// ignoring case, or otherwise a new item built from the project info on every read. Without a
    /// GUID it returns the single listed workspace when there is exactly one, and null otherwise.
    /// </summary>
    public WorkspaceConnectionViewModel SingleWorkspaceConnection
    {
        get
        {
            string projectVaultGuid = projectInfo?.ServerGUID;

            if (!string.IsNullOrEmpty(projectVaultGuid))
            {
                WorkspaceConnectionViewModel connection = Workspaces.FirstOrDefault(
                    w => w.Id.Equals(projectVaultGuid, StringComparison.OrdinalIgnoreCase));
                if (connection is not null)
                {
                    return connection;
                }

                return new WorkspaceConnectionViewModel(Repository.CreateWorkspaceConnection(projectInfo), Repository);
            }

            return Workspaces.Count == 1 ? Workspaces.FirstOrDefault() : null;
        }
    }

    public WorkspaceConnectionType ActiveWorkspaceConnectionType => Repository.ActiveWorkspaceConnectionType;

    public override void OnMove(BaseStateParameters source)
    {
        // The project info must be stored before the notifications below cause
        // SingleWorkspaceConnection to be read again.
        projectInfo = Repository.GetProjectInfo();
        base.OnMove(source);

        OnPropertyChanged(nameof(SingleWorkspaceConnection));
        OnPropertyChanged(nameof(ShowSingleWorkspace));
        OnPropertyChanged(nameof(ActiveWorkspaceConnectionType));
    }
}
