/*
 * Implements the standard stackup technology component. It registers its services, resolves the
 * schema providers, turns on default features, and enforces layer rules when a data transaction is
 * committed. The constructor runs InitializeComponent, which resolves the two schema providers by
 * the names that Config registers during SetupComponentContainer. The base class reaches those
 * providers through the overridden properties and gets per-document services from
 * CreateDocumentServicesProvider. On commit, PostProcessLayersDataChanges forces placement and
 * copper orientation on the outer electric layers of each unmanaged stack. It then calls
 * UpdateLayerMaterialType on visible layers when the standard stackup feature state reports
 * IsAdded, and finally rewrites copper orientation on every layer that has it.
 */
using System.Collections.Generic;
using System.Linq;

using Melnotro.Infrastructure.Components;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Features;
using Melnotro.Infrastructure.Data;

using Melnotro.LayerStackManager.Services;

using Melnotro.LayerStackManager.LayerSchema;

using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.LayerStackManager.Implementation.TechnologyComponent;


namespace Melnotro.LayerStackManager.StandardStackup.Component
{
    /// <summary>
    /// Provide support for the standard stackup technology.
    /// </summary>
    public class StandardStackupTechnologyComponent : StackupTechnologyComponentBase<Parts.IStackupTechnologyComponent>
    {
        #region . Ctor .
        /// <summary>
        /// Constructor for the standard stackup technology component.
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="parentContainer"></param>
        /// <param name="dependencies"></param>
        public StandardStackupTechnologyComponent (IComponent owner, IDIContainer parentContainer, IEnumerable<IComponent> dependencies) :
            base(owner, parentContainer, dependencies)
        {
            // The resolutions inside InitializeComponent depend on the registrations from
            // SetupComponentContainer already being in ComponentContainer.
            this.InitializeComponent();
        }
        #endregion


        #region . Component Initialization .
        /// <summary>
        /// Component initialization
        /// </summary>
        protected override void InitializeComponent()
        {
            base.InitializeComponent();

            this.DefaultFeaturesProvider.AddFeature(Melnotro.LayerStackManager.Component.Configuration.FeatureDescriptors.RigidFlexFeature);

            var externalFeaturesProvider = this.ComponentContainer.Resolve<ILayerStackExternalFeaturesProvider>();
            if (externalFeaturesProvider != null)
            {
                if (externalFeaturesProvider.IsRigidFlex2Enabled())
                {
                    this.DefaultFeaturesProvider.AddFeature(Melnotro.LayerStackManager.Component.Configuration.FeatureDescriptors.RigidFlexAdvancedFeature);
                }

                if (externalFeaturesProvider.IsSingleLayerModeEnabled())
                {
                    this.DefaultFeaturesProvider.AddFeature(Melnotro.LayerStackManager.Component.Configuration.FeatureDescriptors.SingleLayerModeFeature);
                }
            }

            this.DefaultFeaturesProvider.AddFeature(Configuration.FeatureDescriptors.BackDrillsFeature);

            this.layerSchemaProvider = this.ComponentContainer.Resolve<ILayerSchemaProvider>("StandardLayerSchemaProvider");
            this.layerSchemaExtensionProvider = this.ComponentContainer.Resolve<ILayerSchemaExtensionProvider>("StandardLayerSchemaExtensionProvider");

            this.LinkedObjectsProvider = new LayerTypeLinkedObjectsProvider(this.LayerSchemaExtensionProvider);
        }

        /// <summary>
        /// Setup the component container
        /// </summary>
        protected override void SetupComponentContainer()
        {
            // Base registrations go in first; the standard ones from Config are then added to the
            // same container.
            base.SetupComponentContainer();

            Configuration.Config.SetupComponentContainer(this, this.ComponentContainer);
        }
        #endregion


