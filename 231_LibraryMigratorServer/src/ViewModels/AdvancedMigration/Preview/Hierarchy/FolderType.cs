/*
 * Lists the folder kinds in the preview hierarchy: Generic plus the entity kinds.
 */
namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Preview.Hierarchy;

public enum FolderType
{
	Generic,
	Component,
	Symbol,
	Footprint,
	Simulation,
	ComponentTemplate
}
