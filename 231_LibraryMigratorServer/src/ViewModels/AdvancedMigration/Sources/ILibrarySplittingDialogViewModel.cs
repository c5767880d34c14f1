/*
 * Declares initialising a splitting dialog with its view, the library to split and the migrator
 * service.
 */
using LibraryMigrator.Engine.Interfaces;
using LibraryMigrator.Server.ViewModels.Interfaces.Views;

namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Sources;

public interface ILibrarySplittingDialogViewModel
{
    void Init(IDialogView view, ILibrary library, ILibraryMigratorService migrator);
}
