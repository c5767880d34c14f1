using System;
using System.Windows.Input;
using Infrastructure.Messaging.Interfaces;
using Melnotro.Controls.Wpf;
using Melnotro.PCB.CollaborateMerge.Module.Messages;
using Melnotro.PCB.CollaborateMerge.Module.Models;
using Melnotro.PCB.CollaborateMerge.Module.Repository;

namespace Melnotro.PCB.CollaborateMerge.Module.ViewModels.ChildViewModels;

/// <summary>
/// A revision of the board's history: who saved it, when and with which comment; its merge
/// switches the panel to the merge view of this revision, offered while the engine can merge.
/// </summary>
public class ChangesInfoViewModel : NotifyPropertyChangedBase
{
    private readonly ChangesInfo changesInfo;
    private readonly ICollaborateMergeRepository repository;
    private readonly IMessenger messenger;
    private bool canMerge;
    private SimpleCommand? mergeCommand;

    public ChangesInfoViewModel(ChangesInfo changesInfo, ICollaborateMergeRepository repository, IMessenger messenger)
    {
        this.changesInfo = changesInfo;
        this.repository = repository;
        this.messenger = messenger;
        UpdateCanMergeState();
    }

    public string Author => changesInfo.Author;

    public string Description => changesInfo.Description;

    public DateTimeOffset Date => changesInfo.Date;

    public bool CanMerge { get => canMerge; private set => Set(ref canMerge, value); }

    public ICommand MergeCommand => mergeCommand ??= new SimpleCommand(Merge, () => CanMerge);

    public ChangesInfo GetSourceObject() => changesInfo;

    public void UpdateCanMergeState()
    {
        CanMerge = repository.CanMergeRevision();
        mergeCommand?.RaiseCanExecuteChanged();
    }

    private void Merge()
    {
        messenger.Send(new ChangeViewMessage(this, ViewModelKind.Merge, this));
    }
}
