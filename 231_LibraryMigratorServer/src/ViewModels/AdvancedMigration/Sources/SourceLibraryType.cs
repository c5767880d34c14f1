/*
 * Lists which source libraries to take: originals, split ones, or all.
 */
namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Sources;

public enum SourceLibraryType
{
	Original,
	Split,
	All
}
