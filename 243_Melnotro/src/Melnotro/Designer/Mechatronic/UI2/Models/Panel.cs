/*
 * View model behind the collaboration panel, where a user creates or links a board, pulls,
 * reviews, applies or discards incoming design changes and pushes local ones. The constructor
 * satisfies its service imports and subscribes to project-change, login and notification events.
 * Initialize then supplies the host configuration and the per-session UserActionsData. Most
 * commands go through DoAction, which queues the work on the WPF dispatcher and holds
 * ActionInProgress true until it ends. PanelState picks the section the view shows, and the
 * project's acknowledgement timestamp decides whether a newer revision from the opposite domain
 * raises NewNotificationReceived.
 */
using Melnotro.Designer.Mechatronic.Contracts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using Melnotro.Designer.Mechatronic.Contracts.Design.Changes;
using Melnotro.Designer.Mechatronic.Core.Interfaces;

namespace Melnotro.Designer.Mechatronic.UI2.Models
{ 
    #region Platform Panel

    [Export(typeof(Panel))]
    public class Panel : INotifyPropertyChanged
    {
        /// <summary>
        /// Parameterless work item that DoAction queues on the dispatcher.
        /// </summary>
        private delegate void ActionDelegate();

        /// <summary>
        /// Default is the idle panel. LastRevisionExpanded is set when detection finds incoming
        /// changes, PostPanelExpanded by PushAction, and NewNotificationReceived when the opposite
        /// domain has a revision newer than the project's acknowledgement.
        /// </summary>
        public enum UiState
        {
            Default,
            LastRevisionExpanded,
            PostPanelExpanded,
            NewNotificationReceived
        }

        #region Messages

        private const string NotLoggedIn = "Not logged in";
        private const string NoChangesFound = "There are no new changes.";

        #endregion

        #region Variables

        /// <summary>
        /// These imports are filled by SatisfyImportsOnce in the constructor, which uses several of
        /// them straight away.
        /// </summary>
        [Import]
        private IProjectService projectService;
        [Import]
        private IUiService uiService;
        [Import]
        private IDocumentService documentService;
        [Import]
        private INotificationService notificationService;
        [Import]
        private IServerConnectionService serverConnectionService;
        [Import]
        private IUserActionsService userActionsService;
        [Import]
        private IRepositoryService repositoryService;
        [Import]
        private ILicensingService licensingService;
        [Import]
        private IChangeIndicationService changeIndicationService;
        [Import]
        private IApplicationSpecificServiceFactory applicationSpecificServiceFactory;

        private UiState panelState;

        /// <summary>
        /// Shared by all repository commands. LatestDesignFromRepoTimeStamp is written when a newer
        /// revision is noticed and read back whenever the project acknowledgement is updated.
        /// </summary>
        private UserActionsData userActionsData = null;
        private CollaborationUiConfiguration configuration;
        /// <summary>
        /// Domain whose revisions count as incoming. Initialize sets it; until then it keeps the
        /// enum default.
        /// </summary>
        private RepositoryDomain oppositeDomain;
        private DesignRevisionData lastRevisionOppositeDomain;
        private bool actionInProgress = false;

        private string userID = "";
        private string postcomment = "";

        #endregion

        #region Method

        public Panel()
        {
            // Must come before the subscriptions below, which dereference the imported services.
            UiFactory.ComponentCompositionServiceInstance.SatisfyImportsOnce(this);
            projectService.ProjectChanged += ProjectServiceProjectChanged;
            serverConnectionService.OnLoggedInHandler += ConnectionServiceLoggedIn;
            // Both notification events go to the same handler, which queues OnNewNotification
            // through DoAction.
            notificationService.OnNewNotificationHandler += OnNewNotificationExReceived;
            notificationService.NewNotificationEx += OnNewNotificationExReceived;
            PanelState = UiState.Default;

            // No-op defaults let these actions be invoked before a host assigns them.
            NewProjectPlatformAction = () => { };
            OpenProjectPlatformAction = () => { };
        }

