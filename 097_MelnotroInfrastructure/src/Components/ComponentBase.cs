using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Composition.Unity;
using Melnotro.Infrastructure.Features;

namespace Melnotro.Infrastructure.Components
{
    /// <summary>
    /// Base of the components: each has a container of its own, a child of the parent container
    /// when there is one, else a standalone one, in which the component stands as IComponent and as
    /// TComponent, and each dependency as the component interfaces it implements. Subclasses call
    /// InitializeComponent from their constructor; it makes the container and then runs
    /// SetupComponentContainer.
    /// </summary>
    public abstract class ComponentBase<TComponent> : IComponent where TComponent : class, IComponent
    {
        private bool disposed;
        private RuntimeComponentDescriptor componentDescriptor;

        protected ComponentBase(IComponent owner, IDIContainer parentContainer, IEnumerable<IComponent> dependencies)
        {
            Owner = owner;
            ParentContainer = parentContainer;
            Dependencies = (dependencies ?? Enumerable.Empty<IComponent>()).ToList().AsReadOnly();
        }

        protected IComponent Owner { get; }

        protected IDIContainer ParentContainer { get; }

        protected IReadOnlyList<IComponent> Dependencies { get; }

        protected IDIContainer ComponentContainer { get; private set; }

        /// <summary>
        /// The descriptor the component's assembly offers for its type (through the static
        /// GetRuntimeComponentDescriptors method); null when it offers none.
        /// </summary>
        public RuntimeComponentDescriptor ComponentDescriptor =>
            componentDescriptor ??= ComponentProvider.GetDescriptors(GetType().Assembly).FirstOrDefault(d => d.AttributesType == GetType());

        /// <summary>
        /// The features this component offers; made afresh with the container, in which it stands
        /// as an IFeaturesProvider named after the component type.
        /// </summary>
        protected FeaturesProvider DefaultFeaturesProvider { get; private set; }

        protected virtual void InitializeComponent()
        {
            ComponentContainer?.Dispose();
            ComponentContainer = ParentContainer != null ? ParentContainer.CreateChildContainer() : CreateStandaloneContainer();
            ComponentContainer.Configure(config =>
            {
                foreach (var dependency in Dependencies)
                    foreach (var contract in ComponentContracts(dependency.GetType()))
                        config.RegisterInstance(contract, null, dependency, LifetimePolicy.ExternallyControlled);
                config.RegisterInstance(typeof(IComponent), null, this, LifetimePolicy.ExternallyControlled);
                config.RegisterInstance(typeof(TComponent), null, this, LifetimePolicy.ExternallyControlled);
                DefaultFeaturesProvider = new FeaturesProvider();
                config.RegisterInstance(typeof(IFeaturesProvider), GetType().FullName, DefaultFeaturesProvider, LifetimePolicy.ExternallyControlled);
            });
            SetupComponentContainer();
        }

        protected virtual IDIContainer CreateStandaloneContainer() => new UnityContainerAdapter();

        protected virtual void SetupComponentContainer()
        {
        }

        public void Dispose()
        {
            if (disposed)
                return;
            disposed = true;
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                ComponentContainer?.Dispose();
        }

        private static IEnumerable<Type> ComponentContracts(Type type) =>
            type.GetInterfaces().Where(i => i != typeof(IComponent) && typeof(IComponent).IsAssignableFrom(i));
    }
}
