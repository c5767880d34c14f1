/*
 * Tracks which of the provided features are active and handles changes to that set. Features
 * collects descriptors from every provider on each access, and each FeatureState computes its
 * availability again whenever it is read. ChangeFeatureSet is the single path that replaces the
 * active set; ToggleFeature and RestoreDefaultFeatureSet build a desired set and pass it through
 * there. Availability and GetActualFeatureSetComponents both depend on the component loader to
 * decide what is loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Components;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Messaging;

namespace Melnotro.Infrastructure.Features
{
    /// <summary>
    /// The features are those of every IFeaturesProvider of the container (named ones included),
    /// first offer of an id kept. A feature is available when its required components are loaded and
    /// no FeatureVisibleCheck handler hides it. A change is negotiated once with the
    /// NegotiateFeatureSet handlers; when the outcome differs from the active set it becomes active
    /// and FeatureSetChanging is raised, then a FeatureSetChangedMessage is sent through the
    /// container's messenger (when it has one).
    /// </summary>
    public class FeatureSetManager : IFeatureSetManager
    {
        private readonly IDIContainer container;
        private readonly IComponentLoader componentLoader;
        /// <summary>
        /// Replaced as a whole and never edited in place, so a view that was read earlier keeps
        /// showing the previous set.
        /// </summary>
        private HashedCollection<Guid, IFeatureDescriptor> activeFeatureSet = NewSet(null);

        public FeatureSetManager(IDIContainer container, IComponentLoader componentLoader)
        {
            this.container = container ?? throw new ArgumentNullException(nameof(container));
            // May be null; then no component counts as loaded.
            this.componentLoader = componentLoader;
        }

        public event EventHandler<NegotiateFeatureSetEventArgs> NegotiateFeatureSet;

        public event EventHandler FeatureSetChanging;

        public event EventHandler<FeatureVisibleEventArgs> FeatureVisibleCheck;

        public IReadOnlyDictionary<Guid, IFeatureState> Features
        {
            get
            {
                // Rebuilt on every read, so providers registered later show up at once, and the
                // FeatureState objects are new each time.
                var result = new Dictionary<Guid, IFeatureState>();
                foreach (var provider in container.ResolveAll<IFeaturesProvider>(true))
                    foreach (var descriptor in provider.Features)
                        if (!result.ContainsKey(descriptor.Id))
                            result.Add(descriptor.Id, new FeatureState(this, descriptor));
                return result;
            }
        }

        public IReadOnlyDictionary<Guid, IFeatureDescriptor> ActiveFeatureSet => activeFeatureSet.Dictionary;

        public void ChangeFeatureSet(IEnumerable<IFeatureDescriptor> featureSet)
        {
            var desired = NewSet(featureSet);
            // Handlers receive a copy of the active set, the desired set and a working set that
            // starts as a copy of the desired one; whatever the working set holds after they
            // return is the outcome.
            var current = NewSet(desired);
            NegotiateFeatureSet?.Invoke(this, new NegotiateFeatureSetEventArgs(NewSet(activeFeatureSet), desired, current));

            // Same count and every outcome descriptor already active means nothing changed, and
            // nothing is raised.
            if (current.Count == activeFeatureSet.Count && current.All(f => activeFeatureSet.Contains(f)))
                return;
            // The new set is stored before FeatureSetChanging, so its handlers and the message
            // already see it through ActiveFeatureSet.
            activeFeatureSet = current;
            FeatureSetChanging?.Invoke(this, EventArgs.Empty);
            container.TryResolve<IMessenger>()?.Send(new FeatureSetChangedMessage(this));
        }

        public void ToggleFeature(Guid featureId)
        {
            var desired = NewSet(activeFeatureSet);
            // An active feature is removed. An inactive one is looked up among the provided
            // features and added, or rejected when no provider offers that id. Either way, the
            // result still goes through negotiation.
            if (!desired.RemoveByKey(featureId))
            {
                if (!Features.TryGetValue(featureId, out var state))
                    throw new ArgumentException($"No feature {featureId} is provided.", nameof(featureId));
                desired.Add(state.FeatureDescriptor);
            }
            ChangeFeatureSet(desired);
        }

        public void RestoreDefaultFeatureSet() =>
            ChangeFeatureSet(Features.Values.Select(s => s.FeatureDescriptor).Where(d => d.IsDefault));

        public IReadOnlyDictionary<Guid, FeatureComponents> GetActualFeatureSetComponents(IEnumerable<IFeatureDescriptor> featureSet)
        {
            var result = new Dictionary<Guid, FeatureComponents>();
            // Null input gives an empty result. A repeated id keeps its first descriptor, and a
            // feature with an unloaded required component is left out entirely.
            foreach (var descriptor in featureSet ?? Enumerable.Empty<IFeatureDescriptor>())
            {
                if (result.ContainsKey(descriptor.Id) || !RequiredComponentsLoaded(descriptor))
                    continue;
                // Loaded components only, optional or required, and any the loader returns as null
                // are dropped. Without a loader, a feature whose components are all optional still
                // gets an entry with an empty list.
                var components = descriptor.Components
                    .Where(r => IsLoaded(r.ComponentId))
                    .Select(r => componentLoader.GetComponent<IComponent>(r.ComponentId))
                    .Where(c => c != null)
                    .ToList();
                result.Add(descriptor.Id, new FeatureComponents(descriptor, components.AsReadOnly()));
            }
            return result;
        }

        private bool IsLoaded(ComponentId id) => componentLoader != null && componentLoader.IsComponentLoaded(id);

        private bool RequiredComponentsLoaded(IFeatureDescriptor descriptor) =>
            descriptor.Components.All(r => r.IsOptional || IsLoaded(r.ComponentId));

        private bool IsAvailable(IFeatureState state)
        {
            // Required components are checked first, so FeatureVisibleCheck runs only for features
            // whose required components are all loaded.
            if (!RequiredComponentsLoaded(state.FeatureDescriptor))
                return false;
            var args = new FeatureVisibleEventArgs(state);
            FeatureVisibleCheck?.Invoke(this, args);
            return args.IsFeatureVisible;
        }

        private static HashedCollection<Guid, IFeatureDescriptor> NewSet(IEnumerable<IFeatureDescriptor> features)
        {
            // Keyed by Id; null entries are skipped and the first descriptor of an id wins.
            var set = new HashedCollection<Guid, IFeatureDescriptor>(f => f.Id);
            foreach (var feature in features ?? Enumerable.Empty<IFeatureDescriptor>())
                if (feature != null && !set.ContainsKey(feature.Id))
                    set.Add(feature);
            return set;
        }

        private class FeatureState : IFeatureState
        {
            private readonly FeatureSetManager manager;

            public FeatureState(FeatureSetManager manager, IFeatureDescriptor featureDescriptor)
            {
                this.manager = manager;
                FeatureDescriptor = featureDescriptor;
            }

            public IFeatureDescriptor FeatureDescriptor { get; }

            /// <summary>
            /// Evaluated on every read, which raises FeatureVisibleCheck each time.
            /// </summary>
            public bool IsAvailable => manager.IsAvailable(this);
        }
    }
}
