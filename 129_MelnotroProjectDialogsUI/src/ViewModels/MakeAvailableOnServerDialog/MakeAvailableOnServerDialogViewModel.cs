/*
 * Backs the dialog that makes a project available on a server, adding workspace-creation tracking,
 * a state-driven title and a resizable height to the base view model. The make-available command
 * validates ProjectVm, records the validation time and raises MakeProjectAvailable; this class
 * does no server work itself. Creating a workspace sets IsWorkspaceCreationInProgress, which
 * starts an 11-minute timer. The flag is cleared by the workspaces-loaded handler, by an
 * activation error or by the timer tick, and each shows its own outcome. The dialog height grows
 * and shrinks with ProjectVm's expandable content.
 */
using Melnotro.Common.Wpf.Extensions;
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.UI.Core;
using Melnotro.ProjectDialogs.UI.ViewModels.Common;
using Melnotro.ProjectDialogs.UI.ViewModels.CreateDialog.Projects;
using Melnotro.ProjectDialogs.UI.ViewModels.ProjectExternalFilesDialog;
using RT_ClientServerInterface;
using System;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using System.Windows.Input;
using System.Windows.Threading;

namespace Melnotro.ProjectDialogs.UI.ViewModels.MakeAvailableOnServerDialog
{
    public class MakeAvailableOnServerDialogViewModel : Melnotro365ViewModel
    {
        #region Fields
        /// <summary>
        /// Starting height 344 and minimum height 324, the same numbers the height setters pass to
        /// SetLengthForHeightWidth.
        /// </summary>
        private double dialogHeight = 344D;
        private double dialogMinHeight = 324D;
        private readonly DispatcherTimer workspaceCreationWaitTimer;
        private bool isWorkspaceCreationInProgress;
        /// <summary>
        /// Remembers the last reported content height so that collapsing subtracts exactly what
        /// expanding added.
        /// </summary>
        private double expandableContentHeight = 0;
        #endregion

        #region Ctor
        public MakeAvailableOnServerDialogViewModel(ProjectDetailsCloudViewModel projectVm, IActiveConnectionProvider connectionProvider, IMainDialogService dialogService, IProjectService projectService) :base(connectionProvider, dialogService, projectService)
        {
            ProjectVm = projectVm;
            ProjectVm.ExpandableContentVisibleChanged += ProjectVm_ExpandableContentVisibleChanged;
            // Repositories added outside this UI refresh the title and re-initialise ProjectVm.
            ConnectionProvider.OnVersionControlAddedRepositoryNotFromUI += ConnectionProvider_OnVersionControlAddedRepositoryNotFromUI;
           
            MakeAvailableCommand = new SimpleCommand(OnMakeAvailable);

            ExecuteElapsedTime = 0;
            // The timer is started and stopped only through the IsWorkspaceCreationInProgress
            // setter.
            workspaceCreationWaitTimer = new DispatcherTimer
            {
                Interval = TimeSpan.FromMinutes(11)
            };
            workspaceCreationWaitTimer.Tick += WorkspaceCreationTimeout_Tick;
        }
        #endregion

        #region Methods
        private void ConnectionProvider_OnVersionControlAddedRepositoryNotFromUI(object sender, EventArgs e)
        {
            // Title depends on State and ProjectVm, so bindings are told to re-read it.
            OnPropertyChanged(nameof(Title));

            ProjectVm.SetDefaultProjectName(ProjectVm.Name);
            ProjectVm.Init();
        }

        protected override void OnCreateWorkspace()
        {
            ConnectionProvider.AddNewWorkspace();
            // Setting the flag starts the timeout. The outcome arrives later through
            // OnWorkspacesLoaded, OnActivateWorkspaceError or the tick.
            IsWorkspaceCreationInProgress = true;
        }

        private void WorkspaceCreationTimeout_Tick(object sender, EventArgs e)
        {
            // A tick reports a timeout only while creation is pending. Clearing the flag also
            // stops the timer, so it fires at most once per attempt.
            if (IsWorkspaceCreationInProgress)
            {
                MessageBox.ShowInfo("Workspace Activation timeout.\nPlease try again.", "Information");
                IsWorkspaceCreationInProgress = false;
            }
        }

        protected override void OnActivateWorkspaceError(object sender, EventArgs e)
        {
            // The error message appears only during a creation attempt; the base handler runs in
            // every case.
            if (IsWorkspaceCreationInProgress)
            {
                MessageBox.ShowError("Something went wrong.\nPlease try again.", "Error");
                IsWorkspaceCreationInProgress = false;
            }

            base.OnActivateWorkspaceError(sender, e);
        }

        protected override void OnWorkspacesLoaded(object sender, EventArgs e)
        {
            if(IsWorkspaceCreationInProgress)
            {
                // Only server workspaces count, and login starts automatically only when exactly
                // one exists. For example, two server workspaces mean no login is made here.
                var workspaces = ConnectionProvider.GetWorkspaces().Where(ws => ws.Type == WorkspaceConnectionType.Server);

                if(workspaces != null && workspaces.Count() == 1)
                {
                    ConnectionProvider.LoginToWorkspace(workspaces.First().Id);
                }

                // The flag is cleared whether or not a login started, which also stops the timeout
                // timer.
                IsWorkspaceCreationInProgress = false;
            }

            base.OnWorkspacesLoaded(sender, e);
        }

