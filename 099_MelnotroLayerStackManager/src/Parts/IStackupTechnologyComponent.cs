using Melnotro.ExtensibleLibraries;
using Melnotro.Infrastructure.Components;
using Melnotro.Infrastructure.Features;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.Parts
{
    /// <summary>
    /// A stackup technology (generic, standard, printed electronics ...): the layer schema of its
    /// stackups, its default materials, the services it gives each document, and how it takes part
    /// in negotiating a document's feature set and in post-processing its changes.
    /// </summary>
    public interface IStackupTechnologyComponent : IComponent
    {
        ILayerSchemaProvider LayerSchemaProvider { get; }

        ILayerSchemaExtensionProvider LayerSchemaExtensionProvider { get; }

        /// <summary>The technology's own material library; null when the document's default applies.</summary>
        IEntityLibrary DefaultMaterials { get; }

        /// <summary>The templates of the technology's stackups; null when it offers none.</summary>
        IStackupTemplateProvider StackupTemplateProvider { get; }

        IStackupDocumentServicesProvider CreateDocumentServicesProvider(IStackupDocument document);

        void NegotiateFeatureSet(NegotiateFeatureSetEventArgs e);

        void PostProcessDataChanges(IStackupDataTransactionContext transactionContext);
    }
}
