using Melnotro.ExtensibleLibraries;
using Melnotro.Infrastructure.Components;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Features;
using Melnotro.ExtensibleLibraries;
using Melnotro.LayerStackManager.Implementation.DataModel;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Parts;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Implementation.TechnologyComponent
{
    /// <summary>
    /// Base of the stackup technology components: a component whose subclass names its layer schema
    /// providers and makes each document's services. The linked objects of its layer types are
    /// answered by <see cref="LinkedObjectsProvider"/>, which the subclass sets; after a committed
    /// transaction that changed layers, <see cref="PostProcessLayersDataChanges"/> runs.
    /// </summary>
    public abstract class StackupTechnologyComponentBase<TComponent> : ComponentBase<TComponent>, IStackupTechnologyComponent, ILinkedObjectsProvider
        where TComponent : class, IComponent
    {
        protected StackupTechnologyComponentBase(IComponent owner, IDIContainer parentContainer, IEnumerable<IComponent> dependencies)
            : base(owner, parentContainer, dependencies)
        {
        }

        public new IDIContainer ComponentContainer => base.ComponentContainer;

        protected ILinkedObjectsProvider LinkedObjectsProvider { get; set; }

        protected abstract ILayerSchemaProvider LayerSchemaProvider { get; }

        protected abstract ILayerSchemaExtensionProvider LayerSchemaExtensionProvider { get; }

        protected virtual IEntityLibrary DefaultMaterials => null;

        protected virtual IStackupTemplateProvider StackupTemplateProvider => null;

        protected abstract IStackupDocumentServicesProvider CreateDocumentServicesProvider(IStackupDocument document);

        protected virtual void NegotiateFeatureSet(NegotiateFeatureSetEventArgs e)
        {
        }

        /// <summary>Runs after a committed transaction that added, changed or removed layers.</summary>
        protected virtual void PostProcessLayersDataChanges(IStackupDataTransactionContext transactionContext)
        {
        }

        /// <summary>
        /// Gives the layer the default material of its type when its material is not of the
        /// material type the layer type's material property asks for (a layer without a material
        /// property or without a material is left as it is).
        /// </summary>
        protected void UpdateLayerMaterialType(IStackupDataTransactionContext transactionContext, ILayer layer, StackupDataModel.UpdateLayerScope updateScope)
        {
            var materialProperty = Editors.LayerHelper.GetLayerMaterialProperty(layer.Type);
            if (materialProperty?.ExtensibleTypeId == null ||
                !(layer.Properties.TryGetValue(materialProperty.PropertyName, out var value) && value is EntityReference reference))
                return;

            var document = transactionContext.Document;
            var material = document.MaterialLibrary?.Library?.GetEntity(reference.Id) ?? document.DefaultMaterialLibrary?.GetEntity(reference.Id);
            if (material == null || material.Type.IsOfType(materialProperty.ExtensibleTypeId.Value))
                return;

            var defaultMaterial = transactionContext.StackupDataModel.StackupInfoService?.GetDefaultLayerMaterial(transactionContext.Stackup, layer.LayerId);
            if (defaultMaterial != null)
                transactionContext.StackupDataModel.UpdateLayerMaterial(updateScope, layer.LayerId, defaultMaterial);
        }

        protected virtual void PostProcessDataChanges(IStackupDataTransactionContext transactionContext)
        {
            if (transactionContext.TransactionStateTracker.GetStates<Layer>().Any(s => s.IsAdded || s.IsRemoved || s.IsModified))
                PostProcessLayersDataChanges(transactionContext);
        }

        ILayerSchemaProvider IStackupTechnologyComponent.LayerSchemaProvider => LayerSchemaProvider;

        ILayerSchemaExtensionProvider IStackupTechnologyComponent.LayerSchemaExtensionProvider => LayerSchemaExtensionProvider;

        IEntityLibrary IStackupTechnologyComponent.DefaultMaterials => DefaultMaterials;

        IStackupTemplateProvider IStackupTechnologyComponent.StackupTemplateProvider => StackupTemplateProvider;

        IStackupDocumentServicesProvider IStackupTechnologyComponent.CreateDocumentServicesProvider(IStackupDocument document) =>
            CreateDocumentServicesProvider(document);

        void IStackupTechnologyComponent.NegotiateFeatureSet(NegotiateFeatureSetEventArgs e) => NegotiateFeatureSet(e);

        void IStackupTechnologyComponent.PostProcessDataChanges(IStackupDataTransactionContext transactionContext) =>
            PostProcessDataChanges(transactionContext);

        IReadOnlyDictionary<string, object> ILinkedObjectsProvider.GetLinkedObjectsForType(Guid typeId) =>
            LinkedObjectsProvider?.GetLinkedObjectsForType(typeId);

        IReadOnlyDictionary<string, object> ILinkedObjectsProvider.GetLinkedObjectsForProperty(PropertyId propertyId) =>
            LinkedObjectsProvider?.GetLinkedObjectsForProperty(propertyId);
    }
}