        private void OnMakeAvailable()
        {
            try
            {
                // The stopwatch goes to Validate, and its reading at successful validation goes to
                // analytics. ExecuteElapsedTime is updated only if no exception escapes; a
                // CommunicationException skips it and shows the flattened message instead.
                Stopwatch sw = Stopwatch.StartNew();
                try
                {
                    if (ProjectVm.Validate(true, sw))
                    {
                        PerformanceAnalytics.TrackServerPerformanceScopeFeatureValue("Dialogs.MakeAvailableOnline.Validate", Convert.ToInt32(sw.ElapsedMilliseconds));
                        MakeProjectAvailable?.Invoke(this, new EventArgs());
                    }
                }
                finally
                {
                    sw.Stop();
                }

                ExecuteElapsedTime = sw.ElapsedMilliseconds;
            }
            catch (CommunicationException e)
            {
                MessageBox.ShowError(e.FlattenMessage(), "Error");
            }
        }

        private void ProjectVm_ExpandableContentVisibleChanged(object sender, VisibleChangedEventArgs e)
        {
            if (e.IsVisible)
            {
                // The new height is stored and added to both values. For example, content 120 high
                // adds 120 to DialogHeight and DialogMinHeight, and hiding it subtracts the same
                // 120.
                expandableContentHeight = e.ContentSize.Height;
                DialogHeight += expandableContentHeight;
                DialogMinHeight += expandableContentHeight;
            }
            else
            {
                // Minimum height shrinks first here, while on expand height grows first. Both
                // orders keep DialogMinHeight no larger than DialogHeight at every step.
                DialogMinHeight -= expandableContentHeight;
                DialogHeight -= expandableContentHeight;
            }
        }
        #endregion

        #region Properties
        public bool IsWorkspaceCreationInProgress
        {
            get => isWorkspaceCreationInProgress;
            set
            {
                // Each set stops a running timer, and only a true value restarts it. A repeated
                // true therefore restarts the full 11-minute countdown.
                if (workspaceCreationWaitTimer.IsEnabled)
                {
                    workspaceCreationWaitTimer.Stop();
                }

                Set(ref isWorkspaceCreationInProgress, value);
                
                if (isWorkspaceCreationInProgress)
                {
                    workspaceCreationWaitTimer.Start();
                }
            }
        }

        /// <summary>
        /// Checked in priority order: connected, then not logged in, then a server workspace that
        /// exists but is not connected, and otherwise no workspace.
        /// </summary>
        public override Melnotro365State State
        {
            get
            {
                if (ConnectionProvider.IsConnected)
                {
                    return Melnotro365State.Connected;
                }

                if (!ConnectionProvider.LoggedIn)
                {
                    return Melnotro365State.NoLoggedIn;
                }

                if (WorkspaceConnections.Any(ws => ws.Model.Type == WorkspaceConnectionType.Server))
                {
                    return Melnotro365State.NotConnectionToWorkspace;
                }

                return Melnotro365State.NoWorkspace;
            }
        }

        public string Title
        {
            get
            {
                if (State != Melnotro365State.Connected)
                {
                    return "Connection";
                }

                // Once connected, the title depends on whether ProjectVm is already attached to a
                // workspace.
                if (!ProjectVm.IsConnectedToWorkspace)
                {
                    return "Make Available On Server";
                }

                return "Make Available Online";
            }
        }

        public ExternalFilesWarningViewModel ExternalFilesWarning { get; set; }

        public ICommand MakeAvailableCommand { get; }

        public ProjectDetailsCloudViewModel ProjectVm { get; }

        /// <summary>
        /// Milliseconds of the last make-available attempt that did not throw a
        /// CommunicationException.
        /// </summary>
        public long ExecuteElapsedTime { get; private set; }

        public double DialogHeight
        {
            get => dialogHeight; 
            set => SetLengthForHeightWidth(ref dialogHeight, value, 344D, nameof(DialogHeight));
        }

        public double DialogMinHeight
        {
            get => dialogMinHeight;
            set => SetLengthForHeightWidth(ref dialogMinHeight, value, 324D, nameof(DialogMinHeight));
        }

        #endregion

        #region Events
        /// <summary>
        /// Raised only after ProjectVm validation succeeds.
        /// </summary>
        public event EventHandler<EventArgs> MakeProjectAvailable;
        #endregion

        /// <summary>
        /// Replaces any earlier warning. The property raises no change notification, so bindings
        /// that have already read it do not see the new instance.
        /// </summary>
        public void SetExternalFiles(IExternalFiles externalFiles)
        {
            ExternalFilesWarning = new ExternalFilesWarningViewModel(externalFiles);
        }
    }
}
