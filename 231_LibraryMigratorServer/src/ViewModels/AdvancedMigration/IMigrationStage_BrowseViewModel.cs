/*
 * Declares the source-browsing stage: adding libraries by prompt or by path, reloading, reading
 * the selection and setting up splitting. It raises events when the selection, the library set or
 * the imported configuration changes, or when adding libraries is requested.
 */
using LibraryMigrator.Engine.Interfaces;
using System;
using System.ComponentModel;

namespace LibraryMigrator.Server.ViewModels.AdvancedMigration;

public interface IMigrationStage_BrowseViewModel : INotifyPropertyChanged
{
	event EventHandler SelectionChanged;
	event EventHandler<LibrariesAddRequestEventArgs> LibrariesAddRequest;
    event EventHandler LibrariesChanged;
    event EventHandler ConfigurationImported;
	bool HasItems { get; }
	void AddSources();
    void AddSources(string[] libraryPathes);
	void Reload();
	ILibrary[] GetSelectedLibraries();
	void SetUpSplitting();
	bool CanSetUpSplitting();
	bool HasOnlyModelLibraries();
}
