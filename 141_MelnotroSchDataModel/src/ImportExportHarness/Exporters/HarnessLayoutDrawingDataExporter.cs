/*
 * Exports harness layout drawing documents through the V5 document exporter. It supplies
 * per-serializer header text, minor version 0xF and an extra "Files" stream of embedded compressed
 * files. FillFilesWarehouse gathers the model-file GUIDs referenced by image parameters in the
 * base warehouse, then copies only the matching FileCache entries into FilesWarehouse.
 * WriteFilesWarehouseData writes those entries as one record: a header, a count, then one binary
 * instruction plus content per file, in the order HarnessLayoutDrawingDataImporter reads them
 * back.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.DataModel.FileCaching;
using Melnotro.Sch.DataModel.ImportExport;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.ImportExportHarness.Exporters
{
    public class HarnessLayoutDrawingDataExporter : SchDataExporterDocumentV5
    {
        protected override int CurrentDocumentMinorVersion => 0xF;

        public HarnessLayoutDrawingDataExporter(ISchDataDocument sheet, string fileName, ISchDataSerializer serializer, IDataModelEventHandler eventHandler)
            : base(sheet, fileName, serializer, eventHandler)
        {
        }

        /// <summary>
        /// Binary, ASCII-array and parameter-JSON serializers each get their own header line, and
        /// any other serializer type throws ApplicationException; WriteFilesWarehouseData reuses
        /// this text for the Files stream header.
        /// </summary>
        protected override string GetHeader()
        {
            switch (Serializer.GetSerializerType())
            {
                case TSerializerType.eSerializeBinary:
                    return "Melnotro Designer - Harness Layout Drawing Binary File Version 1.0";
                case TSerializerType.eSerializeAsciiArray:
                    return "Melnotro Designer - Harness Layout Drawing Ascii File Version 1.0";
                case TSerializerType.eSerializeParamJSON:
                    return "Melnotro Designer - Harness Layout Drawing JSON File Version 1.0";
            }
            throw new ApplicationException($"Serializer type {Serializer.GetSerializerType()} is not supported");
        }

        protected override void FillFilesWarehouse()
        {
            // A set is used, so an image referenced by several parameters is stored once;
            // Guid.Empty is skipped because it marks a parameter with no model file.
            var imageGuids = new HashSet<Guid>();
            int count = this.BaseWarehouse.Count();
            for (int i = 0; i < count; i++)
            {
                if (this.BaseWarehouse.Get(i) is ISchDataImageParameter imageParameter && imageParameter.ModelFileId != Guid.Empty)
                {
                    imageGuids.Add(imageParameter.ModelFileId);
                }
            }

            // The whole cache is scanned, so cached files that no image uses are left out. A
            // referenced GUID that is absent from the cache produces no file object.
            foreach (var kv in FileCache.Instance.GuidToCompressedFile)
            {
                // skip files which are not used
                if (!imageGuids.Contains(kv.Key))
                {
                    continue;
                }
                var fileObject = new SchDataFileObject();
                fileObject.SetGuid(kv.Key);
                fileObject.SetData(kv.Value.Content);
                fileObject.SetHash(kv.Value.Hash);
                this.FilesWarehouse.Add(fileObject);
            }
        }

        protected override void WriteFilesWarehouseData()
        {
            int count = FilesWarehouse.Count;
            // With no files, no Files stream is written at all; the importer checks StreamExists
            // before reading it.
            if (count == 0)
            {
                return;
            }
            InitializeStatus(GetStatusString(), count);
            try
            {
                Serializer.StartStream(string.Empty, "Files");
                // Stream layout: a RECORD instruction, the HEADER string and Weight (the file
                // count), then for each file a BINARY file-content instruction followed by the
                // file's own export.
                byte instruction = (byte)TSerializerInstruction.eRecordInstruction;
                Serializer.Export_Instruction(instruction, "RECORD");
                Serializer.Export_String(GetHeader(), "HEADER");
                Serializer.Export_LongInt(count, "Weight");
                for (int i = 0; i < count; i++)
                {
                    try
                    {
                        SchDataFileObject file = FilesWarehouse[i];
                        instruction = (byte)TSerializerInstruction.eFileContentInstruction;
                        Serializer.Export_Instruction(instruction, "BINARY");
                        file.ExportToFile(Serializer);
                    }
                    finally
                    {
                        // Progress advances in finally, so the status count moves even when
                        // exporting one file throws; the exception still propagates.
                        UpdateStatus(1);
                    }
                }
                Serializer.EndStream();
            }
            finally
            {
                // Status is finalized even if any serializer call throws.
                FinalizeStatus();
            }
        }
    }
}
