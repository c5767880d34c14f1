using System;
using System.Collections.Generic;
using System.Windows;
using Melnotro.Infrastructure.Components;
using Melnotro.Infrastructure.Components.Hosting;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Wpf.Components.Hosting;

namespace Melnotro.Infrastructure.Wpf.Components
{
    /// <summary>
    /// A component with WPF resources: after its container is set up it takes the hosting
    /// providers from it and runs SetupComponentResources, whose AddComponentResource calls merge
    /// dictionaries into the host's resources; disposing the component takes them out again.
    /// </summary>
    public abstract class UIComponentBase<TComponent> : ComponentBase<TComponent> where TComponent : class, IComponent
    {
        private readonly List<ResourceDictionary> componentResources = new List<ResourceDictionary>();

        protected UIComponentBase(IComponent owner, IDIContainer parentContainer, IEnumerable<IComponent> dependencies)
            : base(owner, parentContainer, dependencies)
        {
        }

        protected IUIComponentHostingProvider UIHostingProvider { get; private set; }

        protected IComponentHostingProvider ComponentHostingProvider { get; private set; }

        protected override void InitializeComponent()
        {
            RemoveComponentResources();
            base.InitializeComponent();
            UIHostingProvider = ComponentContainer.TryResolve<IUIComponentHostingProvider>();
            ComponentHostingProvider = ComponentContainer.TryResolve<IComponentHostingProvider>();
            SetupComponentResources();
        }

        /// <summary>
        /// Adds this component's resource dictionaries; overrides call the base first.
        /// </summary>
        protected virtual void SetupComponentResources()
        {
        }

        /// <summary>
        /// Merges the dictionary at the URI into the host's resources; nothing is merged when the
        /// host gives no resources.
        /// </summary>
        protected void AddComponentResource(Uri source)
        {
            var hostResources = UIHostingProvider?.Resources;
            if (hostResources == null)
                return;
            var dictionary = new ResourceDictionary { Source = source };
            hostResources.MergedDictionaries.Add(dictionary);
            componentResources.Add(dictionary);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                RemoveComponentResources();
            base.Dispose(disposing);
        }

        private void RemoveComponentResources()
        {
            var hostResources = UIHostingProvider?.Resources;
            foreach (var dictionary in componentResources)
                hostResources?.MergedDictionaries.Remove(dictionary);
            componentResources.Clear();
        }
    }
}
