/*
 * Exposes one setting telling whether a migration covers models only.
 */
namespace LibraryMigrator.Server.Services.Interfaces;

public interface IMigrationSettings
{
    bool IsModelOnlyMigration { get; }
}
