/*
 * Describes a harness connector for JSON export, with its position, size, style and type label.
 * MasterEntryX and MasterEntryY are a separate coordinate pair kept next to the origin and size.
 * Its entries go in an owned list that is never null and has no setter, so callers add to it
 * rather than assigning a new one.
 */
using System.Collections.Generic;
using ExportProject.Sch.Dto.DrawingObjects;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.WiringObjects
{
    public class HarnessConnector : WiringObject
    {
        [JsonProperty(PropertyName = "x")]
        public int X { get; set; }

        [JsonProperty(PropertyName = "y")]
        public int Y { get; set; }

        [JsonProperty(PropertyName = "style")]
        public Style Style { get; set; }

        [JsonProperty(PropertyName = "connectorType")]
        public Label ConnectorType { get; set; }

        [JsonProperty(PropertyName = "masterEntryX")]
        public int MasterEntryX { get; set; }

        [JsonProperty(PropertyName = "masterEntryY")]
        public int MasterEntryY { get; set; }

        [JsonProperty(PropertyName = "xSize")]
        public int XSize { get; set; }

        [JsonProperty(PropertyName = "ySize")]
        public int YSize { get; set; }

        /// <summary>
        /// This list is created with the connector, so the exported JSON always has an array here,
        /// even when it is empty.
        /// </summary>
        [JsonProperty(PropertyName = "harnessEntries")]
        public List<HarnessEntry> HarnessEntries { get; } = new List<HarnessEntry>();

        public override string Type => "harnessConnector";
    }
}
