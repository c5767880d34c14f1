/*
 * Declares a browser contract with no members beyond IHierarchyBrowserViewModel.
 */
namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Preview.Hierarchy;

public interface IFolderStructureBrowserViewModel : IHierarchyBrowserViewModel
{

}
