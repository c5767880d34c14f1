namespace Melnotro.Infrastructure.Components
{
    /// <summary>
    /// A component another one needs. A missing non-optional dependency keeps the dependent from loading.
    /// </summary>
    public class ComponentDependency : ComponentReference
    {
        public ComponentDependency(ComponentId id, string displayName, string description, bool isOptional)
            : base(id, displayName, description)
        {
            IsOptional = isOptional;
        }

        public bool IsOptional { get; }
    }
}
