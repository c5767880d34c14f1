/*
 * Plugs vault storage into the stackup document provider base. Loading goes through
 * VaultStackupImporter and saving through VaultStackupExporter, both with the serializer given to
 * the base. After an import that returns a reference, the document name and file name come from
 * the revision's display name. The file name set here is what SaveDocumentDataImpl later passes to
 * the exporter.
 */
using System.IO;
using Melnotro.Infrastructure.Interactivity;
using Melnotro.ExtensibleLibraries.Abstractions;
using Melnotro.LayerStackManager.Implementation;
using Melnotro.LayerStackManager.Module.Services;
using Melnotro.LayerStackManager.Services;
using Melnotro.Infrastructure;
using Melnotro.LayerStackManager.Force;

namespace Melnotro.LayerStackManager.Module.VaultIntegration
{
    internal class VaultStackupDataProvider : StackupDocumentDataProviderBase
    {
        #region Settings

        private LayerStackManagerDxpModule DxpModule { get; }

        #endregion

        #region Constructors

        public VaultStackupDataProvider(LayerStackManagerDxpModule dxpModule,
            IStackupDocumentDataSerializer serializer, IInteractiveProcessFactory interactiveProcessFactory, bool isReadOnly,
            bool createNewDocument) : base(serializer, interactiveProcessFactory, isReadOnly, createNewDocument)
        {
            DxpModule = dxpModule;
        }
        #endregion

        protected override IStackupDocumentData GetDocumentDataImpl()
        {
            var impService = new VaultStackupImporter(DxpModule, Serializer);
            VaultDocumentReference docRef;
            var document = impService.Import(out docRef);
            if (docRef != null)
            {
                // The display name keeps its text and gets the default stackup extension. A
                // cancelled pick returns no reference and leaves both names unchanged.
                DocumentFileName = Path.ChangeExtension(docRef.DisplayName, StackupDocumentFormats.Default.DefaultFileExtension);
                DocumentName = docRef.DisplayName;
            }
            return document;
        }

        protected override void SaveDocumentDataImpl(IStackupDocumentData documentData)
        {
            var exportService = new VaultStackupExporter(DxpModule, Serializer);
            // Only the file-name part is passed. A null or empty name makes the exporter fall back
            // to its default stackup file name.
            exportService.Export(Path.GetFileName(DocumentFileName), documentData);
        }
    }
}
