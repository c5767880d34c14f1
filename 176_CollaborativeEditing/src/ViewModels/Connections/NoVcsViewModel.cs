/*
 * Panel for ViewKind.NoVcs. It derives from neither connection base, so it has no learn-more
 * command, only HowToFixCommand, created on first read, which opens the migrate-to-Git page
 * through the repository.
 */
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using CollaborativeEditing.Enums;
using CollaborativeEditing.Interfaces;

namespace CollaborativeEditing.ViewModels.Connections;

internal class NoVcsViewModel : ChildItemViewModel
{
    private readonly IRepository repository;

    private ICommand howToFixCommand;

    public ICommand HowToFixCommand
    {
        get { return howToFixCommand ??= new SimpleCommand(OnHowToFix); }
    }

    public override ViewKind Kind => ViewKind.NoVcs;

    public NoVcsViewModel(IRepository repository)
    {
        this.repository = repository;
    }

    private void OnHowToFix()
    {
        repository.OpenA365MigrateToGitPage();
    }
}
