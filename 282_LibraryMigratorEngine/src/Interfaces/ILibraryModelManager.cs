namespace LibraryMigrator.Engine.Interfaces
{
    public interface ILibraryModelManager
    {
    }
}
