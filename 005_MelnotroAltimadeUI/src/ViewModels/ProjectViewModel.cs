/*
 * Presents a project's connection state, its available workspace connections and, once connected,
 * its estimated-quote and submitted-orders child view models. SetProjectInfo or
 * UpdateConnectionState must run first. Both rebuild the workspace list from the repository and
 * raise change notifications for the computed properties. Those properties hold no state of their
 * own and are recomputed from the repository and the list on every read. The child view models are
 * created only while the repository reports a connected state, and the commands forward directly
 * to repository dialogs and pages.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Infrastructure.Messaging.Interfaces;
using Melnotro.Altimade.Contracts.Enums;
using Melnotro.Altimade.Contracts.Repositories;
using Melnotro.Altimade.UI.Infrastructure.ViewModels;
using Melnotro.Altimade.Contracts.Model;
using Melnotro.Altimade.Contracts.Model.Workspaces;
using System.Collections.Generic;
using System.Windows.Data;
using System;

namespace Melnotro.Altimade.UI.ViewModels;

public class ProjectViewModel : ViewModelBase, IProjectViewModel
{
    private readonly IRepository repository;
    /// <summary>
    /// Readonly and only ever cleared and refilled, so the view created over it in the constructor
    /// stays valid.
    /// </summary>
    private readonly ObservableCollectionEx<WorkspaceConnectionViewModel> workspaces = [];
    private IProjectInfo projectInfo;
    private ICommand signInCommand;
    private ICommand signUpCommand;
    private ICommand learnMoreCommand;
    private ICommand createWorkspaceCommand;
    private ICommand makeAvailableOnlineCommand;
    private bool isLoading;
    private SubmittedOrdersViewModel submittedOrders;
    private EstimatedQuoteViewModel estimatedQuote;
    private bool isPcbDocumentActivated;
        
    public ProjectViewModel(IRepository repository, IMessenger messenger)
        : base(messenger)
    {
        this.repository = repository;            
        WorkspaceView = CollectionViewSource.GetDefaultView(workspaces);
    }   
        
    /// <summary>
    /// The repository is asked on each read, so callers must raise this property's change
    /// notification themselves.
    /// </summary>
    public ConnectionState ConnectionState => repository.GetConnectionState(projectInfo);

    public ICommand SignInCommand => signInCommand ?? (signInCommand = new SimpleCommand(OnSignIn));

    public ICommand SignUpCommand => signUpCommand ?? (signUpCommand = new SimpleCommand(OnSignUp));

    public ICommand LearnMoreCommand => learnMoreCommand ?? (learnMoreCommand = new SimpleCommand(OnLearnMore));
    
    public ICommand CreateWorkspaceCommand => createWorkspaceCommand ?? (createWorkspaceCommand = new SimpleCommand(OnCreateWorkspace));

    public ICommand MakeAvailableOnlineCommand => makeAvailableOnlineCommand ?? (makeAvailableOnlineCommand = new SimpleCommand(OnMakeAvailableOnline));

    public bool IsLoading
    {
        get => isLoading;
        set => Set(ref isLoading, value);
    }

    public ICollectionView WorkspaceView { get; }
        
    public SubmittedOrdersViewModel SubmittedOrders
    {
        get => submittedOrders;
        set => Set(ref submittedOrders, value);
    }
        
    public EstimatedQuoteViewModel EstimatedQuote
    {
        get => estimatedQuote;
        set => Set(ref estimatedQuote, value);
    }

    
    public void SetProjectInfo(IProjectInfo info)
    {
        this.projectInfo = info;
        UpdateAvailableWorkspaces();
        OnPropertyChanged(nameof(ConnectionState));
        OnPropertyChanged(nameof(SingleWorkspaceConnection));
        OnPropertyChanged(nameof(ShowSingleWorkspace));
        OnPropertyChanged(nameof(IsWorkspace));
            
        OnPropertyChanged(nameof(ActiveWorkspaceConnectionType));
            
        // When connected, fresh child view models are built for this project even if ones already
        // exist. When not connected, any earlier ones stay in place.
        if (ConnectionState == ConnectionState.Connected)
        {
            EstimatedQuote = new EstimatedQuoteViewModel(info, repository, Messenger);
            EstimatedQuote.LoadData();

            SubmittedOrders = new SubmittedOrdersViewModel(info, repository, Messenger);
            SubmittedOrders.LoadData();
        }
    }

    public void UpdateConnectionState()
    {
            
        // Unlike SetProjectInfo, existing child view models are refreshed rather than replaced;
        // they are created only if missing.
        if (ConnectionState == ConnectionState.Connected)
        {
            if (EstimatedQuote == null)
            {
                EstimatedQuote = new EstimatedQuoteViewModel(projectInfo, repository, Messenger);
                EstimatedQuote.LoadData();
            }
            else
            {
                EstimatedQuote.RefreshData();
            }

            if (SubmittedOrders == null)
            {
                SubmittedOrders = new SubmittedOrdersViewModel(projectInfo, repository, Messenger);
                SubmittedOrders.LoadData();
            }
            else
            {
                SubmittedOrders.RefreshData();
            }
        }
            
        // Workspaces are rebuilt before the notifications, so bindings read the new list.
        UpdateAvailableWorkspaces();
        OnPropertyChanged(nameof(ConnectionState));
        OnPropertyChanged(nameof(SingleWorkspaceConnection));
        OnPropertyChanged(nameof(ShowSingleWorkspace));
        OnPropertyChanged(nameof(IsWorkspace));
        OnPropertyChanged(nameof(ActiveWorkspaceConnectionType));
    }

    public bool IsPcbDocumentActivated
    {
        get => isPcbDocumentActivated;
        set => Set(ref isPcbDocumentActivated, value);
    }

    public void UpdateOutdatedStateIfRequired()
    {
        EstimatedQuote?.UpdateOutdatedStateIfRequired();
    }
        
    /// <summary>
    /// Reads the SingleWorkspaceConnection getter, which can construct a new view model.
    /// </summary>
    public bool ShowSingleWorkspace => SingleWorkspaceConnection != null;

    public WorkspaceConnectionViewModel SingleWorkspaceConnection
    {
        get
        {
            // With a project server GUID, a matching cached workspace is returned, compared
            // case-insensitively. With no match, a new view model is built from the repository
            // each time the getter runs.
            var projectVaultGuid = projectInfo?.ServerGUID;
            if (!string.IsNullOrEmpty(projectVaultGuid))
            {
                var cachedWorkspace = workspaces.FirstOrDefault(w => w.Id.Equals(projectVaultGuid, StringComparison.OrdinalIgnoreCase));
                if (cachedWorkspace != null)
                {
                    return cachedWorkspace;
                }
                else
                {
                    return new WorkspaceConnectionViewModel(repository.CreateWorkspaceConnection(projectInfo), repository);
                }
            }                
            
            // Without a GUID, a single workspace is shown only when exactly one is available; for
            // example, two entries give null.
            return workspaces.Count == 1 ? workspaces.FirstOrDefault() : null;
        }
    }
    
    public bool IsWorkspace => repository.IsCurrentConnectionWorkspace();
    
    public WorkspaceConnectionType ActiveWorkspaceConnectionType
    {
        get
        {
            if (IsWorkspace)
                return WorkspaceConnectionType.Cloud;

            // Falls back to Legacy when the connected workspace GUID matches none of the listed
            // workspaces.
            if (workspaces.FirstOrDefault(x => x.Id.Equals(repository.GetConnectedWorkspaceGuid(), StringComparison.OrdinalIgnoreCase)) == null)
                // Disconnected -> Show Legacy messages
                return WorkspaceConnectionType.Legacy;

            return WorkspaceConnectionType.Altimade;
        }
    }
    
    public void UpdateAvailableWorkspaces()
    {
        // Clear runs outside the suppression block, so its own change event still fires, while the
        // additions are batched inside the block.
        workspaces.Clear();

        IList<IWorkspaceConnectionInfo> availableWorkspaces = repository.GetAvailableWorkspaceConnections();
            
        using (workspaces.DeclareSuppressChangeEventsBlock())
            workspaces.AddRange(availableWorkspaces.Select(x=>new WorkspaceConnectionViewModel(x, repository)));
    }

    public void ChangeUnitSystem()
    {
        // Only the estimated quote reacts to a unit change; submitted orders are left as they are.
        this.EstimatedQuote?.ChangeUnitSystem();
    }

    public override string GetCurrentUnitSystem()
    {
        // MainViewModel.SetCurrentView compares this value with its own unit and switches to it
        // when they differ.
        return repository.GetCurrentProjectUnitSystem(projectInfo);
    }

    private void OnSignIn()
    {
        repository.ShowSignInDialog();
    }

    private void OnSignUp()
    {
        repository.ShowSignUpDialog();
    }

    private void OnLearnMore()
    {
        repository.OpenA365LearnMorePage();
    }
        
    private void OnCreateWorkspace()
    {
        repository.ShowCreateWorkspaceDialog();
    }

    private void OnMakeAvailableOnline()
    {
        // Passes the connection type as computed at the moment the command runs.
        repository.ShowMakeAvailableOnlineDialog(ActiveWorkspaceConnectionType);
    }    
}
