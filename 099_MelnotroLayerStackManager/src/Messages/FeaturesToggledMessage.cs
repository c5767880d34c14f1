/*
 * Document message holding two feature descriptor lists side by side, the set before and the set
 * after, so a receiver can compare them.
 */
using System;
using System.Collections.Generic;
using Melnotro.Infrastructure.Features;

namespace Melnotro.LayerStackManager.Messages
{
    public class FeaturesToggledMessage : DocumentMessageBase
    {
        public IReadOnlyList<IFeatureDescriptor> OldFeatureSet { get; }

        public IReadOnlyList<IFeatureDescriptor> NewFeatureSet { get; }

        /// <summary>
        /// Both lists are stored as the references passed in, with no null check; later changes to
        /// those lists are visible through the message.
        /// </summary>
        public FeaturesToggledMessage(object sender, Guid documentId, IReadOnlyList<IFeatureDescriptor> oldFeatureSet, IReadOnlyList<IFeatureDescriptor> newFeatureSet)
            : base(sender, documentId)
        {
            OldFeatureSet = oldFeatureSet;
            NewFeatureSet = newFeatureSet;
        }
    }
}
