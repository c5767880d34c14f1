/*
 * Lists the contents of one local folder, loading it on first request and tracking the user's
 * selection. InitializeAsync reads subfolders synchronously and projects asynchronously from the
 * providers. It builds a view model for each, sorts each kind by name and places all subfolders
 * ahead of all projects in Items. After a successful load, later calls return at once. Changing
 * SelectedItem pushes the selected entry into the shared selected-item manager, or this content
 * model itself when nothing is selected.
 */
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Constants;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.Controls.Wpf;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.LocalEntities
{
   public class LocalFolderContentViewModel : NotifyPropertyChangedBase
   {
      private readonly LocalFolderViewModel folder;
      private readonly LocalFolderViewModelFactory folderFactory;
      private readonly ILocalProjectsProvider projectsProvider;
      private readonly ILocalFoldersProvider foldersProvider;
      private readonly ISelectedItemManagerViewModel selectedItemManager;
      private readonly IIconProvider iconProvider;
      private readonly IProjectService projectService;
      private LocalEntityViewModel selectedItem;

      /// <summary>
      /// Filled only by InitializeAsync, so it stays empty until that has run.
      /// </summary>
      public ObservableCollectionEx<LocalEntityViewModel> Items { get; } = new ObservableCollectionEx<LocalEntityViewModel>();

      public LocalFolderContentViewModel(LocalFolderViewModel folder, 
         LocalFolderViewModelFactory folderFactory,
         ILocalFoldersProvider foldersProvider, 
         ILocalProjectsProvider projectsProvider,
         ISelectedItemManagerViewModel selectedItemManager,
         IIconProvider iconProvider,
         IProjectService projectService)
      {
         this.folder = folder;
         this.projectsProvider = projectsProvider;
         this.foldersProvider = foldersProvider;
         this.selectedItemManager = selectedItemManager;
         this.iconProvider = iconProvider;
         this.folderFactory = folderFactory;
         this.projectService = projectService;
      }

      public LocalEntityViewModel SelectedItem
      {
         get => selectedItem;
         set => SetAndRun(ref selectedItem, value, OnSelectedChanged);
      }

      public IEnumerable<IFolderViewModel> GetSubfolders()
      {
         // Filters Items by runtime type, so the result is empty before initialization.
         return Items.Where(item => item is LocalFolderViewModel).Cast<LocalFolderViewModel>();
      }

      public IEnumerable<LocalProjectViewModel> GetProjects()
      {
         return Items.Where(item => item is LocalProjectViewModel).Cast<LocalProjectViewModel>();
      }

      /// <summary>
      /// Set only after Items has been filled, so if a provider call throws, the flag stays false
      /// and a later call loads again.
      /// </summary>
      private bool IsInitialized { get; set; }

      internal async Task InitializeAsync()
      {
         if (IsInitialized)
         {
            return;
         }

         var subfolderDtos = foldersProvider.GetSubfolders(folder.Path);
         var projectDtos = await projectsProvider.GetProjectsInFolderAsync(folder.Path);

         var subfolders = subfolderDtos
            .Select(fld => folderFactory.Create(fld, folder))
            .OrderBy(fld => fld.Name);
         var projects = projectDtos
            .Select(prj => new LocalProjectViewModel(prj, iconProvider, projectService))
            .OrderBy(prj => prj.Name);

         // Casting the subfolders to the base type lets the two sequences join. Each group keeps
         // its own name order, e.g. folders A, B, then projects a, b.
         var items = subfolders.Cast<LocalEntityViewModel>().Concat(projects);

         Items.ReplaceAllSuppressChangeEvents(items);

         IsInitialized = true;
      }

      /// <summary>
      /// Returns the model of item that is currently selected.
      /// Use to live update dialog entity when user changes selection.
      /// </summary>
      internal NotifyPropertyChangedBase SelectedEntity => SelectedItem ?? (NotifyPropertyChangedBase)this;

      private void OnSelectedChanged()
      {
         // Because SelectedEntity falls back to this model when SelectedItem is null, the manager
         // always receives a non-null entity.
         selectedItemManager.Entity = SelectedEntity;
      }
   }
}
