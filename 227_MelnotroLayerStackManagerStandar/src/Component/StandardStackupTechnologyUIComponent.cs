using System.Collections.Generic;
using Melnotro.Infrastructure.Components;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Components;
using Melnotro.LayerStackManager.StandardStackup.UI.Services;
using Melnotro.LayerStackManager.UI.Parts;
using Melnotro.LayerStackManager.UI.Services;
using Melnotro.LayerStackManager.UI.ViewModels;

namespace Melnotro.LayerStackManager.StandardStackup.UI.Component
{
    /// <summary>
    /// The standard stackup technology's UI component (the "Standard Stackup UI" of the standard
    /// feature set): its documents' views are laid out by <see cref="StandardViewLayoutProvider"/>.
    /// </summary>
    public class StandardStackupTechnologyUIComponent : UIComponentBase<IStackupTechnologyUIComponent>,
        IStackupTechnologyUIComponent
    {
        public StandardStackupTechnologyUIComponent(IComponent owner, IDIContainer parentContainer,
            IEnumerable<IComponent> dependencies)
            : base(owner, parentContainer, dependencies)
        {
            InitializeComponent();
        }

        protected override void SetupComponentContainer() =>
            ComponentContainer.Configure(config => config.RegisterType<IViewLayoutService, StandardViewLayoutProvider>());

        /// <summary>
        /// The override name is the constructor parameter name of <see cref="StandardViewLayoutProvider"/>.
        /// </summary>
        public IViewLayoutService CreateViewLayoutService(IDocumentViewModel documentViewModel) =>
            ComponentContainer.Resolve<IViewLayoutService>(new CtorParameterOverride("documentViewModel", documentViewModel));

        /// <summary>
        /// The standard technology has no layer brushes of its own; the UI component's are used.
        /// </summary>
        public ILayerBrushResourceKeyProvider GetLayerBrushResourceKeyProvider() => null;
    }
}
