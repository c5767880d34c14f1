/*
 * Derives the server data provider and reports false for ModelsOnlyMigration, so migration is not
 * limited to models.
 */
using ComponentSync.Server.ViewModels;
using ComponentSync.Server.Views;
using LibraryMigrator.Engine.Services;

namespace ComponentSync.Server
{
	public class ComponentSyncServerDataProvider : ServerDataProvider
	{
		protected override bool ModelsOnlyMigration
		{
			get { return false; }
		}
	}
}
