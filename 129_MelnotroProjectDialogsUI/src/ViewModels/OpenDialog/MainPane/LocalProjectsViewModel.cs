/*
 * Drives the local-disk pane of the open-project dialog. It keeps a current folder built from a
 * path by the folder factory. Each navigation (opening a selected folder, going up, or typing a
 * path into the navigation box) sets CurrentFolder and then calls InitializeAsync. The
 * DoInitializeAsync override loads the folder, hands its selected entity to the shared selection
 * manager and refreshes the navigation box. Opening a project is passed on to the selection
 * manager's open command.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.UI.ViewModels.Common;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.LocalEntities;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.SearchBox;
using DevExpress.Data;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane
{
    public class LocalProjectsViewModel : GridPaneBaseViewModel, IFolderTreeViewModel
    {
        private readonly ISelectedItemManagerViewModel selectedItemManager;
        private readonly IUISettingsManager uiSettingsManager;
        private readonly LocalFolderViewModelFactory folderFactory;

        public LocalProjectsViewModel(IDefaultsProvider defaultsProvider, ISelectedItemManagerViewModel selectedItemManager,
            IUISettingsManager uiSettingsManager, LocalFolderViewModelFactory folderFactory)
        {
            this.selectedItemManager = selectedItemManager;
            this.uiSettingsManager = uiSettingsManager;
            this.folderFactory = folderFactory;

            OpenSelectedItemCommand = new AsyncCommand(OpenSelectedItem);
            NavigateToParentFolderCommand = new AsyncCommand(NavigateToParentFolder, CanNavigateToParentFolder);

            // The selection manager raises OpenLocalFolder to ask this pane to open its selected
            // item, and the handler routes that through OpenSelectedItemCommand.
            selectedItemManager.OpenLocalFolder += OnOpenSelectedFolder;

            // The initial folder as set from defaults provider.
            var folderPath = defaultsProvider.GetRootFolderPath();
            // DefaultFolder keeps the starting folder built from the defaults path; CurrentFolder
            // starts there and moves with each navigation.
            DefaultFolder = folderFactory.CreateRecursivelyFromPath(folderPath);
            CurrentFolder = DefaultFolder;

            var navigationBox = new NavigationBoxViewModel(this);
            navigationBox.NavigateToPath += NavigationBox_NavigateToPath;
            TopBox = navigationBox;

            // Adds the default columns without a change event per item; the grid starts sorted
            // ascending by Name, with widths 460 and 150.
            Columns.AddRangeSuppressChangeEvents(
            [
                new ColumnViewModel(nameof(LocalProjectViewModel.Name)) { Width = 460, SortOrder = ColumnSortOrder.Ascending },
                new ColumnViewModel(nameof(LocalProjectViewModel.LastModified), header: "Last Modified") { Width = 150 },                
            ]);
        }

        public AsyncCommand OpenSelectedItemCommand { get; }
        public AsyncCommand NavigateToParentFolderCommand { get; }

        protected override async Task DoInitializeAsync(CancellationToken cancellationToken)
        {
            Stopwatch sw = Stopwatch.StartNew();

            // Waits on the pane's CancellationSource token, not on the cancellationToken argument.
            await CurrentFolder.InitializeAsync(CancellationSource.Token);
            
            // Runs after the await, so the selection and navigation box reflect the loaded folder.
            selectedItemManager.Entity = CurrentFolder.Content.SelectedEntity;
            ((NavigationBoxViewModel)TopBox).Update(CurrentFolder);

            sw.Stop();
            PerformanceAnalytics.TrackServerPerformanceScopeFeatureValue("OpenProjectDialog.Load.Local", Convert.ToInt32(sw.ElapsedMilliseconds));
        }

        public LocalFolderViewModel DefaultFolder { get; set; }

        private LocalFolderViewModel currentFolder;
        public LocalFolderViewModel CurrentFolder
        {
            get => currentFolder;
            set => Set(ref currentFolder, value);
        }

        /// <summary>
        /// Null when there is no current folder or it has no parent, as at the root.
        /// </summary>
        public string ParentFolderName => CurrentFolder?.ParentFolder?.Name;

        public async Task NavigateToFolderAsync(IFolderViewModel folder)
        {
            CurrentFolder = (LocalFolderViewModel)folder;
            await InitializeAsync();
        }

        public async Task NavigateToParentFolder()
        {
            // At the top folder ParentFolder is null and nothing happens.
            IFolderViewModel parent = CurrentFolder.ParentFolder;
            if (parent is not null)            
                await NavigateToFolderAsync(parent);
        }

        /// <summary>
        /// Because this is async void, callers cannot await it or catch its exceptions. The wait
        /// cursor stays up until the new folder has loaded, since disposal follows the await.
        /// </summary>
        public async void NavigateToPathAsync(string folderPath)
        {
            using (var w = new WaitCursor())
            {
                LocalFolderViewModel folder = folderFactory.CreateRecursivelyFromPath(folderPath);
                await NavigateToFolderAsync(folder);
            }
        }

        private async Task OpenSelectedItem()
        {
            // A folder becomes current and is loaded, and a project is opened through the
            // selection manager. Anything else, null included, is ignored.
            switch (CurrentFolder.Content.SelectedItem)
            {
                case LocalFolderViewModel folder:
                    CurrentFolder = folder;
                    await InitializeAsync();
                    break;
                case LocalProjectViewModel project:
                    selectedItemManager.OpenCommand.Execute(null);
                    break;
            }
        }

        private bool CanNavigateToParentFolder()
        {
            // The as-cast gives null for a missing parent or for a parent of another kind, and
            // either case disables the up command.
            LocalFolderViewModel parent = CurrentFolder.ParentFolder as LocalFolderViewModel;
            return parent is not null;
        }

        private void OnOpenSelectedFolder(object sender, EventArgs e)
        {
            OpenSelectedItemCommand.Execute(null);
        }

        private void NavigationBox_NavigateToPath(object sender, string path)
        {
            // Paths that do not name an existing directory are dropped silently.
            if (!Directory.Exists(path)) { return; }
            NavigateToPathAsync(path);
        }

        internal override void SaveUISettings()
        {
            // Save and load use the same dialog and grid key pair, so a saved layout is read back
            // by LoadUISettings.
            uiSettingsManager.SaveColumnsState(Columns, "OpenProjectDialog", "LocalBrowseGrid");
        }

        internal override void LoadUISettings()
        {
            uiSettingsManager.LoadColumnsState(Columns, "OpenProjectDialog", "LocalBrowseGrid");
        }
    }
}
