/*
 * Declares a modal simple-migration dialog that reports whether it closed by cancelling or by
 * starting migration.
 */
namespace LibraryMigrator.Server.Services.Interfaces;

public enum CloseReason
{
    Cancel,
    Migration
}

public interface ISimpleMigrationDialog
{
    void ShowDialog(string libraryPath, string folderGuid);
    public CloseReason CloseReason { get; }
}