        #endregion

        #region Properties

        public bool IsPlatform
        {
            get; private set;
        }

        public UiState PanelState
        {
            get { return panelState; }
            set
            {
                panelState = value;
                RaisePropertyChanged("PanelState");
            }
        }

        public bool IsConnected
        {
            // True when a current project is set, whether or not the server is reachable.
            get { return projectService.CurrentProject != null;  }
        }

        public string CurrentProjectName
        {
            get
            {
                return projectService.CurrentProject == null ? "Current project is not set" : $"Project: {projectService.CurrentProject.Name}";
            }
        }

        public string UserID
        {
            get { return userID; }
            set
            {
                if (userID != value)
                {
                    userID = value;
                    RaisePropertyChanged("UserID");
                }
            }
        }

        public bool ToolsMenuAvailable
        {
            // False until Initialize provides a configuration.
            get { return configuration == null ? false : configuration.HostApplication == HostingApplicationType.Melnotro; }
        }

        public bool LogoutAvailable
        {
            // Computed on each read. LogoutAction and the login handler raise LogoutAvailable by
            // name so that bindings query it again.
            get { return serverConnectionService != null && serverConnectionService.IsLoggedIn(); }
        }

        /// <summary>
        /// Null until Pull or ViewChanges runs detection; an empty list means nothing is incoming.
        /// </summary>
        public IList<DesignChangeItemsViewModel> DesignChanges
        {
            get; private set;
        }

        public DesignRevisionData LastRevisionOppositeDomain
        {
            get { return lastRevisionOppositeDomain; }
            private set
            {
                lastRevisionOppositeDomain = value;
                RaisePropertyChanged("LastRevisionOppositeDomain");
            }
        }

        public string PostComment
        {
            get { return postcomment; }
            set
            {
                postcomment = value;
                RaisePropertyChanged("PostComment");
            }
        }            

        public bool ActionInProgress
        {
            get { return actionInProgress; }
            private set
            {
                // Only a real change raises the event, so each true/false pair around dispatched
                // work notifies at most twice.
                if (value != actionInProgress)
                {
                    actionInProgress = value;
                    RaisePropertyChanged("ActionInProgress");
                }
            }
        }

        public Action NewProjectPlatformAction
        {
            get; set;
        }

        public Action OpenProjectPlatformAction
        {
            get; set;
        }

        #endregion

        #region Publics

        /// <summary>
        /// Must run before any command. userActionsData and configuration stay null until here, and
        /// commands such as ShowSettingsAction dereference them. The opposite domain is Mcad for
        /// Melnotro and Melnotro for any other domain.
        /// </summary>
        public void Initialize(CollaborationUiConfiguration configuration)
        {
            IsPlatform = configuration.HostApplication == HostingApplicationType.Platform;
            userActionsData = new UserActionsData();
            userActionsService.Initialize(configuration);
            this.configuration = configuration;
            this.oppositeDomain = configuration.RepositoryDomain == RepositoryDomain.Melnotro ? RepositoryDomain.Mcad : RepositoryDomain.Melnotro;
        }

        #region Commands

        public void CreateFromRepositoryAction()
        {
            DoAction(CreateFromRepository);
        }

        public void CreateNewBoardAction()
        {
            DoAction(CreateNewBoard);
        }

        public void PullAction()
        {
            DoAction(Pull);
        }

        public void ViewChangesAction()
        {
            DoAction(ViewChanges);
        }

        public void DiscardChangesAction()
        {
            DoAction(DiscardChanges);
        }

        public void PushAction()
        {
            // Only opens the post panel with an empty comment; the upload itself happens in
            // PostAction.
            PostComment = "";
            PanelState = UiState.PostPanelExpanded;
        }

        public void CancelPushAction()
        {
            PanelState = UiState.Default;
        }

        public void PostAction()
        {
            DoAction(Post);
        }

        public void ApplyChangesAction()
        {
            DoAction(ApplyChanges);
        }

