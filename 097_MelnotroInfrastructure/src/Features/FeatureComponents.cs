using System.Collections.Generic;
using Melnotro.Infrastructure.Components;

namespace Melnotro.Infrastructure.Features
{
    /// <summary>
    /// A feature with the loaded components it rests on.
    /// </summary>
    public class FeatureComponents
    {
        public FeatureComponents(IFeatureDescriptor featureDescriptor, IReadOnlyList<IComponent> components)
        {
            FeatureDescriptor = featureDescriptor;
            Components = components;
        }

        public IFeatureDescriptor FeatureDescriptor { get; }

        public IReadOnlyList<IComponent> Components { get; }
    }
}
