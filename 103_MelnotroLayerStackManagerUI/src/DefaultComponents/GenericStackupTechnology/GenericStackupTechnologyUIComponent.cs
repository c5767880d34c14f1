/*
 * Defines the generic stackup-technology UI component. The constructor passes its owner, parent
 * container and dependencies to the base class, then runs InitializeComponent. The overrides
 * register services through Config.SetupComponentContainer and add this component's XAML resource
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Melnotro.Data.Dimensional.Wpf;
using Melnotro.Infrastructure.Components;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Components;
using Melnotro.LayerStackManager.UI.DefaultComponents.GenericStackupTechnology.Configuration;
using Melnotro.LayerStackManager.UI.Parts;
using Melnotro.LayerStackManager.UI.Services;
using Melnotro.LayerStackManager.UI.ViewModels;

namespace Melnotro.LayerStackManager.UI.DefaultComponents.GenericStackupTechnology
{
    public class GenericStackupTechnologyUIComponent : UIComponentBase<IStackupTechnologyUIComponent>,
        IStackupTechnologyUIComponent
    {
        public GenericStackupTechnologyUIComponent(IComponent owner, IDIContainer parentContainer,
            IEnumerable<IComponent> dependencies)
            : base(owner, parentContainer, dependencies)
        {
            InitializeComponent();
        }

        protected override void SetupComponentContainer() =>
            Config.SetupComponentContainer(this, ComponentContainer);

        protected override void SetupComponentResources()
        {
            // The base resources are added first, and this component's dictionary is added after
            // them.
            base.SetupComponentResources();

            AddComponentResource(
                new Uri("pack://application:,,,/Melnotro.LayerStackManager.UI;component/DefaultComponents/GenericStackupTechnology/Resources/Resources.xaml"));
        }

        /// <summary>
        /// Each call resolves a new service from the component container. The string
        /// "documentViewModel" must match the constructor parameter name of the registered
        /// implementation, or the override will not bind.
        /// </summary>
        public IViewLayoutService CreateViewLayoutService(IDocumentViewModel documentViewModel) =>
            ComponentContainer.Resolve<IViewLayoutService>(new CtorParameterOverride("documentViewModel", documentViewModel));

        /// <summary>
        /// Always returns null, so callers get no layer brush key provider from this component.
        /// </summary>
        public ILayerBrushResourceKeyProvider GetLayerBrushResourceKeyProvider() => null;
    }
}
