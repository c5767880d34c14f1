/*
 * Gives migrator objects a single read-only LibraryMigratorEntityId named ObjectId.
 */
namespace LibraryMigrator.Contracts.Interfaces;

public interface ILibraryMigratorEntity
{
	public LibraryMigratorEntityId ObjectId { get; }
}
