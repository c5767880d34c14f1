using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Infrastructure.Messaging.Interfaces;
using Melnotro.Controls.Wpf;
using CollaborativeEditing.Enums;
using CollaborativeEditing.Interfaces;
using CollaborativeEditing.Interfaces.VCS;
using CollaborativeEditing.Interfaces.ViewModels;
using CollaborativeEditing.Models.Parameters;
using CollaborativeEditing.Notifications;
using CollaborativeEditing.ViewModels.Connections;
using CollaborativeEditing.ViewModels.MergeAndCompare;
using CollaborativeEditing.ViewModels.Processing;

namespace CollaborativeEditing.ViewModels;

/// <summary>
/// The panel of one board (or project): the state it is in, one child view model per state,
/// made when first entered. A move leaves the current state (OnMoveFrom) and enters the new one
/// with its parameters (OnMove); the connection state picks the state from the sign-in, the
/// workspace and the board's VCS status.
/// </summary>
public class CollaborativeEditingViewModel : NotifyPropertyChangedBase, ICollaborativeEditingViewModel
{
    private readonly IRepository repository;
    private readonly IMessenger messenger;
    private readonly NotificationPopupManager notificationPopupManager;
    private readonly Dictionary<ViewKind, IChildViewModel> children = new Dictionary<ViewKind, IChildViewModel>();
    private IChildViewModel currentChild;
    private bool isInProcess;

    public CollaborativeEditingViewModel(IRepository repository, IMessenger messenger, NotificationPopupManager notificationPopupManager)
    {
        this.repository = repository;
        this.messenger = messenger;
        this.notificationPopupManager = notificationPopupManager;
    }

    public IChildViewModel CurrentChild { get => currentChild; private set => Set(ref currentChild, value); }

    public ViewKind CurrentKind => CurrentChild?.Kind ?? ViewKind.None;

    public bool IsProcessing { get => isInProcess; private set => Set(ref isInProcess, value); }

    private IChildViewModel GetChild(ViewKind kind)
    {
        if (!children.TryGetValue(kind, out var child))
        {
            child = CreateChild(kind);
            children.Add(kind, child);
        }

        return child;
    }

    private IChildViewModel CreateChild(ViewKind kind)
    {
        switch (kind)
        {
            case ViewKind.NoPcbSelected: return new NoPcbSelectedViewModel(repository);
            case ViewKind.NoLoggedIn: return new NotLoggedInViewModel(repository);
            case ViewKind.NoWorkspace: return new CreateWorkSpaceViewModel(repository);
            case ViewKind.NoVcs: return new NoVcsViewModel(repository);
            case ViewKind.NotConnectionToWorkspace: return new NotConnectionToWorkspaceViewModel(repository);
            case ViewKind.NotSupportedVcs: return new NotSupportedVcsViewModel(repository);
            case ViewKind.LocalProject: return new LocalProjectViewModel(repository);
            case ViewKind.Process:
            case ViewKind.ComparisonProcess: return new ProcessViewModel(repository, kind);
            case ViewKind.ReadyToCompare: return new ReadyToCompareViewModel(this, repository);
            case ViewKind.Compared: return new MergeAndComparePanelViewModel(this, repository, messenger);
            case ViewKind.UpToDate: return new UpToDateViewModel();
            case ViewKind.MergedLocally: return new MergedLocallyViewModel(repository);
            case ViewKind.LocalChanges: return new LocalChangesViewModel(repository);
            case ViewKind.ConflictPrevention: return new ConflictPreventionViewModel(repository);
            case ViewKind.ConflictDetected: return new ConflictDetectedViewModel(repository);
            default: return new NoProjectSelectedViewModel(repository);
        }
    }

    public void MoveToState(ViewKind viewKind, BaseStateParameters state = null)
    {
        var child = GetChild(viewKind);
        currentChild?.OnMoveFrom();
        CurrentChild = child;
        RaisePropertyChanged(nameof(CurrentKind));
        child.OnMove(state);
    }

    /// <summary>
    /// Under the panel's dispatcher the move runs after the caller's pending work (the process
    /// begun, the panel shown); with no dispatcher it runs at once.
    /// </summary>
    public async Task MoveToStateAsync(ViewKind viewKind, BaseStateParameters state = null)
    {
        if (SynchronizationContext.Current != null)
        {
            await Task.Yield();
        }

        MoveToState(viewKind, state);
    }

