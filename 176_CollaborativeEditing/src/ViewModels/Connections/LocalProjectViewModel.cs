/*
 * Panel for ViewKind.LocalProject. Its command opens the make-available-online dialog with the
 * active connection type, and its description switches to the server wording when that type is
 * Custom.
 */
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using CollaborativeEditing.Enums;
using CollaborativeEditing.Interfaces;
using CollaborativeEditing.Interfaces.Workspace;
using CollaborativeEditing.Models.Parameters;
using SR = CollaborativeEditing.Resources.Resources;

namespace CollaborativeEditing.ViewModels.Connections;

internal class LocalProjectViewModel : WorkSpacesBaseViewModel
{
    public LocalProjectViewModel(IRepository repository) : base(repository)
    {
        this.repository = repository;
    }

    public override ViewKind Kind => ViewKind.LocalProject;

    public WorkspaceConnectionType ActiveWorkspaceConnectionType => Repository.ActiveWorkspaceConnectionType;

    private readonly IRepository repository;

    private ICommand makeAvailableOnlineCommand;

    public ICommand MakeAvailableOnlineCommand
    {
        get { return makeAvailableOnlineCommand ??= new SimpleCommand(OnMakeAvailableOnline); }
    }

    public string MakeAvailableOnlineDescription
    {
        get
        {
            return Repository.ActiveWorkspaceConnectionType == WorkspaceConnectionType.Custom
                ? SR.ViewModel_MakeAvailableOnServer
                : SR.ViewModel_MakeAvailableOnline;
        }
    }

    private void OnMakeAvailableOnline()
    {
        Repository.ShowMakeAvailableOnlineDialog(ActiveWorkspaceConnectionType);
    }

    /// <summary>
    /// Graphics are reset before the base step refreshes the workspace list. The description is
    /// announced again afterward because the active connection type it depends on may have changed.
    /// </summary>
    public override void OnMove(BaseStateParameters source)
    {
        repository.ResetGraphics();

        base.OnMove(source);

        OnPropertyChanged(nameof(MakeAvailableOnlineDescription));
    }
}
