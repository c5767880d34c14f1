/*
 * Fills the recent pane from the host's list of recent project paths. DoInitializeAsync first
 * points the shared selection manager at the current project or at the pane itself. It then keeps
 * only paths whose file exists, resolves each one to a local project, drops those that don't
 * resolve and wraps the rest for display. The work is synchronous, so it returns an already
 * finished task.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.LocalEntities;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane
{
    /// <summary>
    /// The projects opened lately, most recent first, as the host lists them (those whose files
    /// are gone are left out); the selected one is the dialog's selected entity.
    /// </summary>
    public class RecentProjectsViewModel : MainPaneBaseViewModel
    {
        private readonly IRecentProjectsProvider recentProjectsProvider;
        private readonly ILocalProjectsProvider localProjectsProvider;
        private readonly ISelectedItemManagerViewModel selectedItemManager;
        private readonly IIconProvider iconProvider;
        private readonly IProjectService projectService;
        private LocalProjectViewModel selectedProject;

        public RecentProjectsViewModel(IRecentProjectsProvider recentProjectsProvider, ILocalProjectsProvider localProjectsProvider,
            ISelectedItemManagerViewModel selectedItemManager, IIconProvider iconProvider, IProjectService projectService)
        {
            this.recentProjectsProvider = recentProjectsProvider;
            this.localProjectsProvider = localProjectsProvider;
            this.selectedItemManager = selectedItemManager;
            this.iconProvider = iconProvider;
            this.projectService = projectService;
            // The pane exposes the manager's own command rather than one of its own.
            OpenSelectedItemCommand = selectedItemManager.OpenCommand;
        }

        public ObservableCollectionEx<LocalProjectViewModel> Projects { get; } = new ObservableCollectionEx<LocalProjectViewModel>();

        public System.Windows.Input.ICommand OpenSelectedItemCommand { get; }

        public LocalProjectViewModel SelectedProject
        {
            get => selectedProject;
            // With no project selected the pane itself becomes the entity, so the manager never
            // gets null from here.
            set => SetAndRun(ref selectedProject, value, () => selectedItemManager.Entity = SelectedProject ?? (NotifyPropertyChangedBase)this);
        }

        protected override Task DoInitializeAsync(CancellationToken cancellationToken)
        {
            // Done on every initialize, so showing this pane sets the manager to this pane's
            // selection before the list reloads.
            selectedItemManager.Entity = SelectedProject ?? (NotifyPropertyChangedBase)this;
            // A null path list counts as empty and the provider's order is kept; for example, with
            // "a" present and "b" deleted, only "a" is looked up. The file checks run again on
            // every initialize, when the replace below enumerates the query.
            var projects = (recentProjectsProvider.GetProjectPathes() ?? new System.Collections.Generic.List<string>())
                .Where(System.IO.File.Exists)
                .Select(localProjectsProvider.GetProjectByPath)
                .Where(project => project != null)
                .Select(project => new LocalProjectViewModel(project, iconProvider, projectService));
            Projects.ReplaceAllSuppressChangeEvents(projects);
            return Task.CompletedTask;
        }

        internal override void SaveUISettings()
        {
        }

        internal override void LoadUISettings()
        {
        }
    }
}
