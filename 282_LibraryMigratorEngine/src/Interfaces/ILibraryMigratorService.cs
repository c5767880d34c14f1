namespace LibraryMigrator.Engine.Interfaces
{
    public interface ILibraryMigratorService
    {
    }
}