        public void ShowSettingsAction()
        {
            // Runs synchronously rather than through DoAction, and needs the configuration set by
            // Initialize.
            ISettingsUiService serviceInstance = applicationSpecificServiceFactory.GetService<ISettingsUiService>(configuration.HostApplication);
            if (serviceInstance != null)
                serviceInstance.ShowSettingsUi();
        }

        public void LogoutAction()
        {
            if (serverConnectionService.IsLoggedIn())
                serverConnectionService.Logout(false, false);
            // The user ID is cleared even when nobody was logged in.
            UserID = "";
            RaisePropertyChanged("LogoutAvailable");
        }

        public void ShowChangeIndicationAction(object change)
        {
            ActionInProgress = true;
            // Follows the DoAction pattern but passes a parameter. The busy flag is set now and
            // cleared after the queued preview code ends, even if it throws.
            Application.Current.Dispatcher.BeginInvoke(
                new Action(() =>
                {
                    try
                    {
                        ShowChangeIndication(change);
                    }
                    finally
                    {
                        ActionInProgress = false;
                    }
                }));
        }

        #endregion  

        #endregion

        #region Internals

        private void DoAction(ActionDelegate action)
        {
            ActionInProgress = true;
            // BeginInvoke queues the work and returns at once, so callers see ActionInProgress
            // true while the work is still pending. The finally clears the flag even if the action
            // throws.
            Application.Current.Dispatcher.BeginInvoke(
                new Action(() =>
                {
                    try
                    {
                        action();
                    }
                    finally
                    {
                        ActionInProgress = false;
                    }
                }));
        }

        private void CreateFromRepository()
        {
            if (!licensingService.CheckLicense())
                return;

            // The command stops whenever the barrier yields false, as it does for a null server
            // environment, so no checkout is attempted.
            if (!uiService.ExceptionBarrier(() =>
            {
                ServerEnvironment env = userActionsService.GetServerEnvironment(false, false, false);
                if (env == null)
                    return false;

                UserID = env.Connection.UserID;
                return true;
            }))
                return;

            if (userActionsService.CheckoutLocalProjectFromServer(userActionsData))
            {
                // Acknowledging the latest repository timestamp keeps the revision just checked
                // out from later raising NewNotificationReceived.
                projectService.UpdateLastAcknowledgement(userActionsData.LatestDesignFromRepoTimeStamp);
                PanelState = UiState.Default;
            }
        }

        private void CreateNewBoard()
        {
            if (!licensingService.CheckLicense())
                return;

            if (!uiService.ExceptionBarrier(() =>
            {
                ServerEnvironment env = userActionsService.GetServerEnvironment(true, false, false);
                if (env == null)
                    return false;

                UserID = env.Connection.UserID;
                return true;
            }))
                return;

            if (userActionsService.CreateInitialLocalProjectAndLinkToServer(userActionsData))
            {
                // set last change to begin of time, will prevent requesting changes during first commit
                projectService.UpdateLastAcknowledgement(DateTime.MinValue);
                PanelState = UiState.Default;
            }
        }

        private void Pull()
        {
            if (!licensingService.CheckLicense())
                return;

            // Initialized because C# definite assignment can't see the lambda assign it before it
            // is read below. The other two out values are never read.
            bool canceldByUser = false;
            bool isPendingChangesDetected;
            bool isLocalChangesDetected;

            uiService.ExceptionBarrier(() =>
            {   
                // While suspended, OnNewNotification returns early, so detection can change the
                // design without triggering it. The flag is cleared once the barrier returns.
                documentService.DocumentNotificationsSuspended = true;
                DesignChanges = userActionsService.DetectIncomingDesignChanges(userActionsData, out canceldByUser, out isPendingChangesDetected, out isLocalChangesDetected);
                RaisePropertyChanged("DesignChanges");
            });

            documentService.DocumentNotificationsSuspended = false;
            // For example, three detected changes expand the review section. A null or empty
            // result returns to Default and, unless the user cancelled, shows the no-changes
            // warning.
            PanelState = DesignChanges != null && DesignChanges.Any() ? UiState.LastRevisionExpanded : UiState.Default;

            if (PanelState == UiState.Default && !canceldByUser)
                uiService.ShowWarning(NoChangesFound, "");
        }

