/*
 * Exports a document in the version 5 format on top of the base exporter. It fills the base and
 * additional lists from the document and adds ObjectDefinitions and ReuseBlockInfos streams. After
 * the icon storage it appends a binary stream of harness connection-point connector data. In ascii
 * saves it shifts owner indexes to match the file's record layout. Before export it raises an
 * event through the optional event handler, and its status text names the file being saved.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.IO;
using Melnotro.Sch.DataModel.Events;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.ImportExport
{
    public abstract class SchDataExporterDocumentV5: SchDataExporterBaseV5
    {
        /// <summary>
        /// Filled only when the document is a SchDataDocument; written to "ObjectDefinitions".
        /// </summary>
        private readonly ISchDataObjectList objectDefinitionWarehouse;
        /// <summary>
        /// Filled only when the document is a SchDataSheet; written to "ReuseBlockInfos".
        /// </summary>
        private readonly ISchDataObjectList reuseBlockInfoWarehouse;

        protected SchDataExporterDocumentV5(ISchDataDocument document, string fileName, ISchDataSerializer serializer, IDataModelEventHandler? eventHandler)
            : base(document, fileName, serializer, eventHandler)
        {
            objectDefinitionWarehouse = new SchDataObjectList();
            reuseBlockInfoWarehouse = new SchDataObjectList();
        }

        /// <summary>
        /// Both extra lists are emptied during Run's cleanup along with the other warehouses.
        /// </summary>
        protected override void ClearOtherWarehouses()
        {
            objectDefinitionWarehouse.Clear();
            reuseBlockInfoWarehouse.Clear();
        }

        protected override void WriteDefinitionWarehouse()
        {
            WriteCustomWarehouse(objectDefinitionWarehouse, "ObjectDefinitions");
        }

        /// <summary>
        /// For any other document type the list stays empty, and WriteCustomWarehouse then writes
        /// no stream.
        /// </summary>
        protected override void FillDefinitionWarehouse()
        {
            (Document as SchDataDocument)?.FillDefinitionListForSave(objectDefinitionWarehouse);
        }

        protected override void WriteReuseBlockInfoWarehouse()
        {
            WriteCustomWarehouse(reuseBlockInfoWarehouse, "ReuseBlockInfos");
        }

        protected override void FillReuseBlockInfoWarehouse()
        {
            (Document as SchDataSheet)?.FillDissolvedReuseBlocksListForSave(reuseBlockInfoWarehouse);
        }

        private void WriteCustomWarehouse(ISchDataObjectList customWarehouse, string streamName)
        {
            // An empty list produces no stream at all, not even a header record.
            int count = customWarehouse.Count();
            if (count == 0) return;

            InitializeStatus(GetStatusString(), count);
            try
            {
                Serializer.StartStream(string.Empty, streamName);

                Serializer.Export_Instruction(0x0, "RECORD");
                Serializer.Export_String(GetHeader(), "HEADER");
                Serializer.Export_LongInt(count, "Weight");

                for (int i = 0; i < count; i++)
                {
                    ISchDataObject data = customWarehouse.Get(i);
                    // Uses the same code escaping as the base stream, with codes above 255 written
                    // as 0xFE plus RECORDEX; no owner-index adjustment is made here.
                    int binaryCode = SchDataUtils.GetBinaryCodeForObject(data);
                    if (binaryCode > 255)
                    {
                        Serializer.Export_Instruction(0xFE, "RECORD");
                        Serializer.Export_InstructionEx(binaryCode, "RECORDEX");
                    }
                    else
                    {
                        Serializer.Export_Instruction((byte)binaryCode, "RECORD");
                    }
                    FileFormat.ExportToFile(Serializer, data);
                    UpdateStatus(1);
                }

                Serializer.EndStream();
            }
            finally
            {
                FinalizeStatus();
            }
        }

        protected override TFileFormatVersion GetVersion()
        {
            return TFileFormatVersion.FFV_V5;
        }

        protected override void FillBaseAndAdditionalWarehouses()
        {
            // Collection goes through a shared utility that receives the document and the event
            // handler.
            SchDataImporterExporterUtils.FillBaseAndAdditionalWarehouses(Document, EventHandler, BaseWarehouse, AdditionalWarehouse);
        }

        protected virtual void PrepareAndWriteReuseBlockInfoList()
        {
        }

        /// <summary>
        /// Collects harness layout connection points from the base warehouse and packs their
        /// connectors' state into one binary block; with no such points nothing is written.
        /// </summary>
        private void PrepareAndWriteHarnessLayoutConnectionPointConnectorsData()
        {
            int count = BaseWarehouse.Count();
           
            var harnessLayoutConnectionPoints = new List<SchDataHarnessLayoutConnectionPoint>();
            for (int i = 0; i < count; i++)
            {
                if (BaseWarehouse.Get(i) is SchDataHarnessLayoutConnectionPoint connectionPoint)
                {
                    harnessLayoutConnectionPoints.Add(connectionPoint);
                }
            }

            if (harnessLayoutConnectionPoints.Count == 0)
            {
                return;
            }

            // BinaryWriter writes fixed-size numbers little-endian. Example: one point with one
            // two-pin connector is written as 1, 1, the point's ID, 1, the state ID, 2, pin 0, pin
            // 1.
            using var stream = new MemoryStream();
            using var writer = new BinaryWriter(stream);

            //Add version.
            writer.Write(1);

            //Add the number of SchDataHarnessLayoutConnectionPoint objects.
            writer.Write(harnessLayoutConnectionPoints.Count);

            foreach (var connectionPoint in harnessLayoutConnectionPoints)
            {
                //Add the UniqueID of SchDataHarnessLayoutConnectionPoint objects.
                writer.Write(connectionPoint.GetUniqueId());

                //Add the number of SchDataHarnessLayoutConnectionPointConnector objects.
                writer.Write(connectionPoint.Connectors.Count);

                foreach (ISchDataHarnessLayoutConnectionPointConnector connector in connectionPoint.Connectors)
                {
                    //Add ConnectorState UniqueID.
                    writer.Write(connector.GetState_UniqueId());

                    //Add HarnessConnectorPinCounts for each connector node.
                    int harnessConnectorPinCounts = connector.GetState_PinsCount();

                    writer.Write(harnessConnectorPinCounts);
                    // Pin IDs are read by index from 0 to count minus one; a zero count writes
                    // only the count.
                    for (int j = 0; j < harnessConnectorPinCounts; j++)
                    {
                        writer.Write(connector.GetState_PinId(j));
                    }
                }
            }

            // The block uses the same embedded-object wrapper as stored images and is written by
            // WriteBinaryBlocksData into its own stream.
            var connectorsData = new SchDataEmbeddedObject();
            connectorsData.SetData(stream.ToArray());

            //This the name that will be used to write the stream that that contains the data saved.
            connectorsData.SetName("HarnessConnectionPointConnector");
            WriteBinaryBlocksData(connectorsData, "HarnessConnectionPointConnector");
        }

        /// <summary>
        /// The icon storage comes first, then the reuse-block hook, then the harness connector
        /// stream, all before the additional warehouse is written.
        /// </summary>
        protected override void WriteExtendedWarehouse()
        {
            base.WriteExtendedWarehouse();
            PrepareAndWriteReuseBlockInfoList();
            PrepareAndWriteHarnessLayoutConnectionPointConnectorsData();
        }

        /// <summary>
        /// In ascii saves owner indexes are shifted up by one (the header is the file's first record),
        /// as the importer reads them; other serializer types keep them unchanged.
        /// </summary>
        protected override void UpdateBaseWarehouseOwnerIndex(ISchDataObject obj)
        {
            if (Serializer.GetSerializerType() == TSerializerType.eSerializeAsciiArray)
            {
                // Example: owner index 3 is written as 4.
                obj.SetOwnerIndexForSave(obj.GetOwnerIndexForSave() + 1);
            }
        }

        protected override void UpdateAdditionalWarehouseOwnerIndex(ISchDataObject obj)
        {
            // Non-ascii serializers leave indexes unchanged.
            if (Serializer.GetSerializerType() == TSerializerType.eSerializeAsciiArray)
            {
                UpdateBaseWarehouseOwnerIndex(obj);
                // For owners flagged as being in the additional list, the index is moved past the
                // earlier records. Example: with 10 base objects, 3 storage objects and an owner
                // index of 2, the first step gives 3 and then 3 + 10 + 3 + 2 = 18. Run fills both
                // warehouses before this stream is written, which this relies on.
                if (obj.GetOwnerIndexForSaveAdditionalList())
                {
                    obj.SetOwnerIndexForSave(obj.GetOwnerIndexForSave()
                        + BaseWarehouse.Count()
                        + ExtendedWarehouse.Count
                        + 2);
                }
            }
        }

        protected override void UpdateObjectBeforeExport(ISchDataObject obj)
        {
            // Without an event handler no event is raised.
            if (EventHandler == null)
            {
                return;
            }

            // The event carries the object together with the document's unit system and minor
            // version; the handler receives it with event code 9.
            var args = new SchDataDataObjectImportExportEvent(obj, SchDataUtils.GetUnitSystem(Document), Document.GetMinorVersion());
            EventHandler.HandleEvent(9, args);
        }

        protected override string GetStatusString()
        {
            // Example: FileName "out/sheet1.sch" gives "Saving sheet1.sch (Version 5.0)".
            return $"Saving {Path.GetFileName(FileName)} (Version 5.0)";
        }

        /// <summary>
        /// Writes one embedded object as its own stream: a header record whose HEADER is the stream
        /// name, one 0xD0 BINARY record, and a closing RECORD 0; no Weight is written.
        /// </summary>
        protected void WriteBinaryBlocksData(SchDataEmbeddedObject dataObject, string streamName)
        {
            Serializer.StartStream(string.Empty, streamName);

            Serializer.Export_Instruction(0x0, "RECORD");
            Serializer.Export_String(streamName, "HEADER");

            Serializer.Export_Instruction(0xD0, "BINARY");
            dataObject.ExportToFile(Serializer);

            Serializer.Export_Instruction(0x0, "RECORD");

            Serializer.EndStream();
        }

        /// <summary>
        /// The document is the main object, so its unique ID goes into the base header and its
        /// labels get the font-ID updates.
        /// </summary>
        protected override ISchDataObject MainDataObject => Document;
        /// <summary>
        /// The minor version comes from the concrete document exporter.
        /// </summary>
        protected override int CurrentMinorVersion => CurrentDocumentMinorVersion;
        protected abstract int CurrentDocumentMinorVersion { get; }
    }
}
