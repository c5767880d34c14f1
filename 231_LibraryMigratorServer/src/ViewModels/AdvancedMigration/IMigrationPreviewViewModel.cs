/*
 * Declares a reloadable preview with a folder-structure view toggle.
 */
using System.ComponentModel;

namespace LibraryMigrator.Server.ViewModels.AdvancedMigration;

public interface IMigrationPreviewViewModel : INotifyPropertyChanged
{
	bool IsFolderStructureView { get; set; }
	void Reload();
}
