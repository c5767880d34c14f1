using Melnotro.Infrastructure.Components;

namespace Melnotro.Infrastructure.Features
{
    /// <summary>
    /// A component a feature rests on; an optional one does not keep the feature from being offered
    /// when it is not loaded.
    /// </summary>
    public class FeatureComponentReference
    {
        public FeatureComponentReference(ComponentId componentId, bool isOptional)
        {
            ComponentId = componentId;
            IsOptional = isOptional;
        }

        public ComponentId ComponentId { get; }

        public bool IsOptional { get; }
    }
}
