/*
 * Lists what one server folder holds and reports the chosen row to the dialog's shared selection
 * manager. InitializeAsync asks for the subfolders and the projects by the folder's Guid, stops if
 * cancelled, then fetches the folder's server path once and stamps it onto each project. Each
 * subfolder becomes a new FolderViewModel with its own content, so the tree grows one level each
 * time a folder is loaded. Items is filled in one replace, with subfolders sorted by name ahead of
 * projects sorted by name. Once a load completes, the folder is never asked again.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities
{
    /// <summary>
    /// What a server folder holds: its subfolders by name, then its projects by name, asked of the
    /// server once; the selected row is the dialog's selected entity.
    /// </summary>
    public class FolderContentViewModel : NotifyPropertyChangedBase
    {
        private readonly FolderViewModel folder;
        private readonly IProjectFoldersProvider foldersProvider;
        private readonly IProjectsProvider projectsProvider;
        private readonly ISelectedItemManagerViewModel selectedItemManager;
        private readonly ProjectViewModelFactory projectViewModelFactory;
        private readonly IActiveConnectionProvider activeConnectionProvider;
        /// <summary>
        /// Null while no row is selected; SelectedEntity then reports this content itself.
        /// </summary>
        private ManagedEntityViewModel selectedItem;

        public FolderContentViewModel(FolderViewModel folder, IProjectFoldersProvider foldersProvider, IProjectsProvider projectsProvider,
            ISelectedItemManagerViewModel selectedItemManager, ProjectViewModelFactory projectViewModelFactory,
            IActiveConnectionProvider activeConnectionProvider)
        {
            this.folder = folder;
            this.foldersProvider = foldersProvider;
            this.projectsProvider = projectsProvider;
            this.selectedItemManager = selectedItemManager;
            this.projectViewModelFactory = projectViewModelFactory;
            this.activeConnectionProvider = activeConnectionProvider;
        }

        public ObservableCollectionEx<ManagedEntityViewModel> Items { get; } = new ObservableCollectionEx<ManagedEntityViewModel>();

        public ManagedEntityViewModel SelectedItem
        {
            get => selectedItem;
            // SetAndRun is given OnSelectedChanged so the selection manager hears of each new
            // selection.
            set => SetAndRun(ref selectedItem, value, OnSelectedChanged);
        }

        /// <summary>The selected row, or this content when none is.</summary>
        internal NotifyPropertyChangedBase SelectedEntity => SelectedItem ?? (NotifyPropertyChangedBase)this;

        /// <summary>
        /// Only folder rows count and project rows are skipped; before a load the result is empty.
        /// </summary>
        public IEnumerable<IFolderViewModel> GetSubfolders() => Items.OfType<FolderViewModel>();

        private bool IsInitialized { get; set; }

        internal async Task InitializeAsync(CancellationToken token)
        {
            // Loads once, and only while connected.
            if (IsInitialized || !activeConnectionProvider.IsConnected)
                return;

            var subfolders = await foldersProvider.GetSubfoldersAsync(folder.Guid, true);
            var projects = await projectsProvider.GetProjectsInFolderAsync(folder.Guid);
            // Checked only after both requests return, so cancelling doesn't stop them. It keeps
            // their results out of Items and leaves IsInitialized false, so the next call loads
            // again.
            if (token.IsCancellationRequested)
                return;

            var serverFolder = await foldersProvider.GetFolderPathAsync(folder.Guid, true);
            // Deferred query: the child view models are built and sorted only when Items is
            // replaced below.
            var folderItems = subfolders
                .Select(dto => new FolderViewModel(dto, folder, foldersProvider, projectsProvider, selectedItemManager,
                    projectViewModelFactory, activeConnectionProvider))
                .OrderBy(f => f.Name);
            var projectItems = projects
                .Select(dto =>
                {
                    var project = projectViewModelFactory.Create(dto);
                    // Every project in this folder gets the same server path, fetched once for the
                    // whole list.
                    project.ServerFolder = serverFolder;
                    return project;
                })
                .OrderBy(p => p.Name);

            // Cast lets folder and project rows join as one sequence of the base type, folders
            // first.
            Items.ReplaceAllSuppressChangeEvents(folderItems.Cast<ManagedEntityViewModel>().Concat(projectItems));
            // Set last, so a cancelled or throwing load leaves it false and a later call retries.
            IsInitialized = true;
        }

        private void OnSelectedChanged()
        {
            // A null selection maps to this content, so the manager is never handed null from
            // here.
            selectedItemManager.Entity = SelectedEntity;
        }
    }
}
