/*
 * Holds an ordered list of feature descriptors with unique ids behind a lock, and merges in a
 * parent provider's features on each read. The constructors pass their input through AddFeature,
 * so the duplicate rule applies to the initial list too.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Infrastructure.Features
{
    /// <summary>
    /// A list of features, with those of a parent provider after its own. A feature id is held once:
    /// with ignoreDuplicates a second descriptor of an id is skipped, otherwise it throws.
    /// </summary>
    public class FeaturesProvider : IFeaturesProvider
    {
        private readonly List<IFeatureDescriptor> features = new List<IFeatureDescriptor>();
        private readonly bool ignoreDuplicates;
        private readonly IFeaturesProvider parent;

        public FeaturesProvider()
            : this(Enumerable.Empty<IFeatureDescriptor>(), false, null)
        {
        }

        public FeaturesProvider(IEnumerable<IFeatureDescriptor> features, bool ignoreDuplicates, IFeaturesProvider parent)
        {
            this.ignoreDuplicates = ignoreDuplicates;
            this.parent = parent;
            AddFeatures(features);
        }

        public IEnumerable<IFeatureDescriptor> Features
        {
            get
            {
                lock (features)
                {
                    // Copied under the lock, so callers enumerate a snapshot. A parent feature
                    // whose id is among the own ones is hidden, so the local descriptor takes
                    // precedence.
                    var own = features.ToList();
                    if (parent == null)
                        return own;
                    return own.Concat(parent.Features.Where(p => own.All(f => f.Id != p.Id))).ToList();
                }
            }
        }

        public void AddFeature(IFeatureDescriptor feature)
        {
            if (feature == null)
                throw new ArgumentNullException(nameof(feature));
            lock (features)
            {
                // Only the own features are checked, so an id the parent also provides is
                // accepted.
                if (features.Any(f => f.Id == feature.Id))
                {
                    if (ignoreDuplicates)
                        return;
                    throw new ArgumentException($"Feature {feature.Id} is already provided.", nameof(feature));
                }
                features.Add(feature);
            }
        }

        public void AddFeatures(IEnumerable<IFeatureDescriptor> newFeatures)
        {
            foreach (var feature in newFeatures ?? Enumerable.Empty<IFeatureDescriptor>())
                AddFeature(feature);
        }
    }
}
