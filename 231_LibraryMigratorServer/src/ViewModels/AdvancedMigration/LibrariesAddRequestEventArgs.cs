using System;

namespace LibraryMigrator.Server.ViewModels.AdvancedMigration;

/// <summary>
/// The library files the user chose to add to the migration.
/// </summary>
public class LibrariesAddRequestEventArgs : EventArgs
{
    public string[] LibraryPathes { get; set; }
}
