/*
 * Imports harness wiring diagram documents through the V5 document importer, overriding only the
 * imported-document code. That code is 0x68 here and 0x69 in the layout drawing importer.
 */
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.DataModel.ImportExport;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.ImportExportHarness.Importers
{
    public class HarnessWiringDiagramDataImporter : SchDataImporterDocumentV5
    {
        public HarnessWiringDiagramDataImporter(ISchDataDocument document, string fileName, ISchDataSerializer serializer,
            IDataModelEventHandler eventHandler)
            : base(document, fileName, serializer, eventHandler)
        {
        }

        protected override int GetImportedDocumentBinaryCode()
        {
            return 0x68;
        }
    }
}
