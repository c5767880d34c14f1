/*
 * Declares the single Reload call shared by hierarchy browsers.
 */
namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Preview;

public interface IHierarchyBrowserViewModel
{
    void Reload();
}