        /// <summary>
        /// Same detection as Pull, with one difference: inside the barrier it moves the project
        /// acknowledgement to the latest repository timestamp.
        /// </summary>
        private void ViewChanges()
        {
            if (!licensingService.CheckLicense())
                return;

            bool canceldByUser = false;
            bool isPendingChangesDetected;
            bool isLocalChangesDetected;

            uiService.ExceptionBarrier(() =>
            {
                documentService.DocumentNotificationsSuspended = true;
                DesignChanges = userActionsService.DetectIncomingDesignChanges(userActionsData, out canceldByUser, out isPendingChangesDetected, out isLocalChangesDetected);
                RaisePropertyChanged("DesignChanges");

                // update ack so next pull will abort if no changes since now
                projectService.UpdateLastAcknowledgement(userActionsData.LatestDesignFromRepoTimeStamp);
            });
            
            documentService.DocumentNotificationsSuspended = false;
            PanelState = DesignChanges != null && DesignChanges.Any() ? UiState.LastRevisionExpanded : UiState.Default;

            if (PanelState == UiState.Default && !canceldByUser)
                uiService.ShowWarning(NoChangesFound, "");
        }

        /// <summary>
        /// Cancels the previews and acknowledges the pending revision, so OnNewNotification's
        /// timestamp comparison stops flagging it until a newer one arrives.
        /// </summary>
        private void DiscardChanges()
        {
            uiService.ExceptionBarrier(() =>
            {
                documentService.DocumentNotificationsSuspended = true;
                changeIndicationService.CancelAllChangePreviews();
                projectService.UpdateLastAcknowledgement(userActionsData.LatestDesignFromRepoTimeStamp);
            });

            documentService.DocumentNotificationsSuspended = false;
            PanelState = UiState.Default;
        }

        private void Post()
        {
            // Each notification returned by the push is forwarded. If none come back and a project
            // is open, one notification with the project ID and the comment is sent instead.
            var notifications = userActionsService.PushLocalDesignToServer(null, PostComment);
            if (notifications != null && notifications.Any())
                foreach (var n in notifications)
                    notificationService.SendNotification(n);
            else
                if (projectService.CurrentProject != null)
                    notificationService.SendNotification(projectService.CurrentProject.ID, PostComment);

            PanelState = UiState.Default;
            // UpdateData refreshes the latest opposite-domain revision and leaves the panel in
            // Default.
            UpdateData();
        }

        private void ApplyChanges()
        {
            // Splits the reviewed list by its Accepted flag. With five items and two accepted, the
            // service gets those two plus the other three as rejected. With none accepted, the
            // service isn't called, but the acknowledgement still moves forward.
            var changesToApply = DesignChanges.Where(c => c.Accepted).ToList();
            if (changesToApply.Any())
                userActionsService.ApplyChanges(userActionsData, changesToApply, DesignChanges.Where(c => !c.Accepted).ToList());

            projectService.UpdateLastAcknowledgement(userActionsData.LatestDesignFromRepoTimeStamp);
            PanelState = UiState.Default;
        }

        private void OnNewNotification()
        {            
            // Ignores notifications while a command has suspended them, while another panel
            // section is open, or when no project is set.
            if (documentService.DocumentNotificationsSuspended)
                return;

            if (PanelState != UiState.Default || projectService.CurrentProject == null)
                return;

            UpdateData();
            // When the newest opposite-domain revision is later than the project's last
            // acknowledgement, its timestamp is kept for the next acknowledgement and the panel
            // shows the new-notification state. An equal or older timestamp leaves the Default
            // that UpdateData set.
            if (LastRevisionOppositeDomain != null && LastRevisionOppositeDomain.Timestamp > projectService.CurrentProject.LastChangeNotificationAcknowledgement)
            {
                userActionsData.LatestDesignFromRepoTimeStamp = LastRevisionOppositeDomain.Timestamp;
                PanelState = UiState.NewNotificationReceived;
            }               
        }

