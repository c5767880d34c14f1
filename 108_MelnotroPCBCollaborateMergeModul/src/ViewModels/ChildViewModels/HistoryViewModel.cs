using System.Collections.ObjectModel;
using System.Windows.Input;
using Infrastructure.Messaging.Interfaces;
using Melnotro.Controls.Wpf;
using Melnotro.PCB.CollaborateMerge.Module.Messages;
using Melnotro.PCB.CollaborateMerge.Module.Models;
using Melnotro.PCB.CollaborateMerge.Module.Repository;

namespace Melnotro.PCB.CollaborateMerge.Module.ViewModels.ChildViewModels;

/// <summary>
/// The history page (not in the first commit; written from the main page's switch to it and the
/// history view): the board's revisions, newest first as the engine lists them, each of which can
/// be merged; reloaded when the main page refreshes the VCS status.
/// </summary>
public sealed class HistoryViewModel : ChildItemViewModel
{
    private readonly ICollaborateMergeRepository repository;
    private ICommand? navigateToMainCommand;

    public HistoryViewModel(ICollaborateMergeRepository repository, IMessenger messenger) : base(messenger)
    {
        this.repository = repository;
        Messenger.Register<UpdateHistoryMessage>(this, _ => UpdateHistory());
        UpdateHistory();
    }

    public override ViewModelKind Kind => ViewModelKind.History;

    public ObservableCollection<ChangesInfoViewModel> History { get; } = new();

    public ICommand NavigateToMainCommand => navigateToMainCommand ??= new SimpleCommand(() => Messenger.Send(new ChangeViewMessage(this, ViewModelKind.Main, null)));

    private void UpdateHistory()
    {
        History.Clear();
        foreach (var changes in repository.GetChangesHistory())
        {
            History.Add(new ChangesInfoViewModel(changes, repository, Messenger));
        }
    }

    /// <summary>As on the main page, the engine hears of the new status before the list is read again.</summary>
    public override void OnVcsStatusChanged()
    {
        repository.NotifyVcsStatusChanged();
        UpdateHistory();
    }

    public override void ResetViewState() => UpdateHistory();

    public override void Dispose() => Messenger.Unregister<UpdateHistoryMessage>(this);
}
