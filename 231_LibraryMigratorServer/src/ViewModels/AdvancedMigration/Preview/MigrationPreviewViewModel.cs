/*
 * Drives the migration preview screen. It shows either the folder-structure browser or the
 * component-type browser as the current hierarchy, and routes their selection and action events to
 * the entity browser. Reload picks the browser from IsFolderStructureView and reloads it. A bulk
 * change in the entity browser triggers Reload again, so the hierarchy's counts follow edits made
 * to entities.
 */
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using LibraryMigrator.Contracts;
using LibraryMigrator.Contracts.Interfaces;
using LibraryMigrator.Server.ViewModels.AdvancedMigration.Common;
using LibraryMigrator.Server.ViewModels.AdvancedMigration.Preview.Hierarchy;

namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Preview
{
    public class MigrationPreviewViewModel
        : NotifyPropertyChangedBase, IMigrationPreviewViewModel
    {
        private readonly IMigrationDirectoryService migrationDirectoryService;
        private readonly IComponentTypeBrowserViewModel componentTypesViewModel;
        private readonly IFolderStructureBrowserViewModel folderStructureViewModel;

        public MigrationPreviewViewModel(IMigrationDirectoryService migrationDirectoryService,
            IComponentTypeBrowserViewModel componentTypesViewModel,
            IFolderStructureBrowserViewModel folderStructureViewModel,
            IEntityBrowserViewModel componentBrowserViewModel)
        {
            this.migrationDirectoryService = migrationDirectoryService;
            this.componentTypesViewModel = componentTypesViewModel;
            this.folderStructureViewModel = folderStructureViewModel;
            EntityBrowserViewModel = componentBrowserViewModel;

            // The handlers are attached in the constructor and never detached, so the browsers
            // keep this view model reachable for as long as they live.
            componentTypesViewModel.SelectionChanged += ComponentTypesViewModel_SelectionChanged;
            componentTypesViewModel.SelectedTypesChangeTypeRequested += ComponentTypesViewModelOnSelectedTypesChangeTypeRequested;
            componentTypesViewModel.SelectedTypesExcludeRequested += ComponentTypesViewModel_SelectedTypesExcludeRequested;
            componentTypesViewModel.SelectedTypesIncludeRequested += ComponentTypesViewModel_SelectedTypesIncludeRequested;
            folderStructureViewModel.SelectionChanged += FolderStructureViewModel_SelectionChanged;
            componentBrowserViewModel.EntityBulkChanged += ComponentBrowserViewModel_EntityBulkChanged;

            ReloadCommand = new SimpleCommand(Reload);
        }

        private IHierarchyBrowserViewModel currentHierarchyPreview;
        public IHierarchyBrowserViewModel CurrentHierarchyPreview
        {
            get => currentHierarchyPreview;
            // Only Reload assigns this, and only to one of the two injected browsers.
            private set => Set(ref currentHierarchyPreview, value);
        }

        private bool isFolderStructureView;
        public bool IsFolderStructureView
        {
            get => isFolderStructureView;
            // Setting this does not switch the shown browser by itself; the switch happens on the
            // next Reload.
            set => Set(ref isFolderStructureView, value);
        }

        public IEntityBrowserViewModel EntityBrowserViewModel { get; }

        public ICommand ReloadCommand { get; }

        public void Reload()
        {
            if (IsFolderStructureView)
            {
                CurrentHierarchyPreview = folderStructureViewModel;
            }
            else
            {
                CurrentHierarchyPreview = componentTypesViewModel;
            }

            // Only the chosen browser is reloaded; the other keeps its previous tree.
            CurrentHierarchyPreview.Reload();
        }

        /// <summary>
        /// async void, because it is an event handler: the entity browser is reloaded with the ids
        /// of the selected component types.
        /// </summary>
        private async void ComponentTypesViewModel_SelectionChanged(object sender, System.EventArgs e)
        {
            await EntityBrowserViewModel.Reload(componentTypesViewModel.GetSelection());
        }

        private void FolderStructureViewModel_SelectionChanged(object sender, System.EventArgs e)
        {
            // Unlike the component-type path, this reload is not awaited.
            EntityBrowserViewModel.ReloadFromFolder(folderStructureViewModel.GetSelection());
        }

        private void ComponentBrowserViewModel_EntityBulkChanged(object sender, System.EventArgs e)
        {
            Reload();
        }

        private void ComponentTypesViewModel_SelectedTypesIncludeRequested(object sender, System.EventArgs e)
        {
           // The event carries no data; inclusion acts on whatever components the entity browser
           // currently holds, which follow the selected types.
           EntityBrowserViewModel.IncludeComponentsToMigration(false);
        }

        private void ComponentTypesViewModel_SelectedTypesExcludeRequested(object sender, System.EventArgs e)
        {
            EntityBrowserViewModel.ExcludeComponentsFromMigration(false);
        }

        private void ComponentTypesViewModelOnSelectedTypesChangeTypeRequested(object sender, System.EventArgs e)
        {
            // The type change is applied only when the chooser returns true and a type was
            // actually chosen, since componentType is nullable.
            if (LibraryMigrator.Contracts.Utils.ChooseComponentTypeFromServer(migrationDirectoryService, out var componentType) && componentType != null)
            {
                EntityBrowserViewModel.ChangeTypeForAllComponents(componentType.Value);
            }
        }

    }
}