        /// <summary>
        /// Runs the same newer-revision check as OnNewNotification, but without its suspension and
        /// panel-state guards, and directly on the event's thread rather than through DoAction.
        /// </summary>
        private void ProjectServiceProjectChanged()
        {            
            UpdateData();
            if (projectService.CurrentProject != null && LastRevisionOppositeDomain != null && 
                LastRevisionOppositeDomain.Timestamp > projectService.CurrentProject.LastChangeNotificationAcknowledgement)
            {
                userActionsData.LatestDesignFromRepoTimeStamp = LastRevisionOppositeDomain.Timestamp;
                PanelState = UiState.NewNotificationReceived;
            }
        }

        private void ShowChangeIndication(object parameter)
        {
            if (projectService.CurrentProject == null)
                return;

            // Previews are cleared first, so a null or non-array parameter leaves nothing
            // previewed.
            changeIndicationService.CancelAllChangePreviews();

            if (parameter == null)
                return;

            var selection = parameter as System.Array;
            if (selection == null)
                return;

            // Elements that are not DesignChangeItem are ignored.
            var changes = selection.OfType<DesignChangeItem>();
            if (changes == null)
                return;

            // Component changes keyed by designator, keeping the first change per designator; the
            // dictionary serves only the lookup below.
            var componentChanges = changes.Where(x => x.ObjectType == DataChangeObjectType.Component)
                .GroupBy(x => x.ObjectDesignator)
                .ToDictionary(x => x.Key, x => x.First());
            // A parameter change is dropped when its associated component also has a component
            // change in the selection. Selecting a change to R1 and a parameter change tied to R1
            // previews only the component change.
            var filteredChanges = changes
                .Where(x => !(x.ObjectType == DataChangeObjectType.ComponentParameter  
                              && x.AssociatedComponentDesignator != null && componentChanges.ContainsKey(x.AssociatedComponentDesignator)))
                .ToArray();
            if (filteredChanges.Length == 0)
                return;

            changeIndicationService.ShowChangesPreview(userActionsData.CurrentIndicationBoardContext, filteredChanges);
        }
       
        private void UpdateLastRevisionoppositeDomain(ServerConnectionData connection)
        {
            // Uses the first revision GetRevisions returns. The result is null when there is no
            // connection, no current project or no revision.
            LastRevisionOppositeDomain = connection == null || projectService.CurrentProject == null ? null : repositoryService.GetRevisions(connection, projectService.CurrentProject, oppositeDomain).FirstOrDefault();
        }

        /// <summary>
        /// Ends in Default, so any caller that sets NewNotificationReceived must do so after this
        /// call.
        /// </summary>
        private void UpdateData()
        {
            // switching/creating project or make Logout/Login, cancel all change indication
            changeIndicationService.CancelAllChangePreviews();

            RaisePropertyChanged("IsConnected");
            RaisePropertyChanged("CurrentProjectName");
            if (IsConnected)
                UpdateLastRevisionoppositeDomain(serverConnectionService.CheckConnectionStatus(false, false));
            else
                LastRevisionOppositeDomain = null;

            PanelState = UiState.Default;
        }

        private void ConnectionServiceLoggedIn(object sender, ServerConnectionDataEventArgs e)
        {
            UserID = e.Data.UserID;            
            RaisePropertyChanged("UserName");
            RaisePropertyChanged("LogoutAvailable");
        }

        private void OnNewNotificationExReceived(object sender, NewNotificationEventArgs e)
        {
            // Routing through DoAction runs the handler on the dispatcher thread and marks the
            // panel busy meanwhile.
            DoAction(OnNewNotification);
        }

        #region IPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Property names arrive as strings and must match the bound property names exactly.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #endregion
    }

    #endregion
}
