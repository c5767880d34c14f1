using System;
using Melnotro.Infrastructure.Collections;

namespace Melnotro.Infrastructure.Features
{
    /// <summary>
    /// A feature set change under negotiation: the set before the change, the set asked for, and
    /// the set handlers shape and the manager then makes active.
    /// </summary>
    public class NegotiateFeatureSetEventArgs : EventArgs
    {
        public NegotiateFeatureSetEventArgs(IReadOnlyHashedCollection<Guid, IFeatureDescriptor> initialFeatureSet,
            IReadOnlyHashedCollection<Guid, IFeatureDescriptor> desiredFeatureSet,
            HashedCollection<Guid, IFeatureDescriptor> currentFeatureSet)
        {
            InitialFeatureSet = initialFeatureSet;
            DesiredFeatureSet = desiredFeatureSet;
            CurrentFeatureSet = currentFeatureSet;
        }

        public IReadOnlyHashedCollection<Guid, IFeatureDescriptor> InitialFeatureSet { get; }

        public IReadOnlyHashedCollection<Guid, IFeatureDescriptor> DesiredFeatureSet { get; }

        public HashedCollection<Guid, IFeatureDescriptor> CurrentFeatureSet { get; }
    }
}
