namespace LibraryMigrator.Engine.ComponentDuplicates
{
    /// <summary>
    /// One part choice of a component asked of the server when looking for duplicates (the request
    /// keeps a list of them; nothing reads their members yet).
    /// </summary>
    public class PartChoiceRequestInfo
    {
    }
}
