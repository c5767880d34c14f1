/*
 * Defines the printed electronics stackup technology component. Its container is filled by
 * Config.SetupComponentContainer, and InitializeComponent then resolves the layer schema providers
 * from that container by name. It removes the rigid-flex, advanced rigid-flex and
 * single-layer-mode features from the negotiated set. After layer data changes it sets component
 * placement on conductive layers and updates material types on every visible layer.
 */
#region Using Directives
using Melnotro.ExtensibleLibraries.Components;
using Melnotro.ExtensibleLibraries.Services;
using Melnotro.Infrastructure.Components;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Features;
using Melnotro.LayerStackManager.Implementation.DataModel.Object;
using Melnotro.LayerStackManager.Implementation.TechnologyComponent;
using Melnotro.LayerStackManager.Parts;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.PEStackup.Component.Configuration;
using Melnotro.LayerStackManager.PEStackup.Services;
using Melnotro.LayerStackManager.LayerStackRuleChecker.Component;
using Melnotro.LayerStackManager.Component.Configuration;
using Melnotro.LayerStackManager.LayerStackRuleChecker.Runtime;
using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.LayerStackManager.Implementation.Extensions;

#endregion

namespace Melnotro.LayerStackManager.PEStackup.Component
{
    /// <summary>
    /// Printed electronics stackup technology component
    /// </summary>
    public class PEStackupTechnologyComponent : StackupTechnologyComponentBase<IStackupTechnologyComponent>
    {
        #region Private fields

        /// <summary>
        /// Set in InitializeComponent and returned through the LayerSchemaProvider override.
        /// </summary>
        private ILayerSchemaProvider layerSchemaProvider;
        private ILayerSchemaExtensionProvider layerSchemaExtensionProvider;
        #endregion

        #region Constructors

        /// <summary>
        /// PEStackupTechnologyComponent constructor.
        /// </summary>
        /// <param name="owner">Owning component</param>
        /// <param name="parentContainer">Parent container</param>
        /// <param name="dependencies">Component dependencies.</param>
        public PEStackupTechnologyComponent(
            IComponent owner,
            IDIContainer parentContainer,
            IEnumerable<IComponent> dependencies)
            : base(owner, parentContainer, dependencies)
        {
            // InitializeComponent resolves providers by name, so the container must already hold
            // the registrations added by Config.SetupComponentContainer.
            InitializeComponent();
        }

        #endregion

        #region ComponentBase

        /// <summary>
        /// InitializeComponent
        /// </summary>
        protected override void InitializeComponent()
        {
            base.InitializeComponent();
            layerSchemaProvider = ComponentContainer.Resolve<ILayerSchemaProvider>(NamedImplementations.PELayerSchemaProvider);
            layerSchemaExtensionProvider = ComponentContainer.Resolve<ILayerSchemaExtensionProvider>(NamedImplementations.PELayerSchemaExtensionProvider);
            LinkedObjectsProvider = new LayerTypeLinkedObjectsProvider(LayerSchemaExtensionProvider);
        }

        /// <summary>
        /// SetupComponentContainer
        /// </summary>
        protected override void SetupComponentContainer()
        {
            base.SetupComponentContainer();
            // Runs after the base setup, so these registrations are added to a container the base
            // class has already prepared.
            Config.SetupComponentContainer(this, ComponentContainer);
        }

        protected override void NegotiateFeatureSet(NegotiateFeatureSetEventArgs e)
        {
            base.NegotiateFeatureSet(e);
            // The null-conditional skips removal when no feature set is supplied.
            e.CurrentFeatureSet?.Remove(FeatureDescriptors.RigidFlexFeature);
            e.CurrentFeatureSet?.Remove(FeatureDescriptors.RigidFlexAdvancedFeature);
            e.CurrentFeatureSet?.Remove(FeatureDescriptors.SingleLayerModeFeature);
        }

        protected override void PostProcessLayersDataChanges(IStackupDataTransactionContext transactionContext)
        {
            base.PostProcessLayersDataChanges(transactionContext);

            // With no stacks there are no layers to adjust, so no update scope is opened.
            if (transactionContext.Stackup.Stacks.Count == 0)
                return;

            // All property changes for this pass share one update scope, which is disposed once
            // every visible layer in every stack has been handled.
            using (var updateScope = transactionContext.StackupDataModel.NewUpdateLayerScope())
            {
                foreach (ILayer layer in transactionContext.Stackup.Stacks.SelectMany(stack => stack.Layers).Where(l => !l.IsHidden()))
                {
                    if (layer.IsPEConductiveLayer())
                    {
                        // Conductive layers always get placement Both, and
                        // PELayerEditor.CanEditPropertyImpl blocks editing this property, so it
                        // cannot be changed by hand.
                        transactionContext.StackupDataModel.UpdateLayerProperty(updateScope, layer.LayerId, nameof(ILayer2.ComponentPlacement), ComponentPlacement.Both);
                    }
                    // Runs for every visible layer, conductive or not.
                    UpdateLayerMaterialType(transactionContext, layer, updateScope);
                }
            }
        }

        #endregion

        #region Configuration

        /// <summary>
        /// LayerSchemaProvider
        /// </summary>
        protected override ILayerSchemaProvider LayerSchemaProvider => layerSchemaProvider;
        protected override ILayerSchemaExtensionProvider LayerSchemaExtensionProvider => layerSchemaExtensionProvider;
        /// <summary>
        /// The document is passed as a constructor parameter override named "document", so a new
        /// provider is built for that document through the unnamed registration in Config.
        /// </summary>
        protected override IStackupDocumentServicesProvider CreateDocumentServicesProvider(IStackupDocument document)
        {
            return ComponentContainer.Resolve<IStackupDocumentServicesProvider>(
                new CtorParameterOverride(nameof(document), document));
        }

        #endregion
    }
}
