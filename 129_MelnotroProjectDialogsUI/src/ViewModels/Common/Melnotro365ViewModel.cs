/*
 * Works out the panel's state from the connection provider each time State is read, so provider
 * events only need to raise change notifications for the bindings to read it again. The workspace
 * list is built lazily, cached, and dropped when the provider reports the workspaces reloaded.
 * Every command forwards to the provider; creating a workspace goes through a virtual hook that
 * derived panels can replace.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.UI.Core;

namespace Melnotro.ProjectDialogs.UI.ViewModels.Common
{
    /// <summary>
    /// The cloud workspace panel of the dialogs: where the user stands (not signed in, no
    /// workspace, not connected to one, connected), the workspaces to connect to and the sign-in,
    /// sign-up, new workspace and "learn more" actions. It follows the connection's events.
    /// </summary>
    public class Melnotro365ViewModel : DialogViewModelBase
    {
        /// <summary>
        /// Null means the list is not built yet. It is filled on the first read of
        /// WorkspaceConnections and cleared by OnWorkspacesLoaded.
        /// </summary>
        private WorkspaceConnectionViewModel[] workspaceConnections;

        public Melnotro365ViewModel(IActiveConnectionProvider connectionProvider, IMainDialogService dialogService, IProjectService projectService)
        {
            ConnectionProvider = connectionProvider;
            DialogService = dialogService;
            ProjectService = projectService;

            SignInCommand = new SimpleCommand(() => ConnectionProvider.SignIn());
            SignUpCommand = new SimpleCommand(() => ConnectionProvider.SignUp());
            CreateWorkspaceCommand = new SimpleCommand(OnCreateWorkspace);
            LearnMoreCommand = new SimpleCommand(() => ConnectionProvider.OpenUrlByCurrentUser(LearnMoreUrl));

            // Login, logout and server connection changes all feed into State alone, so these
            // handlers only raise State's notification.
            ConnectionProvider.OnPortalLoggedIn += OnConnectionChanged;
            ConnectionProvider.OnPortalLoggedOut += OnConnectionChanged;
            ConnectionProvider.OnDxpServerConnectChanged += OnConnectionChanged;
            ConnectionProvider.OnWorkspacesLoaded += OnWorkspacesLoaded;
            ConnectionProvider.OnActivateWorkspaiceWaitError += OnActivateWorkspaceError;
        }

        protected IActiveConnectionProvider ConnectionProvider { get; }

        protected IMainDialogService DialogService { get; }

        protected IProjectService ProjectService { get; }

        /// <summary>The query of the "learn more" page (after the workspace host's address).</summary>
        public string LearnMoreParams { get; set; }

        /// <summary>
        /// A host ending in "/" is trimmed first: "base/" becomes "base/" + LearnMoreParams, not
        /// "base//". A null host gives "/" + LearnMoreParams.
        /// </summary>
        private string LearnMoreUrl => ConnectionProvider.GetWorkspaceHostUrl()?.TrimEnd('/') + "/" + LearnMoreParams;

        public ICommand SignInCommand { get; }

        public ICommand SignUpCommand { get; }

        public ICommand CreateWorkspaceCommand { get; }

        public ICommand LearnMoreCommand { get; }

        /// <summary>
        /// Connected wins even when the provider reports no login. Only a logged-in, unconnected
        /// user reaches the workspace check, and that check may build the workspace list.
        /// </summary>
        public virtual Melnotro365State State
        {
            get
            {
                if (ConnectionProvider.IsConnected)
                    return Melnotro365State.Connected;
                if (!ConnectionProvider.LoggedIn)
                    return Melnotro365State.NoLoggedIn;
                return WorkspaceConnections.Any() ? Melnotro365State.NotConnectionToWorkspace : Melnotro365State.NoWorkspace;
            }
        }

        /// <summary>The workspaces to connect to; asked for again when they are (re)loaded.</summary>
        public WorkspaceConnectionViewModel[] WorkspaceConnections => workspaceConnections ??= GetWorkspaceConnectionViewModels();

        /// <summary>
        /// A null workspace list from the provider becomes an empty array, so State reports no
        /// workspace instead of throwing.
        /// </summary>
        protected virtual WorkspaceConnectionViewModel[] GetWorkspaceConnectionViewModels() =>
            (ConnectionProvider.GetWorkspaces() ?? new Interfaces.Dto.WorkspaceConnectionInfo[0])
                .Select(info => new WorkspaceConnectionViewModel(info, ConnectionProvider)).ToArray();

        protected virtual void OnCreateWorkspace()
        {
            ConnectionProvider.AddNewWorkspace();
        }

        protected virtual void OnWorkspacesLoaded(object sender, EventArgs e)
        {
            // The cache is cleared before the notification, so bindings that read
            // WorkspaceConnections again get a rebuilt list. State is raised too because it
            // depends on that list.
            workspaceConnections = null;
            OnPropertyChanged(nameof(WorkspaceConnections));
            OnPropertyChanged(nameof(State));
        }

        /// <summary>
        /// An activation error changes nothing cached; it only makes State be read again.
        /// </summary>
        protected virtual void OnActivateWorkspaceError(object sender, EventArgs e)
        {
            OnPropertyChanged(nameof(State));
        }

        private void OnConnectionChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(nameof(State));
        }
    }
}
