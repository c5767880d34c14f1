/*
 * Drives the main collaboration panel. It reads version-control status, the latest revision and
 * the collaboration regions from the repository and exposes them as bindable properties and
 * commands. The constructor registers three messenger handlers and loads all three areas. After
 * that, the handlers, the view-notification overrides and the commands each re-read only the parts
 * they affect. Any action that alters the board view raises ViewStateChanged so listeners can
 * redraw. The painter is fetched from the repository after the base painter is initialized, and
 * cleared before the base reset.
 */
using Melnotro.Controls.Wpf;
using Melnotro.PCB.CollaborateMerge.Module.Messages;
using Melnotro.PCB.CollaborateMerge.Module.Models;
using Melnotro.PCB.CollaborateMerge.Module.Repository;
using Infrastructure.Messaging.Interfaces;
using PCBInterfaces;
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Melnotro.PCB.CollaborateMerge.Module.ViewModels.ChildViewModels;

public sealed class MainViewModel : RegionsViewModel, IViewNotificationHandler
{
    /// <summary>
    /// Milliseconds each await yields in RefreshVcs and MarkRegion, letting the dispatcher render
    /// the busy flags before the synchronous repository calls run.
    /// </summary>
    private const int UIUpdateDelay = 100;
    
    private ChangesInfoViewModel? latestRevision;
    private string? versionControlStatus;
    private string? versionControlStatusDescription;
    private bool isUpToDataStatus;

    private bool canUpdateToHeadRevision;
    private bool isInMarkingProcess;
    private bool isRefreshing;

    private ICommand? markRegionCommand;
    private ICommand? clearAllRegionsCommand;
    private ICommand? navigateToHistoryCommand;
    private ICommand? updateVcsStatusCommand;
    private ICommand? cancelMarkRegionCommand;
    private ICommand? updateToHeadRevisionCommand;
    private IPCBDifferenceMapPainter? painter;

    public event EventHandler? ViewStateChanged;

    public MainViewModel(
        ICollaborateMergeRepository repository,
        IMessenger messenger) : base(repository, messenger)
    {
        Initialize();
    }

    private void Initialize()
    {
        // Each handler re-reads only what its message can affect: new changes touch the revision
        // and status, while collaboration changes also touch the regions and the cancel-command
        // state.
        Messenger.Register<NewChangesAvailableMessage>(this, OnNewMessageAvailable);
        Messenger.Register<CollaborationInfoChangedMessage>(this, OnCollaborationInfoChanged);
        Messenger.Register<UpdateDocumentStateMessage>(this, OnUpdateDocumentStateMessage);
        // Loads revision, status and regions so every binding has a value before the view first
        // renders.
        UpdateLatestRevision();
        UpdateVcsStatus();
        UpdateRegionInfo();
    }

    public override ViewModelKind Kind => ViewModelKind.Main;

    public ChangesInfoViewModel? LatestRevision
    {
        get => latestRevision;
        set => Set(ref latestRevision, value);
    }

    public string? VersionControlStatus
    {
        get => versionControlStatus;
        set => Set(ref versionControlStatus, value);
    }

    public string? VersionControlStatusDescription
    {
        get => versionControlStatusDescription;
        set => Set(ref versionControlStatusDescription, value);
    }

    /// <summary>
    /// Computed from VersionControlStatusDescription with no backing field, so UpdateVcsStatus
    /// raises its change notice by hand.
    /// </summary>
    public bool IsStatusDescriptionExist => !string.IsNullOrEmpty(VersionControlStatusDescription);

    public bool IsUpToDataStatus
    {
        get => isUpToDataStatus;
        set => Set(ref isUpToDataStatus, value);
    }

    public bool CanUpdateToHeadRevision
    {
        get => canUpdateToHeadRevision;
        set => Set(ref canUpdateToHeadRevision, value);
    }

    public bool IsInMarkingProcess
    {
        get => isInMarkingProcess;
        set => Set(ref isInMarkingProcess, value);
    }

    public bool IsRefreshing
    {
        get => isRefreshing;
        set => Set(ref isRefreshing, value);
    }

