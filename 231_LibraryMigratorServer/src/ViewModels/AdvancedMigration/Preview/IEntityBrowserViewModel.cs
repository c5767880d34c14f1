/*
 * Declares an entity list that reloads asynchronously by type names or folder paths. It changes
 * the type of all components, excludes or includes all or only the selected components, and raises
 * EntityBulkChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;

namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Preview;

public interface IEntityBrowserViewModel : INotifyPropertyChanged
{
	Task Reload(List<string> typeNames);
	Task ReloadFromFolder(List<string> folderPathes);

	void ChangeTypeForAllComponents(string newType);
	void ExcludeComponentsFromMigration(bool onlySelected);
	void IncludeComponentsToMigration(bool onlySelected);

	event EventHandler EntityBulkChanged;
}
