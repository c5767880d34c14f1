namespace LibraryMigrator.Engine.Interfaces
{
    public interface ILibraryComponentTemplateManager
    {
    }
}