    /// <summary>
    /// Has no backing field: the flag lives in the repository and is read back on every get, so the
    /// setter raises the notice itself after writing.
    /// </summary>
    public bool ShowRegions
    {
        get => Repository.GetShowRegions();
        set
        {
            Repository.SetShowRegions(value);
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Commands are created on first access and then reused, so the RaiseCanExecuteChanged calls
    /// made through the casts reach the same instance the view bound to.
    /// </summary>
    public ICommand MarkRegionCommand => markRegionCommand ??= new SimpleCommand(MarkRegion);
    public ICommand ClearAllRegionsCommand => clearAllRegionsCommand ??= new SimpleCommand(ClearAllRegions, CanClearAllRegions);
    public ICommand NavigateToHistoryCommand => navigateToHistoryCommand ??= new SimpleCommand(NavigateToHistory);
    public ICommand UpdateVcsStatusCommand => updateVcsStatusCommand ??= new SimpleCommand(RefreshVcs, CanRefreshVcs);
    public ICommand CancelMarkRegionCommand => cancelMarkRegionCommand ??= new SimpleCommand(CancelMarkRegion, CanCancelMarkRegion);
    public ICommand UpdateToHeadRevisionCommand => updateToHeadRevisionCommand ??= new SimpleCommand(UpdateToHeadRevision);

    public IPCBDifferenceMapPainter? Painter
    {
        get => painter;
        set => Set(ref painter, value);
    }

    /// <summary>
    /// async void because it runs from a command and nobody awaits it; while IsRefreshing is true,
    /// CanRefreshVcs reports false for UpdateVcsStatusCommand.
    /// </summary>
    private async void RefreshVcs()
    {
        IsRefreshing = true;
        try
        {
            await Task.Delay(UIUpdateDelay);
            // The refresh must come before the reads below, which take status and latest changes
            // from the repository; the history view is then told to reload through
            // UpdateHistoryMessage.
            Repository.RefreshVcsStatus();
            UpdateVcsStatus();
            UpdateLatestRevision();
            Messenger.Send(new UpdateHistoryMessage(this));
            await Task.Delay(UIUpdateDelay);
        }
        finally
        {
            // Runs even if the repository throws, so the flag is cleared and the command
            // re-evaluated rather than left disabled.
            IsRefreshing = false;
            (UpdateVcsStatusCommand as SimpleCommand)?.RaiseCanExecuteChanged();
        }
    }

    private bool CanRefreshVcs()
    {
        return !IsRefreshing;
    }

    /// <summary>
    /// Moving to the head revision changes the board, so the view redraws and the latest-revision
    /// item is rebuilt from the repository.
    /// </summary>
    private void UpdateToHeadRevision()
    {
        Repository.UpdateToHeadRevision();
        UpdateViewState();
        UpdateLatestRevision();
    }

    public void UpdateViewState()
    {
        ViewStateChanged?.Invoke(this, EventArgs.Empty);
    }

    private void CancelMarkRegion()
    {
        IsInMarkingProcess = false;
    }

    private bool CanCancelMarkRegion()
    {
        return IsInMarkingProcess;
    }

    private bool CanClearAllRegions()
    {
        return Repository.IsRegionExist();
    }

    /// <summary>
    /// The repository clears first, so the region list rebuild reads an empty set, and
    /// CanClearAllRegions then reports false through IsRegionExist.
    /// </summary>
    private void ClearAllRegions()
    {
        Repository.ClearAllRegions();
        UpdateViewState();
        UpdateRegionInfo();
    }

    /// <summary>
    /// IsInMarkingProcess stays true for the whole operation, which enables
    /// CancelMarkRegionCommand; CancelMarkRegion only clears that flag and does not stop the
    /// repository call.
    /// </summary>
    private async void MarkRegion()
    {
        Debug.Assert(!IsInMarkingProcess);
        IsInMarkingProcess = true;
        try
        {
            await Task.Delay(UIUpdateDelay);
            // StartMarkRegion runs synchronously between two 100 ms yields; afterwards the view
            // redraws and the region list is rebuilt from the repository.
            Repository.StartMarkRegion();
            await Task.Delay(UIUpdateDelay);
            UpdateViewState();
            (CancelMarkRegionCommand as SimpleCommand)?.RaiseCanExecuteChanged();
            UpdateRegionInfo();
        }
        finally
        {
            // Reset even on failure, so the next MarkRegion passes the assertion at the top.
            IsInMarkingProcess = false;
        }
    }

    private void NavigateToHistory()
    {
        Messenger.Send(new ChangeViewMessage(this, ViewModelKind.History, null));
    }

    public override void Dispose()
    {
        Messenger.Unregister<NewChangesAvailableMessage>(this);
        Messenger.Unregister<CollaborationInfoChangedMessage>(this);
        base.Dispose();
    }

    /// <summary>
    /// Builds a fresh ChangesInfoViewModel on every call, or sets null when the repository returns
    /// no latest changes.
    /// </summary>
    private void UpdateLatestRevision()
    {
        var latestChanges = Repository.GetLatestChanges();
        LatestRevision = latestChanges is not null ? new ChangesInfoViewModel(latestChanges, Repository, Messenger) : null;
    }

    private void OnCollaborationInfoChanged(CollaborationInfoChangedMessage message)
    {
        UpdateRegionInfo();
        UpdateLatestRevision();
        UpdateVcsStatus();
        (CancelMarkRegionCommand as SimpleCommand)?.RaiseCanExecuteChanged();
        LatestRevision?.UpdateCanMergeState();
    }

    private void OnNewMessageAvailable(NewChangesAvailableMessage message)
    {
        UpdateLatestRevision();
        UpdateVcsStatus();
    }

    /// <summary>
    /// The backing fields are cleared without notification and IsUpToDataStatus is reset to true;
    /// the switch then sets only what the status needs. For example, UpToDateWithLocalChanges gives
    /// the up-to-date text plus the not-saved description. OutOfDate gives the out-of-date text, an
    /// empty description and IsUpToDataStatus false.
    /// </summary>
    private void UpdateVcsStatus()
    {
        var vcsStatus = Repository.GetVcsStatus();
        versionControlStatus = string.Empty;
        versionControlStatusDescription = string.Empty;
        IsUpToDataStatus = true;

        switch (vcsStatus)
        {
            case VcsStatus.UpToDate:
                VersionControlStatus = Properties.Resources.PcbCollaborateMerge_VersionControlStatus_UpToDate;
                break;
            case VcsStatus.UpToDateWithLocalChanges:
                VersionControlStatus = Properties.Resources.PcbCollaborateMerge_VersionControlStatus_UpToDate;
                VersionControlStatusDescription = Properties.Resources.PcbCollaborateMerge_VersionControlStatus_NotSaved;
                break;
            case VcsStatus.UpToDateWithLocalSavedChanges:
                VersionControlStatus = Properties.Resources.PcbCollaborateMerge_VersionControlStatus_UpToDate;
                VersionControlStatusDescription = Properties.Resources.PcbCollaborateMerge_VersionControlStatus_NotSavedToServer;
                break;
            case VcsStatus.OutOfDate:
                VersionControlStatus = Properties.Resources.PcbCollaborateMerge_VersionControlStatus_FileOutOfDate;
                IsUpToDataStatus = false;
                break;
            // Any other enum value throws after the two fields have already been cleared.
            default:
                throw new ArgumentOutOfRangeException();
        }

        CanUpdateToHeadRevision = Repository.GetCanUpdateToHeadRevision();
        // Raised on every call because the field resets above bypass Set. Without them, a
        // description cleared silently (NotSaved followed by plain UpToDate) would stay on screen,
        // and the computed IsStatusDescriptionExist would never refresh.
        OnPropertyChanged(nameof(VersionControlStatus));
        OnPropertyChanged(nameof(VersionControlStatusDescription));
        OnPropertyChanged(nameof(IsStatusDescriptionExist));
    }

    private void OnUpdateDocumentStateMessage(UpdateDocumentStateMessage message)
    {
        UpdateVcsStatus();
        // The null-conditional covers the case where no latest changes exist.
        LatestRevision?.UpdateCanMergeState();
    }

    /// <summary>
    /// The repository is notified first so the reads that follow see the new status.
    /// </summary>
    public override void OnVcsStatusChanged()
    {
        Repository.NotifyVcsStatusChanged();
        UpdateLatestRevision();
        UpdateVcsStatus();
        UpdateRegionInfo();
    }

    /// <summary>
    /// Camera, single-layer and overlay changes share one order: notify the repository, raise
    /// ViewStateChanged, then run the base handler.
    /// </summary>
    public override void OnViewCameraChanged()
    {
        Repository.NotifyViewCameraChanged();
        UpdateViewState();
        base.OnViewCameraChanged();
    }

    public override void OnViewSingleLayerModeChanged()
    {
        Repository.NotifyViewSingleLayerModeChanged();
        UpdateViewState();
        base.OnViewSingleLayerModeChanged();
    }

    public override void OnShowDifferenceOverlayChanged()
    {
        Repository.NotifyShowDifferenceOverlayChanged();
        UpdateViewState();
        base.OnShowDifferenceOverlayChanged();
    }

    /// <summary>
    /// Unlike the other view notifications, this one raises no ViewStateChanged.
    /// </summary>
    public override void OnViewCurrentLayerChanged()
    {
        Repository.NotifyViewCurrentLayerChanged();
        base.OnViewCurrentLayerChanged();
    }

    public override void ResetViewState()
    {
        // Refreshes VCS status before anything is read, then reloads revision, status and regions,
        // redraws, and lets the base reset run last.
        Repository.RefreshVcsStatus();
        UpdateLatestRevision();
        UpdateVcsStatus();
        UpdateRegionInfo();
        UpdateViewState();
        base.ResetViewState();
    }

    /// <summary>
    /// The base initializes first and the painter is then taken from the repository; ResetPainter
    /// works in the reverse order.
    /// </summary>
    public override void InitializePainter()
    {
        base.InitializePainter();
        Painter = Repository.GetCCMPanelManagerPainter();
    }

    public override void ResetPainter()
    {
        Painter = null;
        base.ResetPainter();
    }
}
