/*
 * Imports harness layout drawing documents and rewrites connection ids that point at
 * wiring-diagram objects instead of layout objects. While the base warehouse is read, every item's
 * unique id goes into layoutIds. Containers that carry a WiringDiagramOriginUniqueId map that
 * origin id to their own id, and cable, shield, twist, pin, wire, no-connect and splice objects
 * are queued. After the base post-processing, each queued object's id fields containing an id
 * outside layoutIds are remapped through that dictionary, and a warning is logged. An optional
 * "Files" stream of embedded files is also read and handed to the shared FileCache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.DataModel.FileCaching;
using Melnotro.Sch.DataModel.ImportExport;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using NLog;
using RT_SchDataModel;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.ImportExportHarness.Importers
{
    public class HarnessLayoutDrawingDataImporter : SchDataImporterDocumentV5
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Maps a wiring-diagram unique id to the layout container that originated from it; if two
        /// containers share an origin id, the later one read wins.
        /// </summary>
        private Dictionary<string, string> wiringToLayoutId = new Dictionary<string, string>();
        /// <summary>
        /// Every unique id seen in the imported base warehouse; any referenced id not in this set
        /// counts as a non-layout reference.
        /// </summary>
        private HashSet<string> layoutIds = new HashSet<string>();
        /// <summary>
        /// Repairs are deferred until all items are read, because the mapping and id set are only
        /// complete then; fixing an item during reading could miss containers that come later.
        /// </summary>
        private List<ISchDataObject> objectsToProcess = new List<ISchDataObject>();

        public HarnessLayoutDrawingDataImporter(ISchDataDocument document, string fileName, ISchDataSerializer serializer,
            IDataModelEventHandler eventHandler)
            : base(document, fileName, serializer, eventHandler)
        {
        }

        /// <summary>
        /// Overrides the base hook with the constant 0x69; the wiring-diagram importer returns 0x68
        /// for the same hook.
        /// </summary>
        protected override int GetImportedDocumentBinaryCode()
        {
            return 0x69;
        }

        protected override void ProcessBaseWarehouseItem(ISchDataObject item)
        {
            // The base handling runs first, then the item is recorded in the three collections.
            base.ProcessBaseWarehouseItem(item);

            if (item is ISchDataContainer container && !string.IsNullOrEmpty(container.WiringDiagramOriginUniqueId))
            {
                this.wiringToLayoutId[container.WiringDiagramOriginUniqueId] = container.GetUniqueId();
            }

            // Only these seven object ids are queued for reference repair; all other items only
            // contribute their ids and any origin mapping.
            if (item.GetObjectID().OneOf(
                TObjectId.eHarnessCableData,
                TObjectId.eHarnessShieldData,
                TObjectId.eHarnessTwistData,
                TObjectId.eHarnessPin,
                TObjectId.eHarnessWireData,
                TObjectId.eHarnessNoConnectData,
                TObjectId.eHarnessSpliceData))
            {
                this.objectsToProcess.Add(item);
            }

            this.layoutIds.Add(item.GetUniqueId());
        }

        protected override void PostProcessImportedBaseWarehouse()
        {
            base.PostProcessImportedBaseWarehouse();

            // Each object is matched by the first interface case it implements, so it gets exactly
            // one ProcessObject call.
            foreach (var dataObject in this.objectsToProcess)
            {
                switch (dataObject)
                {
                    case ISchDataHarnessCableData cableData:
                        this.ProcessObject(cableData);
                        break;
                    case ISchDataHarnessSpliceData spliceData:
                        this.ProcessObject(spliceData);
                        break;
                    case ISchDataHarnessShieldData shieldData:
                        this.ProcessObject(shieldData);
                        break;
                    case ISchDataHarnessTwistData twistData:
                        this.ProcessObject(twistData);
                        break;
                    case ISchDataHarnessNoConnectData noConnectData:
                        this.ProcessObject(noConnectData);
                        break;
                    case ISchDataHarnessWireData wireData:
                        this.ProcessObject(wireData);
                        break;
                    case ISchDataHarnessPin pin:
                        this.ProcessObject(pin);
                        break;
                }
            }
        }

        /// <summary>
        /// If any connected wire id is outside layoutIds, the whole list is rebuilt. For example,
        /// ["L1","W7"], with L1 a layout id and W7 mapped to L9, becomes ["L1","L9"], and the log
        /// shows "(L1, W7)" replaced by "(L1, L9)".
        /// </summary>
        private void ProcessObject(ISchDataHarnessCableData cableData)
        {
            if (!this.IsFixNeeded(cableData.ConnectedWiresUniqueIds))
            {
                return;
            }

            var connectedWiresLayoutIds = this.GetLayoutIds(cableData.ConnectedWiresUniqueIds);
            this.LogIncorrectIds("CableData", cableData.GetUniqueId(), cableData.ConnectedWiresUniqueIds, connectedWiresLayoutIds, cableData.Designator);
            cableData.ConnectedWiresUniqueIds = connectedWiresLayoutIds;
        }

        /// <summary>
        /// The wire list and the inline wire id are checked and replaced independently, so either,
        /// both or neither may change.
        /// </summary>
        private void ProcessObject(ISchDataHarnessSpliceData spliceData)
        {
            if (this.IsFixNeeded(spliceData.ConnectedWiresUniqueIds))
            {
                var connectedWiresLayoutIds = this.GetLayoutIds(spliceData.ConnectedWiresUniqueIds);
                this.LogIncorrectIds("SpliceData", spliceData.GetUniqueId(), spliceData.ConnectedWiresUniqueIds, connectedWiresLayoutIds, spliceData.Designator);
                spliceData.ConnectedWiresUniqueIds = connectedWiresLayoutIds;
            }

            if (this.IsFixNeeded(spliceData.ConnectedInlineWireUniqueId))
            {
                var connectedInlineWireLayoutUniqueId = this.GetLayoutId(spliceData.ConnectedInlineWireUniqueId);
                this.LogIncorrectIds("SpliceData-inline", spliceData.GetUniqueId(), spliceData.ConnectedInlineWireUniqueId, connectedInlineWireLayoutUniqueId, spliceData.Designator);
                spliceData.ConnectedInlineWireUniqueId = connectedInlineWireLayoutUniqueId;
            }
        }

        /// <summary>
        /// Both wire lists are repaired independently; no designator is passed, so the log message
        /// has an empty designator slot.
        /// </summary>
        private void ProcessObject(ISchDataHarnessShieldData shieldData)
        {
            if (this.IsFixNeeded(shieldData.ConnectedWiresUniqueIds))
            {
                var connectedWiresLayoutIds = this.GetLayoutIds(shieldData.ConnectedWiresUniqueIds);
                this.LogIncorrectIds("ShieldData-ConnectedWires", shieldData.GetUniqueId(), shieldData.ConnectedWiresUniqueIds, connectedWiresLayoutIds);
                shieldData.ConnectedWiresUniqueIds = connectedWiresLayoutIds;
            }

            if (this.IsFixNeeded(shieldData.ConnectedPinWiresUniqueIds))
            {
                var connectedPinWiresLayoutIds = this.GetLayoutIds(shieldData.ConnectedPinWiresUniqueIds);
                this.LogIncorrectIds("ShieldData-ConnectedPinWires", shieldData.GetUniqueId(), shieldData.ConnectedPinWiresUniqueIds, connectedPinWiresLayoutIds);
                shieldData.ConnectedPinWiresUniqueIds = connectedPinWiresLayoutIds;
            }
        }

        private void ProcessObject(ISchDataHarnessTwistData twistData)
        {
            if (!this.IsFixNeeded(twistData.ConnectedWiresUniqueIds))
            {
                return;
            }

            var connectedWiresLayoutIds = this.GetLayoutIds(twistData.ConnectedWiresUniqueIds);
            this.LogIncorrectIds("TwistData", twistData.GetUniqueId(), twistData.ConnectedWiresUniqueIds, connectedWiresLayoutIds);
            twistData.ConnectedWiresUniqueIds = connectedWiresLayoutIds;
        }

        private void ProcessObject(ISchDataHarnessNoConnectData noConnectData)
        {
            if (!this.IsFixNeeded(noConnectData.ConnectedWiresUniqueIds))
            {
                return;
            }

            var connectedWiresLayoutIds = this.GetLayoutIds(noConnectData.ConnectedWiresUniqueIds);
            this.LogIncorrectIds("NoConnectData", noConnectData.GetUniqueId(), noConnectData.ConnectedWiresUniqueIds, connectedWiresLayoutIds);
            noConnectData.ConnectedWiresUniqueIds = connectedWiresLayoutIds;
        }

        /// <summary>
        /// Each of the six reference fields is checked and rewritten on its own, and each rewrite
        /// logs a separate warning naming the field.
        /// </summary>
        private void ProcessObject(ISchDataHarnessWireData wireData)
        {
            if (this.IsFixNeeded(wireData.ConnectedCablesUniqueIds))
            {
                var connectedCablesLayoutIds = this.GetLayoutIds(wireData.ConnectedCablesUniqueIds);
                this.LogIncorrectIds("WireData-ConnectedCables", wireData.GetUniqueId(), wireData.ConnectedCablesUniqueIds, connectedCablesLayoutIds);
                wireData.ConnectedCablesUniqueIds = connectedCablesLayoutIds;
            }

            if (this.IsFixNeeded(wireData.ConnectedTwistsUniqueIds))
            {
                var connectedTwistsLayoutIds = this.GetLayoutIds(wireData.ConnectedTwistsUniqueIds);
                this.LogIncorrectIds("WireData-ConnectedTwists", wireData.GetUniqueId(), wireData.ConnectedTwistsUniqueIds, connectedTwistsLayoutIds);
                wireData.ConnectedTwistsUniqueIds = connectedTwistsLayoutIds;
            }

            if (this.IsFixNeeded(wireData.ConnectedShieldsUniqueIds))
            {
                var connecteShieldsLayoutIds = this.GetLayoutIds(wireData.ConnectedShieldsUniqueIds);
                this.LogIncorrectIds("WireData-ConnectedShields", wireData.GetUniqueId(), wireData.ConnectedShieldsUniqueIds, connecteShieldsLayoutIds);
                wireData.ConnectedShieldsUniqueIds = connecteShieldsLayoutIds;
            }

            if (this.IsFixNeeded(wireData.ConnectedInlineSplicesUniqueIds))
            {
                var inlineSplicesLayoutIds = this.GetLayoutIds(wireData.ConnectedInlineSplicesUniqueIds);
                this.LogIncorrectIds("WireData-ConnectedInlineSplices", wireData.GetUniqueId(), wireData.ConnectedInlineSplicesUniqueIds, inlineSplicesLayoutIds);
                wireData.ConnectedInlineSplicesUniqueIds = inlineSplicesLayoutIds;
            }

            if (this.IsFixNeeded(wireData.EndVertex1ConnectedObjectUniqueId))
            {
                var endVertex1LayoutId = this.GetLayoutId(wireData.EndVertex1ConnectedObjectUniqueId);
                this.LogIncorrectIds("WireData-EndVertex1", wireData.GetUniqueId(), wireData.EndVertex1ConnectedObjectUniqueId, endVertex1LayoutId);
                wireData.EndVertex1ConnectedObjectUniqueId = endVertex1LayoutId;
            }

            if (this.IsFixNeeded(wireData.EndVertex2ConnectedObjectUniqueId))
            {
                var endVertex2LayoutId = this.GetLayoutId(wireData.EndVertex2ConnectedObjectUniqueId);
                this.LogIncorrectIds("WireData-EndVertex2", wireData.GetUniqueId(), wireData.EndVertex2ConnectedObjectUniqueId, endVertex2LayoutId);
                wireData.EndVertex2ConnectedObjectUniqueId = endVertex2LayoutId;
            }
        }

        /// <summary>
        /// Uses GetDesignator() for the log, unlike the cable and splice handlers, which read a
        /// Designator property.
        /// </summary>
        private void ProcessObject(ISchDataHarnessPin pin)
        {
            if (this.IsFixNeeded(pin.ConnectedWiresUniqueIds))
            {
                var connectedWiresLayoutIds = this.GetLayoutIds(pin.ConnectedWiresUniqueIds);
                this.LogIncorrectIds("Pin-Wires", pin.GetUniqueId(), pin.ConnectedWiresUniqueIds, connectedWiresLayoutIds, pin.GetDesignator());
                pin.ConnectedWiresUniqueIds = connectedWiresLayoutIds;
            }

            if (this.IsFixNeeded(pin.ConnectedObjectUniqueId))
            {
                var connectedObjectLayoutId = this.GetLayoutId(pin.ConnectedObjectUniqueId);
                this.LogIncorrectIds("Pin-Object", pin.GetUniqueId(), pin.ConnectedObjectUniqueId, connectedObjectLayoutId, pin.GetDesignator());
                pin.ConnectedObjectUniqueId = connectedObjectLayoutId;
            }
        }

        /// <summary>
        /// Joins both lists with ", " so the list and single-id cases share one warning format.
        /// </summary>
        private void LogIncorrectIds(string where, string uniqueId, IEnumerable<string> before, IEnumerable<string> after, string designator = null)
        {
            this.LogIncorrectIds(where, uniqueId, string.Join(", ", before), string.Join(", ", after), designator);
        }

        /// <summary>
        /// A null designator becomes an empty string in the message.
        /// </summary>
        private void LogIncorrectIds(string where, string uniqueId, string before, string after, string designator = null)
        {
            Logger.Warn("{0} {1} ({2}) is connected to non-layout object(s). Replacing ({3}) with ({4}).",
                where, designator ?? string.Empty, uniqueId, before, after);
        }

        /// <summary>
        /// An id with no mapping is returned unchanged, so an unresolvable id stays in place; for
        /// example, unmapped "W3" stays "W3" and is still logged as replaced by itself.
        /// </summary>
        private string GetLayoutId(string wiringId)
        {
            return this.wiringToLayoutId.TryGetValue(wiringId, out var layoutId) ? layoutId : wiringId;
        }

        /// <summary>
        /// Keeps the order, count and duplicates of the input, replacing each element through
        /// GetLayoutId.
        /// </summary>
        private List<string> GetLayoutIds(IEnumerable<string> wiringIds)
        {
            return wiringIds.Select(this.GetLayoutId).ToList();
        }

        private bool IsFixNeeded(string uniqueId)
        {
            return !this.layoutIds.Contains(uniqueId);
        }

        /// <summary>
        /// True as soon as one id is outside layoutIds; an empty list never needs fixing.
        /// </summary>
        private bool IsFixNeeded(IEnumerable<string> uniqueIds)
        {
            return uniqueIds.Any(this.IsFixNeeded);
        }

        #region File Warehouse

        /// <summary>
        /// The files must be read into FilesWarehouse before they can be pushed into the cache.
        /// </summary>
        protected override void ImportFilesWarehouse()
        {
            this.ReadFilesWarehouse();
            this.ProcessImportedFilesWarehouse();
        }

        private void ReadFilesWarehouse()
        {
            // Files without a Files stream, such as those the exporter wrote with no embedded
            // files, import with nothing added.
            if (!Serializer.StreamExists(string.Empty, "Files"))
            {
                return;
            }

            // If the stream cannot be opened, it is closed again and the file import is skipped
            // without an error.
            try
            {
                Serializer.StartStream(string.Empty, "Files");
            }
            catch
            {
                Serializer.EndStream();
                return;
            }

            byte instruction = 0;

            // Reads in the exporter's write order: RECORD instruction, HEADER and Weight, which is
            // the entry count. The header value is not checked.
            Serializer.Import_Instruction(ref instruction, "RECORD");
            string header = string.Empty;
            Serializer.Import_String(ref header, "HEADER");
            int weight = 0;
            Serializer.Import_LongInt(ref weight, "Weight");
            this.InitializeStatus(this.GetStatusString(), weight);

            try
            {
                // Reads Weight entries; only entries whose instruction is file content produce a
                // SchDataFileObject.
                for (int i = 0; i < weight; i++)
                {
                    Serializer.Import_Instruction(ref instruction, "BINARY");
                    if (instruction == (byte)TSerializerInstruction.eFileContentInstruction)
                    {
                        var fileObject = new SchDataFileObject();
                        fileObject.ImportFromFile(Serializer);
                        this.FilesWarehouse.Add(fileObject);
                    }
                }
            }
            finally
            {
                // Status is finalized even if reading an entry throws.
                this.FinalizeStatus();
            }

            Serializer.EndStream();
        }

        private void ProcessImportedFilesWarehouse()
        {
            int count = this.FilesWarehouse.Count;
            for (int i = 0; i < count; ++i)
            {
                SchDataFileObject file = this.FilesWarehouse[i];
                // Each file's GUID, hash and packed data are registered with the shared cache,
                // which is where the exporter's FillFilesWarehouse later looks them up.
                FileCache.Instance.ImportPackedFile(file.GetGuid(), file.GetHash(), file.GetData());
            }
        }

        #endregion
    }
}
