namespace LibraryMigrator.Contracts.Interfaces;

/// <summary>
/// The configuration of nothing: its entity id is none.
/// </summary>
public interface IEmptyConfiguration : ILibraryMigratorEntity
{
}