    public void UpdateConnectionState(IRevisionInfo revision = null)
    {
        // A comparison shown or running stays on screen until it is left.
        if (CurrentKind is ViewKind.Compared or ViewKind.ComparisonProcess or ViewKind.Process || repository.IsInCompareProcess())
        {
            if (CurrentKind == ViewKind.Compared)
            {
                UpdateRefreshAvailable(GetBoardPath(), false);
            }

            return;
        }

        switch (repository.GetConnectionState(repository.GetProjectInfo()))
        {
            case ConnectionState.NoLoggedIn:
                MoveToState(ViewKind.NoLoggedIn);
                return;
            case ConnectionState.NoWorkspace:
                MoveToState(ViewKind.NoWorkspace);
                return;
            case ConnectionState.NotConnectionToWorkspace:
                MoveToState(ViewKind.NotConnectionToWorkspace);
                return;
            case ConnectionState.LocalProject:
                MoveToState(ViewKind.LocalProject);
                return;
            case ConnectionState.NoProjectSelected:
                MoveToState(ViewKind.NoPcbSelected);
                return;
        }

        if (string.IsNullOrEmpty(GetBoardPath()))
        {
            MoveToState(ViewKind.NoPcbSelected);
            return;
        }

        var lastRevision = revision ?? repository.GetLastRevisionInfoFromCache();
        if (repository.IsMergedLocally())
        {
            MoveToState(ViewKind.MergedLocally);
        }
        else if (repository.IsLocalConflict())
        {
            MoveToState(ViewKind.ConflictDetected, new RevisionStateParameters(lastRevision));
        }
        else if (repository.IsConflictPrevention())
        {
            MoveToState(ViewKind.ConflictPrevention, new RevisionStateParameters(lastRevision));
        }
        else if (repository.IsModified() && !repository.IsOutOfDate())
        {
            MoveToState(ViewKind.LocalChanges, new RevisionStateParameters(lastRevision));
        }
        else if (repository.IsOutOfDate())
        {
            MoveToState(ViewKind.ReadyToCompare, new CompareStateParameters(lastRevision));
        }
        else
        {
            MoveToState(ViewKind.UpToDate);
        }
    }

    public void ResetComparisionState()
    {
        repository.ResetGraphics();
        if (CurrentKind == ViewKind.Compared)
        {
            currentChild.OnMoveFrom();
            CurrentChild = null;
        }

        UpdateConnectionState();
    }

    public void SetSourceBoard(string sourcePath) => repository.SetSourceBoard(sourcePath);

    public string GetBoardPath() => repository.GetBoardPath();

    public void UpdateRefreshAvailable(string documentPath, bool localModification)
    {
        (GetCompared())?.UpdateRefreshStatus(documentPath, localModification, false);
    }

    private MergeAndComparePanelViewModel GetCompared()
    {
        return children.TryGetValue(ViewKind.Compared, out var child) ? child as MergeAndComparePanelViewModel : null;
    }

    public void SetViewConfigIs3D(bool value)
    {
        repository.ViewConfigIs3D = value;
    }

    public void SetShowAllOrOnlyWithCurrentLayer() => repository.SetShowAllOrOnlyWithCurrentLayer();

    public void Reset()
    {
        ClosePopup();
        if (repository.IsInCompareProcess())
        {
            repository.CancelCompareExecution();
        }

        repository.ResetGraphics();
        currentChild?.OnMoveFrom();
        CurrentChild = null;
        children.Clear();
    }

    public void ClosePopup()
    {
        notificationPopupManager?.ClosePopupIfShown(GetBoardPath(), false);
    }

    /// <summary>While a key is held over the compared board, the state before is shown.</summary>
    public void ProcessKeyDown(int key)
    {
        var compared = GetCompared();
        if (CurrentKind == ViewKind.Compared && compared != null && compared.HasBeenCompared)
        {
            compared.ShowStateBefore = true;
        }
    }

    public void ProcessKeyUp(int key)
    {
        var compared = GetCompared();
        if (compared != null && compared.ShowStateBefore)
        {
            compared.ShowStateBefore = false;
        }
    }

    public bool IsInProcess() => IsProcessing;

    public void BeginProcess() => IsProcessing = true;

    public void EndProcess() => IsProcessing = false;

    /// <summary>A saved board refreshes its comparison, or its state when not compared.</summary>
    public void ProcessDocumentSaved()
    {
        if (CurrentKind == ViewKind.Compared)
        {
            UpdateRefreshAvailable(GetBoardPath(), true);
            return;
        }

        UpdateConnectionState();
    }
}
