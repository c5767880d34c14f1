/*
 * Shows the projects shared with the user as a flat grid. The constructor sets up three columns:
 * Name, a hidden Description, and the original share time titled "Shared At". DoInitializeAsync
 * first points the shared selection manager at the current selection or at the pane itself. It
 * then calls the sharing service over REST at the connection's sharing URL, in the global session
 * with no local session, and asks only for subjects of type "Project". Unless the load was
 * cancelled in the meantime, the factory turns each result into a view model and the results
 * replace Projects.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.UI.ViewModels.Common;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.OutboundTrafficControl;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane
{
    /// <summary>
    /// The projects other workspaces share with the user, as one list asked of the global sharing
    /// service (in the global session); the selected one is the dialog's selected entity.
    /// </summary>
    public class SharedWithMeFlatBrowseViewModel : GridPaneBaseViewModel
    {
        private readonly IActiveConnectionProvider connectionProvider;
        private readonly ISelectedItemManagerViewModel selectedItemManager;
        private readonly SharedProjectViewModelFactory projectFactory;
        private SharedProjectViewModel selectedProject;

        public SharedWithMeFlatBrowseViewModel(IActiveConnectionProvider connectionProvider, ISelectedItemManagerViewModel selectedItemManager,
            SharedProjectViewModelFactory projectFactory)
        {
            this.connectionProvider = connectionProvider;
            this.selectedItemManager = selectedItemManager;
            this.projectFactory = projectFactory;
            OpenSelectedItemCommand = selectedItemManager.OpenCommand;
            Columns.AddRangeSuppressChangeEvents(new[]
            {
                new ColumnViewModel("Name") { Width = 400d },
                new ColumnViewModel("Description") { Visible = false },
                new ColumnViewModel("OriginalTimestamp", "Shared At") { Width = 150d },
            });
        }

        public ObservableCollectionEx<SharedProjectViewModel> Projects { get; } = new ObservableCollectionEx<SharedProjectViewModel>();

        public ICommand OpenSelectedItemCommand { get; }

        public SharedProjectViewModel SelectedProject
        {
            get => selectedProject;
            // A null selection makes the pane itself the manager's entity.
            set => SetAndRun(ref selectedProject, value, () => selectedItemManager.Entity = SelectedProject ?? (NotifyPropertyChangedBase)this);
        }

        protected override async Task DoInitializeAsync(CancellationToken cancellationToken)
        {
            selectedItemManager.Entity = SelectedProject ?? (NotifyPropertyChangedBase)this;
            // A new client is made per load from the URL the connection reports at that moment,
            // with version "1.0".
            var client = new SharingServiceClientRest(connectionProvider.GetSharingServiceUrl(), "1.0");
            var subjects = await client.GetSharedWithMe(LocalSessionId.None, connectionProvider.GlobalSessionId, null, 0, 0, "Project");
            // Cancellation is checked only after the request returns; a cancelled load still makes
            // the call but leaves Projects untouched.
            if (cancellationToken.IsCancellationRequested)
                return;
            // The factory's Create is used as the selector, one view model per shared subject, in
            // the service's order.
            Projects.ReplaceAllSuppressChangeEvents(subjects.Select(projectFactory.Create));
        }

        internal override void SaveUISettings()
        {
        }

        internal override void LoadUISettings()
        {
        }
    }
}
