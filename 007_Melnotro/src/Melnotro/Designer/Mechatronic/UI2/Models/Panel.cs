/*
 * Acts as the view model behind the collaboration panel, which exchanges design revisions between
 * the MCAD domain and the platform domain of a repository. Its service fields are filled by MEF in
 * the constructor, and Initialize must run before any command, because it creates the shared
 * userActionsData and picks the opposite domain. Each user command is queued through DoAction on
 * the WPF dispatcher while ActionInProgress is true. PanelState is the panel's small state
 * machine: commands expand or collapse it, and UpdateData resets it to Default. Project changes
 * and server notifications compare the opposite domain's newest revision with the project's last
 * acknowledgement, and move the panel to NewNotificationReceived when the revision is newer.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Windows.Input;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Design.Changes;
using Melnotro.Designer.Mechatronic.Contracts.Logging;
using Melnotro.Designer.Mechatronic.Core.Interfaces;
using Melnotro.Designer.Mechatronic.UI2.Common.Commands;
using System.Windows;
using System.Windows.Threading;

namespace Melnotro.Designer.Mechatronic.UI2.Models
{
    [Export(typeof(Panel))]
    public class Panel : INotifyPropertyChanged
    {
        private const string NotLoggedIn = @"Not logged in";
        private const string NoChangesFound = @"There are no new changes.";
        #region Properties

        public bool IsPlatform { get; private set; }

        /// <summary>
        /// LastRevisionExpanded is set by Pull and ViewChanges when changes were found,
        /// PostPanelExpanded by PushAction, NewNotificationReceived when a newer opposite-domain
        /// revision appears, and Default by UpdateData and by finished or cancelled actions.
        /// </summary>
        public enum UiState
        {
            Default,
            LastRevisionExpanded,
            PostPanelExpanded,
            NewNotificationReceived,
        }

        /// <summary>
        /// Raises PropertyChanged on every set, even when the value is unchanged.
        /// </summary>
        public UiState PanelState
        {
            get => panelState;
            set
            {
                panelState = value;
                RaisePropertyChanged("PanelState");
            }
        }

        /// <summary>
        /// Parameterless signature for the work that DoAction queues.
        /// </summary>
        private delegate void ActionDelegate();

        /// <summary>
        /// These imports are null until SatisfyImportsOnce runs in the constructor.
        /// </summary>
        [Import] private IProjectService projectService;
        [Import] private IUiService uiService;
        [Import] private IDocumentService documentService;
        [Import] private INotificationService notificationService;
        [Import] private IServerConnectionService serverConnectionService;
        [Import] private IUserActionsService userActionsService;
        [Import] private IRepositoryService repositoryService;
        [Import] private ILicensingService licensingService;
        [Import] private IChangeIndicationService changeIndicationService;
        [Import] private IApplicationSpecificServiceFactory applicationSpecificServiceFactory;

        private UiState panelState;
        private UserActionsData userActionsData;
        private CollaborationUiConfiguration configuration;

        /// <summary>
        /// True whenever a current project is set, regardless of the server session.
        /// </summary>
        public bool IsConnected => this.projectService.CurrentProject != null;

        public string CurrentProjectName => projectService.CurrentProject == null ? "Current project is not set" : $"Project: {projectService.CurrentProject.Name}";

        private string userID = "";

        public string UserID
        {
            get => userID;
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
            get
            {
                if (configuration is null)
                    return false;
                return configuration.HostApplication == HostingApplicationType.Mcad;
            }
        }

        /// <summary>
        /// Computed on each read and not raised automatically, so LogoutAction and
        /// ConnectionServiceLoggedIn raise it by hand after the login state changes.
        /// </summary>
        public bool LogoutAvailable => serverConnectionService != null && serverConnectionService.IsLoggedIn();

        /// <summary>
        /// Replaced by Pull and ViewChanges. ApplyChanges later applies only the items marked
        /// Accepted.
        /// </summary>
        public IList<DesignChangeItemsViewModel> DesignChanges { get; private set; }

        /// <summary>
        /// Set in Initialize to whichever of Mcad and Platform is not the configured domain.
        /// Revisions are looked up in this domain.
        /// </summary>
        private RepositoryDomain oppositeDomain;
        private DesignRevisionData lastRevisionOppositeDomain;
        public DesignRevisionData LastRevisionOppositeDomain
        {
            get => lastRevisionOppositeDomain;
            private set
            {
                lastRevisionOppositeDomain = value;
                RaisePropertyChanged("LastRevisionOppositeDomain");
            }
        }

        private string postcomment = "";

        public string PostComment
        {
            get => postcomment;
            set
            {
                postcomment = value;
                RaisePropertyChanged("PostComment");
            }
        }

        private bool actionInProgress;
        public bool ActionInProgress
        {
            get => actionInProgress;
            private set
            {
                if (value != this.actionInProgress)
                {
                    this.actionInProgress = value;
                    RaisePropertyChanged("ActionInProgress");
                }
            }
        }

        /// <summary>
        /// Both actions start as empty lambdas in the constructor, so callers can invoke them
        /// without a null check.
        /// </summary>
        public Action NewProjectPlatformAction { get; set; }

        public Action OpenProjectPlatformAction { get; set; }

        #endregion

        #region Construction and Initialisation

        public Panel()
        {
            // Imports have to be satisfied before the event subscriptions below, because the
            // service fields are null until then.
            UiFactory.ComponentCompositionServiceInstance.SatisfyImportsOnce(this);
            projectService.ProjectChanged += ProjectServiceProjectChanged;
            serverConnectionService.OnLoggedInHandler += ConnectionServiceLoggedIn;
            notificationService.OnNewNotificationHandler += OnNewNotificationExReceived;
            // Both notification events lead to the same handler, so either kind of event triggers
            // one queued check.
            notificationService.NewNotificationEx += OnNewNotificationExReceived;

            this.PanelState = UiState.Default;

            this.NewProjectPlatformAction = () => { };
            this.OpenProjectPlatformAction = () => { };
        }

        /// <summary>
        /// UpdateData resets the panel to Default and refetches the revision, and the state is
        /// raised again afterwards only when needed. For example, with an acknowledgement at time t
        /// and a revision at t plus five minutes, the revision timestamp is stored and the panel
        /// shows the notification. Before Initialize, userActionsData is null.
        /// </summary>
        private void ProjectServiceProjectChanged()
        {
            UpdateData();
            if (projectService.CurrentProject != null && this.LastRevisionOppositeDomain != null &&
                LastRevisionOppositeDomain.Timestamp > projectService.CurrentProject.LastChangeNotificationAcknowledgement)
            {
                userActionsData.LatestDesignFromRepoTimeStamp = LastRevisionOppositeDomain.Timestamp;
                PanelState = UiState.NewNotificationReceived;
            }
        }

        public void Initialize(CollaborationUiConfiguration configuration)
        {
            IsPlatform = configuration.HostApplication == HostingApplicationType.HostPlatform;
            userActionsData = new UserActionsData();
            userActionsService.Initialize(configuration);
            this.configuration = configuration;
            // For example, a configuration in the Mcad domain watches Platform revisions, and any
            // other domain watches Mcad revisions.
            this.oppositeDomain = configuration.RepositoryDomain == RepositoryDomain.Mcad
                ? RepositoryDomain.Platform
                : RepositoryDomain.Mcad;
        }

        #endregion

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

        /// <summary>
        /// Only opens the comment panel with an empty comment. The push itself happens in
        /// PostAction.
        /// </summary>
        public void PushAction()
        {
            this.PostComment = "";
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
            // GetService may return null for a host without a settings UI, so the call is
            // null-conditional.
            var settingsUiService = applicationSpecificServiceFactory.GetService<ISettingsUiService>(configuration.HostApplication, false);
            settingsUiService?.ShowSettingsUi();
        }

        /// <summary>
        /// The logout call is made only for an active session, but the user ID is cleared and
        /// LogoutAvailable is raised either way.
        /// </summary>
        public void LogoutAction()
        {
            if (serverConnectionService.IsLoggedIn())
            {
                serverConnectionService.Logout(false, false);
            }
            UserID = "";
            RaisePropertyChanged(nameof(LogoutAvailable));
        }

        /// <summary>
        /// Follows the same pattern as DoAction, but the lambda captures the change argument, which
        /// ActionDelegate cannot pass.
        /// </summary>
        public void ShowChangeIndicationAction(object change)
        {
            ActionInProgress = true;
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    ShowChangeIndication(change);
                }
                finally
                {
                    ActionInProgress = false;
                }
            }), Array.Empty<object>());
        }

        /// <summary>
        /// BeginInvoke queues the work on the UI dispatcher and returns at once, so
        /// ActionInProgress stays true until the queued work ends. The finally block clears it even
        /// if the action throws.
        /// </summary>
        private void DoAction(ActionDelegate action)
        {
            ActionInProgress = true;
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    action();
                }
                finally
                {
                    ActionInProgress = false;
                }
            }), Array.Empty<object>());
        }
        
        /// <summary>
        /// Each step returns early on failure, so the acknowledgement and the state reset happen
        /// only after a successful checkout. The acknowledgement takes the repository timestamp
        /// held in userActionsData.
        /// </summary>
        private void CreateFromRepository()
        {
            if (!licensingService.CheckLicense())
                return;
            
            var exceptionPassed = uiService.ExceptionBarrier(() =>
            {
                var serverEnvironment = userActionsService.GetServerEnvironment(false, false, false);
                if (serverEnvironment == null)
                {
                    return false;
                }
                UserID = serverEnvironment.Connection.UserID;
                return true;
            }, true);
            if (!exceptionPassed)
                return;
            
            if (!userActionsService.CheckoutLocalProjectFromServer(userActionsData, false, false))
                return;
            projectService.UpdateLastAcknowledgement(userActionsData.LatestDesignFromRepoTimeStamp);
            PanelState = UiState.Default;
        }

        private void CreateNewBoard()
        {
            if (!licensingService.CheckLicense())
                return;

            var exceptionPassed = uiService.ExceptionBarrier(() =>
                                                             {
                                                                 var serverEnvironment = userActionsService.GetServerEnvironment(true, false, false);
                                                                 if( serverEnvironment == null )
                                                                 {
                                                                     return false;
                                                                 }
                                                                 UserID = serverEnvironment.Connection.UserID;
                                                                 return true;
                                                             }, true);
            if(!exceptionPassed)
                return;

            if (!userActionsService.CreateInitialLocalProjectAndLinkToServer(userActionsData))
                return;

            // DateTime.MinValue as the acknowledgement makes any later opposite-domain revision
            // count as newer in the timestamp checks, so the first one raises a notification.
            projectService.UpdateLastAcknowledgement(DateTime.MinValue);
            this.PanelState = UiState.Default;
        }

        private void Pull()
        {
            if (!licensingService.CheckLicense())
                return;

            var canceledByUser = false;
            
            // Document notifications stay suspended while changes are detected, so
            // OnNewNotification ignores notifications that arrive meanwhile.
            uiService.ExceptionBarrier(() =>
                                       {
                                           this.documentService.DocumentNotificationsSuspended = true;
                                           DesignChanges = this.userActionsService.DetectIncomingDesignChanges(userActionsData, out canceledByUser, out _);
                                           RaisePropertyChanged(nameof(DesignChanges));
                                       }, true);
            // The flag is reset after the barrier call rather than inside it, so it is cleared
            // whenever the barrier returns, however the lambda ended.
            this.documentService.DocumentNotificationsSuspended = false;

            this.PanelState = DesignChanges != null && DesignChanges.Any() ? UiState.LastRevisionExpanded : UiState.Default;
            // The "no changes" warning is skipped when the user cancelled detection, because then
            // an empty result does not mean nothing changed.
            if( this.PanelState == UiState.Default && !canceledByUser )
                uiService.ShowWarning(NoChangesFound, string.Empty);
        }
        
        private void ViewChanges()
        {
            if (!licensingService.CheckLicense())
                return;
            
            var canceledByUser = false;
            
            uiService.ExceptionBarrier(() =>
            {
                this.documentService.DocumentNotificationsSuspended = true;
                DesignChanges = this.userActionsService.DetectIncomingDesignChanges(userActionsData, out canceledByUser, out _);
                RaisePropertyChanged(nameof(DesignChanges));
                // Unlike Pull, viewing changes also records the repository timestamp as
                // acknowledged, inside the barrier.
                projectService.UpdateLastAcknowledgement(userActionsData.LatestDesignFromRepoTimeStamp);
            }, true);
            this.documentService.DocumentNotificationsSuspended = false;

            this.PanelState = DesignChanges != null && DesignChanges.Any() ? UiState.LastRevisionExpanded : UiState.Default;
            if( this.PanelState == UiState.Default && !canceledByUser )
                uiService.ShowWarning(NoChangesFound, string.Empty);
        }

        /// <summary>
        /// Unlike the other commands, this one skips the license check. It removes all previews and
        /// acknowledges the current repository timestamp.
        /// </summary>
        private void DiscardChanges()
        {
            uiService.ExceptionBarrier(() =>
                                       {
                                           this.documentService.DocumentNotificationsSuspended = true;
                                           changeIndicationService.CancelAllChangePreviews();
                                           projectService.UpdateLastAcknowledgement(userActionsData.LatestDesignFromRepoTimeStamp);
                                       }, true);
            this.documentService.DocumentNotificationsSuspended = false;
            PanelState = UiState.Default;
        }

        private void Post()
        {
            // Uses the notifications returned by the push when there are any. Otherwise it falls
            // back to one notification made from the project ID and the comment.
            var notifications = this.userActionsService.PushLocalDesignToServer(null, PostComment);
            if (notifications != null && notifications.Any())
            {
                foreach (var notification in notifications)
                {
                    notificationService.SendNotification(notification);
                }
            }
            else if (this.projectService.CurrentProject != null)
            {
                notificationService.SendNotification(this.projectService.CurrentProject.ID, PostComment);
            }

            this.PanelState = UiState.Default;
            // UpdateData fetches the revision again and resets state after the post.
            UpdateData();
        }

        private void ApplyChanges()
        {
            // The acknowledgement below is recorded even when no change was accepted and nothing
            // was applied.
            var designChanges = DesignChanges.Where(c => c.Accepted).ToList();
            if (designChanges.Any())
            {
                userActionsService.ApplyChanges(userActionsData, designChanges);
            }

            projectService.UpdateLastAcknowledgement(userActionsData.LatestDesignFromRepoTimeStamp);
            PanelState = UiState.Default;
        }

        #endregion

        #region Background Actions

        private void OnNewNotification()
        {
            // Checked when the dispatcher runs this, not when the event fired. The notification is
            // dropped while a detect or discard has notifications suspended, while the panel is in
            // any state other than Default, or when no project is open.
            if (this.documentService.DocumentNotificationsSuspended ||
                PanelState != UiState.Default ||
                projectService.CurrentProject == null)
                return;

            UpdateData();
            // Uses the same timestamp comparison as ProjectServiceProjectChanged. It has to come
            // after UpdateData, which would otherwise reset the state back to Default.
            if (this.LastRevisionOppositeDomain != null &&
                LastRevisionOppositeDomain.Timestamp > projectService.CurrentProject.LastChangeNotificationAcknowledgement)
            {
                userActionsData.LatestDesignFromRepoTimeStamp = LastRevisionOppositeDomain.Timestamp;
                PanelState = UiState.NewNotificationReceived;
            }
        }

        #endregion

        #region Helper Functions

        private void ShowChangeIndication(object parameter)
        {
            if (this.projectService.CurrentProject == null)
            {
                return;
            }

            // Previews are always cleared first, so a null or non-array argument leaves no preview
            // showing.
            this.changeIndicationService.CancelAllChangePreviews();
            
            if (parameter == null)
                return;
            
            if (parameter is not Array changesArray)
                return;

            // Only DesignChangeItem elements of the array are used, and others are ignored.
            var designChangeItems = changesArray.OfType<DesignChangeItem>();

            if (designChangeItems == null)
                return;

            // Net changes tied to a changed component are skipped because the change is shown in the component anyway.
            var componentChanges = designChangeItems
                .Where(x => x.ObjectType == DataChangeObjectType.Component)
                .GroupBy(x => x.ObjectDesignator)
                .ToDictionary(x => x.Key, x => x.First());

            // For example, if component U1 changed, a net change whose associated component is U1
            // is dropped, while a net tied to an unchanged U2 and all non-net changes are kept.
            var items = designChangeItems
                .Where(x =>
                {
                    if (x.ObjectType == DataChangeObjectType.Net && x.AssociatedComponentDesignator != null)
                    {
                        if (componentChanges.ContainsKey(x.AssociatedComponentDesignator))
                        {
                            return false;
                        }
                    }

                    return true;
                }).ToArray();

            // The preview service is called only when at least one item is left after filtering.
            if (items.Length != 0)
            {
                changeIndicationService.ShowChangesPreview(this.userActionsData.CurrentIndicationBoardContext, items);
            }
        }

        private void UpdateLastRevisionoppositeDomain(ServerConnectionData connection)
        {
            // Null when there is no connection or project. FirstOrDefault also gives null when
            // GetRevisions returns no revisions.
            LastRevisionOppositeDomain = connection == null || projectService.CurrentProject == null
                ? null
                : repositoryService.GetRevisions(connection, projectService.CurrentProject, this.oppositeDomain, true, null).FirstOrDefault();
        }

        private void UpdateData()
        {
            changeIndicationService.CancelAllChangePreviews();

            RaisePropertyChanged(nameof(IsConnected));
            RaisePropertyChanged(nameof(CurrentProjectName));
            // The server connection is checked only when a project is set, because
            // UpdateLastRevisionoppositeDomain ignores the connection without one.
            UpdateLastRevisionoppositeDomain(IsConnected ? serverConnectionService.CheckConnectionStatus(false, false) : null);

            // Every caller ends up in Default, so callers that want NewNotificationReceived must
            // set it after this call.
            this.PanelState = UiState.Default;
        }

        #endregion

        #region Event Handlers

        private void ConnectionServiceLoggedIn(object sender, ServerConnectionDataEventArgs e)
        {
            UserID = e.Data.UserID;
            RaisePropertyChanged("UserName");
            RaisePropertyChanged(nameof(LogoutAvailable));
        }

        /// <summary>
        /// The check is queued through DoAction, so it runs on the UI dispatcher and sets
        /// ActionInProgress like a user command.
        /// </summary>
        private void OnNewNotificationExReceived(object sender, NewNotificationEventArgs e)
        {
            DoAction(OnNewNotification);
        }

        #endregion

        #region Property Change Notifications

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the event with no sender-side check that the named property exists.
        /// </summary>
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
