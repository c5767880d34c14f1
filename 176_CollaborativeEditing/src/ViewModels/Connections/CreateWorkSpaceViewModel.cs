/*
 * Panel for ViewKind.NoWorkspace. On top of the inherited learn-more command it adds
 * CreateWorkspaceCommand, created on first read, which asks the repository to show its
 * create-workspace dialog.
 */
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using CollaborativeEditing.Enums;
using CollaborativeEditing.Interfaces;

namespace CollaborativeEditing.ViewModels.Connections;

internal class CreateWorkSpaceViewModel : ConnectionBaseViewModel
{
    private ICommand createWorkspaceCommand;

    public CreateWorkSpaceViewModel(IRepository repository) : base(repository)
    {
    }

    public override ViewKind Kind => ViewKind.NoWorkspace;

    public ICommand CreateWorkspaceCommand
    {
        get { return createWorkspaceCommand ??= new SimpleCommand(OnCreateWorkspace); }
    }

    private void OnCreateWorkspace()
    {
        Repository.ShowCreateWorkspaceDialog();
    }
}
