using System;
using System.Collections.Generic;

namespace Melnotro.Infrastructure.Features
{
    /// <summary>
    /// Keeps the active feature set of a document and changes it by negotiation with the document.
    /// </summary>
    public interface IFeatureSetManager
    {
        /// <summary>
        /// Every feature the providers offer, by id.
        /// </summary>
        IReadOnlyDictionary<Guid, IFeatureState> Features { get; }

        IReadOnlyDictionary<Guid, IFeatureDescriptor> ActiveFeatureSet { get; }

        /// <summary>
        /// Raised with the set asked for; handlers shape CurrentFeatureSet, which then becomes active.
        /// </summary>
        event EventHandler<NegotiateFeatureSetEventArgs> NegotiateFeatureSet;

        /// <summary>
        /// Raised after a changed set has become active.
        /// </summary>
        event EventHandler FeatureSetChanging;

        event EventHandler<FeatureVisibleEventArgs> FeatureVisibleCheck;

        void ChangeFeatureSet(IEnumerable<IFeatureDescriptor> featureSet);

        void ToggleFeature(Guid featureId);

        void RestoreDefaultFeatureSet();

        /// <summary>
        /// The features of the set whose required components are all loaded, with those components.
        /// </summary>
        IReadOnlyDictionary<Guid, FeatureComponents> GetActualFeatureSetComponents(IEnumerable<IFeatureDescriptor> featureSet);
    }
}
