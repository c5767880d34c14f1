using System.Collections.Generic;

namespace Melnotro.Infrastructure.Features
{
    /// <summary>
    /// Offers features to the feature set manager of a document.
    /// </summary>
    public interface IFeaturesProvider
    {
        IEnumerable<IFeatureDescriptor> Features { get; }
    }
}
