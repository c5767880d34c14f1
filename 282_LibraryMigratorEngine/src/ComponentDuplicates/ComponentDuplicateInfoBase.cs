/*
 * Abstract base for duplicate records. It holds the component found to be a duplicate, plus the id
 * and source of the original component it duplicates; subclasses add the key that matched.
 */
namespace LibraryMigrator.Engine.ComponentDuplicates
{
    public abstract class ComponentDuplicateInfoBase
    {
        public ServerComponent Component { get; }
        public string OriginalComponentId { get; }
        public string OriginalComponentSource { get; }

        public ComponentDuplicateInfoBase(ServerComponent component, string originalComponentId, 
            string originalComponentSource)
        {
            Component = component;
            OriginalComponentId = originalComponentId;
            OriginalComponentSource = originalComponentSource;
        }
    }
}
