/*
 * Builds the generic stackup technology. It registers named schema providers and a transient
 * document services provider in its own container, resolves the two providers by name during
 * initialization, and creates a new services provider for each document. Registration and
 * resolution both use the NamedImplementations constants, so the two sides must stay in step.
 */
using System.Collections.Generic;

using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Components;
using Melnotro.LayerStackManager.Implementation;
using Melnotro.LayerStackManager.Implementation.TechnologyComponent;
using Melnotro.LayerStackManager.Parts;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.LayerSchema;

namespace Melnotro.LayerStackManager.DefaultComponents.GenericStackupTechnology
{
    public class GenericStackupTechnologyComponent : StackupTechnologyComponentBase<IStackupTechnologyComponent>
    {
        private ILayerSchemaProvider layerSchemaProvider;
        private ILayerSchemaExtensionProvider layerSchemaExtensionProvider;

        public GenericStackupTechnologyComponent(IComponent owner, IDIContainer parentContainer, IEnumerable<IComponent> dependencies)
            : base(owner, parentContainer, dependencies)
        {
            InitializeComponent();
        }

        protected override void InitializeComponent()
        {
            base.InitializeComponent();

            layerSchemaProvider = ComponentContainer.Resolve<ILayerSchemaProvider>(NamedImplementations.GenericLayerSchemaProvider);
            layerSchemaExtensionProvider = ComponentContainer.Resolve<ILayerSchemaExtensionProvider>(NamedImplementations.GenericLayerSchemaExtensionProvider);

            LinkedObjectsProvider = new LayerTypeLinkedObjectsProvider(LayerSchemaExtensionProvider);
        }

        protected override void SetupComponentContainer()
        {
            base.SetupComponentContainer();

            ComponentContainer.Configure(config =>
            {
                config.RegisterType<ILayerSchemaProvider, DefaultLayerSchemaProvider>(NamedImplementations.GenericLayerSchemaProvider);
                config.RegisterType<ILayerSchemaExtensionProvider, DefaultLayerSchemaExtensionProvider>(NamedImplementations.GenericLayerSchemaExtensionProvider);

                // Transient, so each document resolved below gets its own provider instance.
                config.RegisterType<IStackupDocumentServicesProvider, GenericDocumentServicesProvider>(
                    LifetimePolicy.Transient);
            });
        }

        protected override IStackupDocumentServicesProvider CreateDocumentServicesProvider(IStackupDocument document)
        {
            // The override name must match the constructor parameter named document in
            // GenericDocumentServicesProvider; renaming either one breaks the injection.
            return ComponentContainer.Resolve<IStackupDocumentServicesProvider>(new CtorParameterOverride("document", document));
        }

        protected override ILayerSchemaProvider LayerSchemaProvider => layerSchemaProvider;

        protected override ILayerSchemaExtensionProvider LayerSchemaExtensionProvider => layerSchemaExtensionProvider;
    }
}
