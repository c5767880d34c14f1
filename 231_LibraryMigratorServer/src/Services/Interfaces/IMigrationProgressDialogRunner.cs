/*
 * Declares running a migrator service asynchronously behind a progress dialog and returning its
 * migration result.
 */
using LibraryMigrator.Engine;
using LibraryMigrator.Engine.Interfaces;
using System.Threading.Tasks;

namespace LibraryMigrator.Server.Services.Interfaces;

public interface IMigrationProgressDialogRunner
{
    public Task<MigrationResult> RunAsync(ILibraryMigratorService migratorService);
}
