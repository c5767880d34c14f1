/*
 * Tests FeatureSetManager, which gathers feature descriptors from every IFeaturesProvider
 * registered in a container and keeps the active feature set. A test loader answers which
 * components are loaded. A feature is available only when its required components are loaded and
 * no visibility handler hides it. Changes pass through a negotiation event and are announced once
 * through FeatureSetChanging and, when the container has an IMessenger, as a
 * FeatureSetChangedMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Infrastructure.Components;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Composition.Unity;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Features;
using Melnotro.Infrastructure.Messaging;
using Xunit;

namespace Melnotro.Tests.MelnotroInfrastructure
{
    public class FeatureSetManagerTests
    {
        /// <summary>
        /// Only IsComponentLoaded matters to the manager here; the tests add ids to Loaded to make
        /// components count as present.
        /// </summary>
        private sealed class Loader : IComponentLoader
        {
            public readonly HashSet<ComponentId> Loaded = new HashSet<ComponentId>();
            public void RestoreDefaultComponentSet() { }
            public bool IsComponentLoaded(ComponentId id) => Loaded.Contains(id);
            public T GetComponent<T>(ComponentId id) => default;
            public IEnumerable<T> GetAllComponents<T>() => Enumerable.Empty<T>();
        }

        private static readonly ComponentId Engine = new ComponentId(Guid.NewGuid(), new Version(1, 0));
        private static readonly ComponentId Ui = new ComponentId(Guid.NewGuid(), new Version(1, 0));

        /// <summary>
        /// core is the feature the default set holds, and it becomes available once Engine alone is
        /// loaded, so its Ui reference does not hold it back.
        /// </summary>
        private readonly FeatureDescriptor core = new FeatureDescriptor(Guid.NewGuid(), "Core", false, true, 0,
            new FeatureComponentReference(Engine, false), new FeatureComponentReference(Ui, true));
        /// <summary>
        /// extra comes from both providers below; the duplicate does not add a fourth feature.
        /// </summary>
        private readonly FeatureDescriptor extra = new FeatureDescriptor(Guid.NewGuid(), "Extra");
        /// <summary>
        /// Refers to a component with a fresh id that the loader never reports as loaded.
        /// </summary>
        private readonly FeatureDescriptor needsMissing = new FeatureDescriptor(Guid.NewGuid(), "Missing", true, false, 0,
            new FeatureComponentReference(new ComponentId(Guid.NewGuid(), new Version(1, 0)), false));

        private FeatureSetManager Make(Loader loader)
        {
            var container = new UnityContainerAdapter();
            container.Configure(c =>
            {
                // Two named registrations, so the manager finds both providers: core, extra and
                // needsMissing make three features.
                c.RegisterInstance(typeof(IFeaturesProvider), "a", new FeaturesProvider(new[] { core, extra }, true, null), LifetimePolicy.External);
                c.RegisterInstance(typeof(IFeaturesProvider), "b", new FeaturesProvider(new[] { needsMissing, extra }, true, null), LifetimePolicy.External);
            });
            return new FeatureSetManager(container, loader);
        }

        [Fact]
        public void Toggle_and_restore_default_change_the_active_set_and_notify_once_per_change()
        {
            var loader = new Loader();
            loader.Loaded.Add(Engine);
            var manager = Make(loader);
            int changes = 0;
            manager.FeatureSetChanging += (s, e) => changes++;

            // Three, not four: extra comes from both providers but counts once.
            Assert.Equal(3, manager.Features.Count);
            manager.RestoreDefaultFeatureSet();
            Assert.Equal(new[] { core.Id }, manager.ActiveFeatureSet.Keys.ToArray());

            manager.ToggleFeature(extra.Id);
            Assert.True(manager.ActiveFeatureSet.ContainsKey(extra.Id));
            manager.ToggleFeature(extra.Id);
            Assert.False(manager.ActiveFeatureSet.ContainsKey(extra.Id));

            manager.RestoreDefaultFeatureSet();
            // Three changes for four calls: the two toggles and one of the restores; the other
            // restore finds the active set already at its default.
            Assert.Equal(3, changes);
            // An id that no provider knows is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => manager.ToggleFeature(Guid.NewGuid()));
        }

        [Fact]
        public void A_change_of_the_active_set_reaches_the_container_messengers_subscribers()
        {
            var container = new UnityContainerAdapter();
            var messenger = new GalaSoftMessenger();
            container.Configure(c =>
            {
                c.RegisterInstance(typeof(IFeaturesProvider), "a", new FeaturesProvider(new[] { extra }, true, null), LifetimePolicy.External);
                // The manager publishes on this messenger, so registering it here is what lets the
                // subscriber below hear of changes.
                c.RegisterInstance(typeof(IMessenger), null, messenger, LifetimePolicy.External);
            });
            var manager = new FeatureSetManager(container, new Loader());
            messenger.Register<FeatureSetChangedMessage>(this, OnFeatureSetChanged);

            manager.ToggleFeature(extra.Id);
            // Changing to the set that is already active announces nothing, so the toggle gives
            // the only message.
            manager.ChangeFeatureSet(new[] { extra });

            Assert.Equal(new object[] { manager }, senders);
        }

        private readonly List<object> senders = new List<object>();

        /// <summary>
        /// Collects the Sender of each FeatureSetChangedMessage received, for the assertion above.
        /// </summary>
        private void OnFeatureSetChanged(FeatureSetChangedMessage message) => senders.Add(message.Sender);

        [Fact]
        public void Negotiation_shapes_the_set_that_becomes_active()
        {
            var manager = Make(new Loader());
            // The handler sees the set before the change, the wanted set and the set being built;
            // adding core here puts it into the active set next to extra.
            manager.NegotiateFeatureSet += (s, e) =>
            {
                if (e.DesiredFeatureSet.ContainsKey(extra.Id) && !e.InitialFeatureSet.ContainsKey(core.Id))
                    e.CurrentFeatureSet.AddOrReplace(core);
            };

            manager.ToggleFeature(extra.Id);

            Assert.True(manager.ActiveFeatureSet.ContainsKey(core.Id));
            Assert.True(manager.ActiveFeatureSet.ContainsKey(extra.Id));
        }

        [Fact]
        public void Availability_needs_required_components_and_a_visible_check()
        {
            var loader = new Loader();
            var manager = Make(loader);
            // Hides extra, which therefore stays unavailable through the whole test.
            manager.FeatureVisibleCheck += (s, e) => e.IsFeatureVisible = e.FeatureState.FeatureDescriptor.Id != extra.Id;

            // Engine is not loaded yet, so core lacks a required component.
            Assert.False(manager.Features[core.Id].IsAvailable);
            Assert.False(manager.Features[extra.Id].IsAvailable);
            // With nothing loaded, core contributes nothing, so the result is empty.
            Assert.Empty(manager.GetActualFeatureSetComponents(new[] { core }));

            loader.Loaded.Add(Engine);
            Assert.True(manager.Features[core.Id].IsAvailable);
            // needsMissing drops out because its required component is never loaded; core remains,
            // keyed by its id.
            Assert.Equal(new[] { core.Id }, manager.GetActualFeatureSetComponents(new IFeatureDescriptor[] { core, needsMissing }).Keys.ToArray());
        }

        [Fact]
        public void Provider_rejects_a_second_feature_of_an_id_unless_told_to_skip_it()
        {
            var strict = new FeaturesProvider();
            strict.AddFeature(extra);
            // The parameterless provider refuses a repeated id.
            Assert.Throws<ArgumentException>(() => strict.AddFeature(extra));

            // true lets the second extra be skipped; the order of first appearance is kept, and
            // AddFeature then appends core.
            var lenient = new FeaturesProvider(new[] { extra, extra }, true, strict);
            lenient.AddFeature(core);
            Assert.Equal(new[] { extra.Id, core.Id }, lenient.Features.Select(f => f.Id).ToArray());
        }
    }
}
