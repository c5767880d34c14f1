using System;
using System.ComponentModel.Composition;
using System.Windows.Input;
using Melnotro.Melmedex.Collaboration.Common;
using Melnotro.Melmedex.Collaboration.Panel.ViewModels.Common;
using Melnotro.Designer.Mechatronic.Contracts.Composition;
using Melnotro.Designer.Mechatronic.Platform;

namespace Melnotro.Melmedex.Collaboration.Panel.ViewModels
{
    /// <summary>
    /// The panel's home screen: what it shows for the open project (its state), the changes of the
    /// last pull until they are applied or discarded, and whether the MCAD side sent something not
    /// yet acknowledged (in no file; written from the main view model and the pull actions).
    /// </summary>
    [Export(typeof(HomeViewModel))]
    public class HomeViewModel : BaseViewModel
    {
        private readonly IProjectManagerService projectManagerService;
        private readonly IPlatformProjectService platformProjectService;

        private HomeViewModelState state;
        private bool collaborationSupport;
        private bool isPullInProgress;
        private bool isNewMcadActivity;
        private PullChangesViewModel pullChanges;

        [ImportingConstructor]
        public HomeViewModel(IComponentCompositionService compositionService)
        {
            projectManagerService = compositionService.Resolve<IProjectManagerService>();
            platformProjectService = compositionService.Resolve<IPlatformProjectService>();
        }

        public HomeViewModelState State
        {
            get => state;
            private set
            {
                state = value;
                OnPropertyChanged();
            }
        }

        public bool CollaborationSupport
        {
            get => collaborationSupport;
            set
            {
                collaborationSupport = value;
                OnPropertyChanged();
            }
        }

        public bool IsPullInProgress
        {
            get => isPullInProgress;
            set
            {
                isPullInProgress = value;
                OnPropertyChanged();
            }
        }

        public bool IsNewMcadActivity
        {
            get => isNewMcadActivity;
            private set
            {
                isNewMcadActivity = value;
                OnPropertyChanged();
            }
        }

        /// <summary>The changes of the last pull, shown until applied or discarded.</summary>
        public PullChangesViewModel PullChanges => pullChanges;

        public bool HasPullChanges => pullChanges != null;

        /// <summary>Cancels a push in progress; null while none runs (no push is started from the home screen).</summary>
        public ICommand CancelPushCommand { get; private set; }

        /// <summary>
        /// Shows a pull's changes in place of the previous ones (which are disposed); null clears
        /// them. The view closes itself when its changes are applied or discarded.
        /// </summary>
        public void SetPullChanges(PullChangesViewModel changes)
        {
            if (pullChanges != null)
            {
                pullChanges.CloseChanges -= PullChangesClosed;
                pullChanges.Dispose();
            }

            pullChanges = changes;
            if (pullChanges != null)
            {
                pullChanges.CloseChanges += PullChangesClosed;
            }

            OnPropertyChanged(nameof(PullChanges));
            OnPropertyChanged(nameof(HasPullChanges));
        }

        /// <summary>
        /// New MCAD activity is a message sent after the project's last acknowledgement.
        /// </summary>
        public void UpdateIsNewMcadActivity(MessageViewModel message)
        {
            var lastAcknowledgement = platformProjectService.CurrentProject?.LastChangeNotificationAcknowledgement;
            IsNewMcadActivity = message != null &&
                (lastAcknowledgement == null || message.MessageCreatedAt > lastAcknowledgement.Value);
        }

        /// <summary>
        /// Starts over for the current project: no pull changes, the state from the collaboration
        /// support and the project behind the active document.
        /// </summary>
        public void ReInit()
        {
            SetPullChanges(null);
            IsPullInProgress = false;
            State = GetState();
        }

        private HomeViewModelState GetState()
        {
            if (!CollaborationSupport)
            {
                return HomeViewModelState.Disconnected;
            }

            if (projectManagerService.CurrentProjectIsWipShared)
            {
                return HomeViewModelState.WipSharedProject;
            }

            var kind = projectManagerService.CurrentDocumentKind;
            if (!string.Equals(kind, "PCB", StringComparison.OrdinalIgnoreCase) &&
                !string.Equals(kind, "MultiBoardAssembly", StringComparison.OrdinalIgnoreCase))
            {
                return HomeViewModelState.NonPcbProject;
            }

            return projectManagerService.CurrentProjectIsManaged
                ? HomeViewModelState.ConnectedProject
                : HomeViewModelState.RegularProject;
        }

        private void PullChangesClosed(object sender, EventArgs e)
        {
            SetPullChanges(null);
        }
    }
}