        #region . Data Transaction Commit Processing .
        /// <summary>
        /// Callback used to edit the data model before it is saved.
        /// </summary>
        protected override void PostProcessLayersDataChanges(IStackupDataTransactionContext transactionContext)
        {
            // Base post-processing runs before the standard rules, so these rules see the base
            // changes.
            base.PostProcessLayersDataChanges(transactionContext);

            // With no stacks there is nothing to enforce, and this return also skips the material
            // type and orientation passes below.
            if (transactionContext.Stackup.Stacks.Count == 0)
            {
                return;
            }

            // Managed stacks are excluded from the outer-layer rules, but the later passes still
            // cover layers of every stack.
            foreach (var layerStack in transactionContext.Stackup.Stacks.Where(x => !x.IsManaged))
            {
                // The stack info supplies the top and bottom electric layers; either may be null,
                // which is why each check uses the null-conditional operator.
                var stackInfo = transactionContext.Stackup.GetLayerStackInfo(layerStack.Id);

                // Each of the four rules fires only when the outer layer is of the matching kind,
                // its stored value differs from the required one, and the top and bottom electric
                // layers are different objects. A stack with a single electric layer therefore
                // keeps its values. For example, a top component layer already set to BodyUp gets
                // no update.
                if (stackInfo.TopElectricLayer?.IsComponents() == true)
                {
                    // component placement must be top on the top electric layer
                    if (!object.Equals(stackInfo.TopElectricLayer.Properties.GetOrDefault("ComponentPlacement"), ComponentPlacement.BodyUp)
                        && stackInfo.TopElectricLayer != stackInfo.BotElectricLayer)
                    {
                        // Each correction opens its own update scope, which is disposed right
                        // after its single property write.
                        using (var updateScope = transactionContext.StackupDataModel.NewUpdateLayerScope())
                        {
                            transactionContext.StackupDataModel.UpdateLayerProperty(updateScope, stackInfo.TopElectricLayer.LayerId, "ComponentPlacement", ComponentPlacement.BodyUp);
                        }
                    }
                }

                if (stackInfo.BotElectricLayer?.IsComponents() == true)
                {
                    // component placement must be bottom on the bottom electric layer
                    if (!object.Equals(stackInfo.BotElectricLayer.Properties.GetOrDefault("ComponentPlacement"), ComponentPlacement.BodyDown)
                        && stackInfo.TopElectricLayer != stackInfo.BotElectricLayer)
                    {
                        using (var updateScope = transactionContext.StackupDataModel.NewUpdateLayerScope())
                        {
                            transactionContext.StackupDataModel.UpdateLayerProperty(updateScope, stackInfo.BotElectricLayer.LayerId, "ComponentPlacement", ComponentPlacement.BodyDown);
                        }
                    }
                }

                if (stackInfo.TopElectricLayer?.IsElectric() == true)
                {
                    // copper orientation must be normal on the top electric layer
                    if (!object.Equals(stackInfo.TopElectricLayer.Properties.GetOrDefault("CopperOrientation"), CopperOrientation.Above)
                        && stackInfo.TopElectricLayer != stackInfo.BotElectricLayer)
                    {
                        using (var updateScope = transactionContext.StackupDataModel.NewUpdateLayerScope())
                        {
                            transactionContext.StackupDataModel.UpdateLayerProperty(updateScope, stackInfo.TopElectricLayer.LayerId, "CopperOrientation", CopperOrientation.Above, true);
                        }
                    }
                }

                if (stackInfo.BotElectricLayer?.IsElectric() == true)
                {
                    // copper orientation must be reversed on the bottom electric layer
                    if (!object.Equals(stackInfo.BotElectricLayer.Properties.GetOrDefault("CopperOrientation"), CopperOrientation.Below)
                        && stackInfo.TopElectricLayer != stackInfo.BotElectricLayer)
                    {
                        using (var updateScope = transactionContext.StackupDataModel.NewUpdateLayerScope())
                        {
                            transactionContext.StackupDataModel.UpdateLayerProperty(updateScope, stackInfo.BotElectricLayer.LayerId, "CopperOrientation", CopperOrientation.Below, true);
                        }
                    }
                }
            }
            // When TransactionStateTracker is null the state is null, and the material type pass
            // is skipped.
            var stateStandardStackupFeature = transactionContext.TransactionStateTracker?.GetState(Melnotro.LayerStackManager.Component.Configuration.FeatureDescriptors.StandardStackupFeature);
            if (stateStandardStackupFeature?.IsAdded == true)
            {
                // One scope covers the material type updates for all non-hidden layers across all
                // stacks.
                using (var updateScope = transactionContext.StackupDataModel.NewUpdateLayerScope())
                {
                    foreach (ILayer layer in transactionContext.Stackup.Stacks
                         .SelectMany(stack => stack.Layers)
                         .Where(x => !x.IsHidden()))
                    {
                        UpdateLayerMaterialType(transactionContext, layer, updateScope);
                    }
                }
            }

            // This orientation pass runs on every commit that gets past the empty check. It covers
            // all layers, including hidden ones and those in managed stacks, and runs after the
            // outer-layer corrections above.
            using (var updateScope = transactionContext.StackupDataModel.NewUpdateLayerScope())
            {
                foreach (ILayer layer in transactionContext.Stackup.Stacks.SelectMany(stack => stack.Layers))
                {
                    UpdateLayerOrientation(transactionContext, layer, updateScope);
                }
            }
        }

        /// <summary>
        /// Writes back the copper orientation that LayerHelper computes for the layer. Layers
        /// without a CopperOrientation property are skipped, so this never adds the property.
        /// </summary>
        private void UpdateLayerOrientation(IStackupDataTransactionContext transactionContext, ILayer layer, StackupDataModel.UpdateLayerScope updateLayerScope)
        {
            // A null layer or a null property bag is skipped.
            if (layer?.Properties != null && layer.Properties.ContainsKey("CopperOrientation"))
            {
                var orientation = Implementation.Editors.LayerHelper.GetCooperOrientation(layer);

                transactionContext.StackupDataModel.UpdateLayerProperty(updateLayerScope, layer.LayerId, "CopperOrientation", orientation);
            }
        }
        #endregion


        #region . Service Properties .
        /// <summary>
        /// Return the Layer Schema Provider.
        /// </summary>
        protected override ILayerSchemaProvider LayerSchemaProvider 
            => this.layerSchemaProvider;

        /// <summary>
        /// Return the Layer Schema Extension Provider.
        /// </summary>
        protected override ILayerSchemaExtensionProvider LayerSchemaExtensionProvider 
            => this.layerSchemaExtensionProvider;

        #endregion


        #region . Helper Methods .
        /// <summary>
        /// Create a new document service providers.
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        protected override IStackupDocumentServicesProvider CreateDocumentServicesProvider(IStackupDocument document)
        {
            // The container builds the provider registered in Config, passing the given document
            // as the constructor parameter named document.
            return this.ComponentContainer.Resolve<IStackupDocumentServicesProvider>(new CtorParameterOverride("document", document));
        }
        #endregion


        #region . Private Data .
        /// <summary>
        /// Assigned in InitializeComponent from the named registrations and exposed through the
        /// property overrides. The extension provider must be set before LinkedObjectsProvider is
        /// created, because creating it reads that property.
        /// </summary>
        private ILayerSchemaProvider layerSchemaProvider;
        private ILayerSchemaExtensionProvider layerSchemaExtensionProvider;
        #endregion
    }
}
