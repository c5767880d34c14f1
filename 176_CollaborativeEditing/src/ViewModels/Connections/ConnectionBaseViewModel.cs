/*
 * Base for connection-state panels. It stores the repository and exposes LearnMoreCommand, which
 * is created on first read, reused afterward, and calls the repository's OpenA365LearnMorePage.
 */
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using CollaborativeEditing.Interfaces;

namespace CollaborativeEditing.ViewModels.Connections;

public abstract class ConnectionBaseViewModel : ChildItemViewModel
{
    private readonly IRepository repository;

    private ICommand learnMoreCommand;

    protected ConnectionBaseViewModel(IRepository repository)
    {
        this.repository = repository;
    }

    public IRepository Repository => repository;

    public ICommand LearnMoreCommand
    {
        get { return learnMoreCommand ??= new SimpleCommand(OnLearnMore); }
    }

    private void OnLearnMore()
    {
        repository.OpenA365LearnMorePage();
    }
}
