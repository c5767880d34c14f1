/*
 * Exports harness wiring diagram documents through the V5 document exporter, supplying only a
 * header line for each serializer type and the document minor version 0xB.
 */
using System;
using Melnotro.Sch.DataModel.ImportExport;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.ImportExportHarness.Exporters
{
    public class HarnessWiringDiagramDataExporter : SchDataExporterDocumentV5
    {
        public HarnessWiringDiagramDataExporter(ISchDataDocument sheet, string fileName, ISchDataSerializer serializer, IDataModelEventHandler eventHandler)
            : base(sheet, fileName, serializer, eventHandler)
        {
        }

        /// <summary>
        /// Binary, ASCII-array and parameter-JSON serializers each get a distinct header line
        /// naming the wiring diagram format; any other serializer type throws ApplicationException.
        /// </summary>
        protected override string GetHeader()
        {
            switch (Serializer.GetSerializerType())
            {
                case TSerializerType.eSerializeBinary:
                    return "Melnotro Designer - Harness Wiring Diagram Binary File Version 1.0";
                case TSerializerType.eSerializeAsciiArray:
                    return "Melnotro Designer - Harness Wiring Diagram Ascii File Version 1.0";
                case TSerializerType.eSerializeParamJSON:
                    return "Melnotro Designer - Harness Wiring Diagram JSON File Version 1.0";
            }
            throw new ApplicationException($"Serializer type {Serializer.GetSerializerType()} is not supported");
        }

        /// <summary>
        /// Same minor version value as the harness library exporter, but a separate override for
        /// documents.
        /// </summary>
        protected override int CurrentDocumentMinorVersion
        {
            get { return 0xB; }
        }
    }
}
