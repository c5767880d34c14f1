using System;
using Infrastructure.Messaging.Interfaces;
using Melnotro.Controls.Wpf;
using Melnotro.PCB.CollaborateMerge.Module.Messages;
using Melnotro.PCB.CollaborateMerge.Module.Models;
using Melnotro.PCB.CollaborateMerge.Module.Repository;
using Melnotro.PCB.CollaborateMerge.Module.ViewModels.ChildViewModels;

namespace Melnotro.PCB.CollaborateMerge.Module.ViewModels;

/// <summary>
/// The panel's view model (not in the first commit; written from its pages' switch messages): it
/// shows one page at a time, the main page first, and makes the history and merge pages when a page
/// asks for them (a merge page with the revision to merge). A page left behind drops its board view
/// painter; the history and merge pages are disposed. The host's board view and VCS notifications
/// go to the page shown, and a panel shown again resets it.
/// </summary>
public sealed class PanelViewModel : NotifyPropertyChangedBase
{
    private readonly ICollaborateMergeRepository repository;
    private readonly IMessenger messenger;
    private ChildItemViewModel currentViewModel;

    public PanelViewModel(ICollaborateMergeRepository repository, IMessenger messenger)
    {
        this.repository = repository;
        this.messenger = messenger;
        messenger.Register<ChangeViewMessage>(this, OnChangeView);
        messenger.Register<ResetViewStateMessage>(this, _ => CurrentViewModel.ResetViewState());
        MainViewModel = new MainViewModel(repository, messenger);
        currentViewModel = MainViewModel;
        MainViewModel.InitializePainter();
    }

    public MainViewModel MainViewModel { get; }

    public ChildItemViewModel CurrentViewModel
    {
        get => currentViewModel;
        private set => Set(ref currentViewModel, value);
    }

    private void OnChangeView(ChangeViewMessage message)
    {
        ChildItemViewModel next = message.ViewModelKind switch
        {
            ViewModelKind.Main => MainViewModel,
            ViewModelKind.History => new HistoryViewModel(repository, messenger),
            ViewModelKind.Merge => new MergeViewModel(repository, messenger),
            _ => throw new ArgumentOutOfRangeException(nameof(message)),
        };

        var previous = CurrentViewModel;
        previous.ResetPainter();
        if (previous != MainViewModel)
        {
            previous.Dispose();
        }

        next.SetData(message.Data);
        next.InitializePainter();
        CurrentViewModel = next;
    }

    public void OnVcsStatusChanged() => CurrentViewModel.OnVcsStatusChanged();

    public void OnViewCameraChanged() => CurrentViewModel.OnViewCameraChanged();

    public void OnViewSingleLayerModeChanged() => CurrentViewModel.OnViewSingleLayerModeChanged();

    public void OnViewCurrentLayerChanged() => CurrentViewModel.OnViewCurrentLayerChanged();

    public void OnShowDifferenceOverlayChanged() => CurrentViewModel.OnShowDifferenceOverlayChanged();
}
