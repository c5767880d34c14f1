/*
 * Exercises the component loader through a Host component whose container holds the component
 * provider and a ComponentLoader. Descriptors built from small integer ids tell the loader each
 * component's type, whether it is enabled and which other components it needs. The tests expect
 * dependencies to load first and to be placed in the dependent's own container. They also expect a
 * missing or disabled required dependency to keep the dependent unloaded, a reset to rebuild
 * instances, and a directory scan to skip types the runtime cannot load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Infrastructure.Components;
using Melnotro.Infrastructure.Composition;
using Xunit;

namespace Melnotro.Tests.MelnotroInfrastructure
{
    public class ComponentLoaderTests
    {
        public interface ICore : IComponent { }

        public interface IAddOn : IComponent { ICore Core { get; } }

        public class Core : ComponentBase<ICore>, ICore
        {
            public Core(IComponent owner, IDIContainer parentContainer, IEnumerable<IComponent> dependencies)
                : base(owner, parentContainer, dependencies) => InitializeComponent();
        }

        public class AddOn : ComponentBase<IAddOn>, IAddOn
        {
            public AddOn(IComponent owner, IDIContainer parentContainer, IEnumerable<IComponent> dependencies)
                : base(owner, parentContainer, dependencies) => InitializeComponent();

            // The dependency stands in the component's own container under its component interface.
            public ICore Core => ComponentContainer.Resolve<ICore>();
        }

        public class Host : ComponentBase<IComponent>
        {
            /// <summary>
            /// The host has no owner, no parent container and no dependencies; it is the root whose
            /// container the loader lives in.
            /// </summary>
            public Host(IComponentProvider provider) : base(null, null, new IComponent[0])
            {
                // Assigned before InitializeComponent so that the registration in
                // SetupComponentContainer has the provider to hand over, not null.
                this.provider = provider;
                InitializeComponent();
            }

            private readonly IComponentProvider provider;

            /// <summary>
            /// Resolved from the host's container on every call; with the container-controlled
            /// registration below, every call yields the same loader, which the tests rely on when
            /// they call Loader more than once.
            /// </summary>
            public IComponentLoader Loader => ComponentContainer.Resolve<IComponentLoader>();

            protected override void SetupComponentContainer() =>
                ComponentContainer.Configure(config =>
                {
                    // The container hands out this very provider instance rather than building
                    // one.
                    config.RegisterInstance(typeof(IComponentProvider), null, provider, LifetimePolicy.ExternallyControlled);
                    config.RegisterType(typeof(IComponentLoader), typeof(ComponentLoader), null, LifetimePolicy.ContainerControlled);
                });
        }

        /// <summary>
        /// Ids differ only in the first Guid field, so Id(1) and Id(2) are distinct while two calls
        /// of Id(1) are equal; every id has version 1.0.0.0.
        /// </summary>
        private static ComponentId Id(int n) => new ComponentId(new Guid(n, 0, 0, new byte[8]), new Version(1, 0, 0, 0));

        /// <summary>
        /// Makes a dependency on Id(n); optional true lets the dependent load without it.
        /// </summary>
        private static ComponentDependency On(int n, bool optional) => new ComponentDependency(Id(n), "d", "d", optional);

        /// <summary>
        /// Describes a library component named "c" plus n whose implementation type is type;
        /// enabled false keeps it from loading.
        /// </summary>
        private static RuntimeComponentDescriptor Describe(int n, Type type, bool enabled, params ComponentDependency[] deps) =>
            new RuntimeComponentDescriptor(Id(n), ComponentType.Library, "c" + n, "c" + n, type, enabled, deps);

        [Fact]
        public void Loads_each_component_after_its_dependencies_and_hands_them_over()
        {
            var provider = new ComponentProvider();
            // The dependent comes first; its dependency is loaded for it.
            provider.AddRange(new[] { Describe(2, typeof(AddOn), true, On(1, false), On(9, true)), Describe(1, typeof(Core), true) });
            var host = new Host(provider);

            var addOn = host.Loader.GetComponent<IAddOn>(Id(2));

            Assert.NotNull(addOn);
            // Same instance: the core placed in the add-on's container is the one the loader
            // keeps, not a second copy.
            Assert.Same(host.Loader.GetComponent<ICore>(Id(1)), addOn.Core);
            // Only one ICore, although it is both asked for directly and loaded as a dependency.
            Assert.Single(host.Loader.GetAllComponents<ICore>());
        }

        [Fact]
        public void A_missing_or_disabled_required_dependency_keeps_the_dependent_out()
        {
            var provider = new ComponentProvider();
            // 1 is disabled, so 2, which requires it, stays out; 3 requires 8, which nothing
            // describes; 4 has no dependencies and loads.
            provider.AddRange(new[]
            {
                Describe(1, typeof(Core), false),
                Describe(2, typeof(AddOn), true, On(1, false)),
                Describe(3, typeof(AddOn), true, On(8, false)),
                Describe(4, typeof(Core), true),
            });
            var loader = new Host(provider).Loader;

            Assert.False(loader.IsComponentLoaded(Id(1)));
            Assert.False(loader.IsComponentLoaded(Id(2)));
            Assert.False(loader.IsComponentLoaded(Id(3)));
            Assert.True(loader.IsComponentLoaded(Id(4)));
        }

        [Fact]
        public void Restoring_the_default_set_disposes_and_remakes_the_components()
        {
            var provider = new ComponentProvider();
            provider.Add(Describe(1, typeof(Core), true));
            var loader = new Host(provider).Loader;
            var first = loader.GetComponent<ICore>(Id(1));

            // The old instance is replaced, so a reference held from before this call no longer
            // matches what the loader returns.
            loader.RestoreDefaultComponentSet();

            Assert.NotSame(first, loader.GetComponent<ICore>(Id(1)));
        }

        /// <summary>
        /// Offers the descriptors of this test assembly; the next test expects a component to find
        /// its own here by type, so Core gets Id(7) and AddOn gets none.
        /// </summary>
        public static IEnumerable<RuntimeComponentDescriptor> GetRuntimeComponentDescriptors() => new[] { Describe(7, typeof(Core), true) };

        [Fact]
        public void A_component_knows_the_descriptor_its_assembly_offers_for_its_type()
        {
            // Both are built with no owner, container or dependencies, outside any loader.
            using (var core = new Core(null, null, null))
            using (var addOn = new AddOn(null, null, null))
            {
                Assert.Equal(Id(7), core.ComponentDescriptor.Id);
                Assert.Null(addOn.ComponentDescriptor);
            }
        }

        [Fact]
        public void A_folder_scan_skips_the_types_this_runtime_cannot_load()
        {
            // The DevExpress stand-in's controls derive from WPF types, which Mono does not have.
            var dir = Path.Combine(Path.GetTempPath(), "melnotro-components-" + Guid.NewGuid().ToString("N"));
            // A fresh Guid in the folder name keeps repeated or parallel runs apart.
            Directory.CreateDirectory(dir);
            try
            {
                // Both assemblies are copied from the test output folder, so the scan sees only
                // these two.
                foreach (var dll in new[] { "Melnotro.Stubs.DevExpress.dll", "Melnotro.Stubs.ImpedanceCalculator.dll" })
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dll), Path.Combine(dir, dll));
                var provider = new ComponentProvider();

                // The test expects the scan to finish without throwing, even though one assembly
                // holds types the runtime cannot load.
                provider.AddFromDirectory(dir, null, SearchOption.TopDirectoryOnly);

                Assert.Contains(provider.Descriptors, d => d.AttributesType.Assembly.GetName().Name == "Melnotro.Stubs.ImpedanceCalculator");
            }
            finally
            {
                // The recursive delete in finally removes the copies even when an assertion
                // failed.
                Directory.Delete(dir, true);
            }
        }
    }
}
