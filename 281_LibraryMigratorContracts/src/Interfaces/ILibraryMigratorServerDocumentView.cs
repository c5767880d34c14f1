/*
 * Exports and imports configuration, each action paired with a read-only Can property.
 */
namespace LibraryMigrator.Contracts.Interfaces;

public interface ILibraryMigratorServerDocumentView
{
	bool CanExportConfiguration { get; }
	bool CanImportConfiguration { get; }

	void ExportConfiguration();
	void ImportConfiguration();
}
