/*
 * Entry point for stackup documents. It lists templates, supplies the serializer and the default
 * layer schema, creates documents with or without a file path, opens one by path with a read-only
 * flag, and exports a document to a path in a chosen format; dimPreferences defaults to null.
 */
using System.Collections.Generic;
using Melnotro.Data.Dimensional;
using Melnotro.ExtensibleLibraries;
using Melnotro.LayerStackManager.DataModel.Documents;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager
{
    public interface ILayerStackManager
    {
        IEnumerable<IStackupTemplate> GetStackupTemplates();

        IStackupDocumentDataSerializer GetDocumentDataSerializer();

        ITypeMetadataProvider GetDefaultLayerSchema();

        IStackupDocument CreateNewStackupDocument();

        IStackupDocument CreateNewStackupDocument(string filePath);

        IStackupDocument OpenStackupDocument(string filePath, bool isReadOnly);

        void ExportDocument(IStackupDocument document, string outputPath, DocumentExportFormat format, DimPreferences dimPreferences = null);
    }
}
