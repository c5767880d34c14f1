namespace Melnotro.Infrastructure.Components
{
    /// <summary>
    /// Names a component by id, with a display name and description.
    /// </summary>
    public class ComponentReference
    {
        public ComponentReference(ComponentId id, string displayName, string description)
        {
            Id = id;
            DisplayName = displayName;
            Description = description;
        }

        public ComponentId Id { get; }

        public string DisplayName { get; }

        public string Description { get; }
    }
}
