/*
 * Offers only those feature descriptors whose every component requirement is either optional or
 * already loaded, and makes that choice once, at construction.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Infrastructure.Components;
using Melnotro.Infrastructure.Features;
using Melnotro.LayerStackManager.Component.Configuration;

namespace Melnotro.LayerStackManager.Implementation
{
    internal class DefaultFeaturesProvider : FeaturesProvider
    {
        private static IEnumerable<IFeatureDescriptor> GetFeatures(IComponentLoader componentLoader)
        {
            // ToList fixes the set at construction, so components loaded later add no features. A
            // descriptor that lists no components is always kept, because All on an empty sequence
            // is true.
            return FeatureDescriptors.AllDescriptors.Where(fd => fd.Components.All(fcr => fcr.IsOptional || componentLoader.IsComponentLoaded(fcr.ComponentId))).ToList();
        }

        public DefaultFeaturesProvider(IComponentLoader componentLoader) : base(GetFeatures(componentLoader), true, null)
        {
        }
    }
}
