/*
 * Exports harness libraries through the V5 library exporter, contributing only the file header
 * text for each serializer type and the library minor version 0xB.
 */
using System;
using Melnotro.Sch.DataModel.ImportExport;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using Melnotro.Sch.Interfaces.Objects.Harness;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.ImportExportHarness.Exporters
{
    public class HarnessLibraryDataExporter : SchDataExporterLibraryV5
    {
        public HarnessLibraryDataExporter(ISchDataHarnessLibrary library, string fileName, ISchDataSerializer serializer, IDataModelEventHandler eventHandler)
            : base(library, fileName, serializer, eventHandler)
        {
        }

        /// <summary>
        /// Binary, ASCII-array and parameter-JSON serializers each get a distinct header line
        /// naming the harness library format; any other serializer type throws
        /// ApplicationException.
        /// </summary>
        protected override string GetHeader()
        {
            switch (Serializer.GetSerializerType())
            {
                case TSerializerType.eSerializeBinary:
                    return "Melnotro Designer - Harness Library Binary File Version 1.0";
                case TSerializerType.eSerializeAsciiArray:
                    return "Melnotro Designer - Harness Library Ascii File Version 1.0";
                case TSerializerType.eSerializeParamJSON:
                    return "Melnotro Designer - Harness Library JSON File Version 1.0";
            }
            throw new ApplicationException($"Serializer type {Serializer.GetSerializerType()} is not supported");
        }

        /// <summary>
        /// Minor version reported for exported libraries; it sits beside the base exporter's own
        /// versioning.
        /// </summary>
        protected override int CurrentLibraryMinorVersion => 0xB;
    }
}
