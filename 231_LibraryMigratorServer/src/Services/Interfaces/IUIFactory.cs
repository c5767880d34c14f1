/*
 * Declares the server's UI entry points: showing the simple migration dialog with a dependency
 * container and returning its close reason, and obtaining a migrator document.
 */
using LibraryMigrator.Contracts.Interfaces;
using LibraryMigrator.Infrastructure.InversionOfControl;

namespace LibraryMigrator.Server.Services.Interfaces;

public interface IUIFactory
{
    public CloseReason ShowSimpleMigrationDialog(string libraryPath, string folderGuid, DependencyContainer container);
    public ILibraryMigratorServerDocument ActivateOrOpenNewMigratorDocument();
}
