/*
 * Builds the UI-side component. It takes its layer stack manager component from the dependencies
 * it is given, fills its own container through Config, and loads the shared and theme XAML
 * resources unless it runs without a GUI. It hands out the brush resource key provider from that
 * container.
 */
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Components;
using Melnotro.Infrastructure.Wpf.Components;
using Melnotro.LayerStackManager.Component;
using Melnotro.LayerStackManager.UI.Component.Configuration;
using Melnotro.LayerStackManager.UI.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.LayerStackManager.UI.Component
{
    public class LayerStackManagerUIComponent : UIComponentBase<ILayerStackManagerUIComponent>, ILayerStackManagerUIComponent
    {
        #region ---=== Object construction and destruction ===---

        public LayerStackManagerUIComponent(IComponent owner, IDIContainer parentContainer, IEnumerable<IComponent> dependencies) : base(owner, parentContainer, dependencies)
        {
            // First throws if no dependency implements ILayerStackManagerComponent, so the
            // component cannot be built without one. The property is set before
            // InitializeComponent runs.
            LayerStackManagerComponent = dependencies.OfType<ILayerStackManagerComponent>().First();
            
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Re-exposes the base container as internal so that code in this assembly can reach it.
        /// </summary>
        internal new IDIContainer ComponentContainer => base.ComponentContainer;

        #endregion

        #region UIComponentBase members

        protected override void SetupComponentContainer()
        {
            Config.SetupComponentContainer(this, ComponentContainer);
        }

        protected override void SetupComponentResources()
        {
            // Without a GUI nothing is added, not even the base resources.
            if (UIHostingProvider.IsNoGuiMode)
                return;
            
            base.SetupComponentResources();

            AddComponentResource(new Uri("pack://application:,,,/Melnotro.LayerStackManager.UI;component/Resources/Resources.xaml"));
            // The theme dictionary path is built from the host's theme name and is added after the
            // shared Resources.xaml. For example, a theme named X loads Themes/X/Theme.xaml.
            SetupComponentThemeResources(UIHostingProvider.ThemeName);
        }

        private void SetupComponentThemeResources(string themeName)
        {            
            AddComponentResource(new Uri($"pack://application:,,,/Melnotro.LayerStackManager.UI;component/Themes/{themeName}/Theme.xaml"));
        }

        #endregion

        #region ILayerStackManagerUIComponent Members

        public ILayerStackManagerComponent LayerStackManagerComponent { get; }

        public ILayerBrushResourceKeyProvider GetLayerBrushResourceKeyProvider()
        {
            return this.ComponentContainer.Resolve<ILayerBrushResourceKeyProvider>();
        }

        #endregion
    }
}
