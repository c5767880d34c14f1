/*
 * Describes one entry on a sheet symbol for JSON export. It holds the name, the side and position
 * along that side, the style and label, the orientation, the IO and harness types, and a harness
 * flag. The exporter builds these for each sheet entry found inside a sheet symbol.
 */
using ExportProject.Sch.Dto.DrawingObjects;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto
{
    public class SheetEntry : SchematicObject
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "side")]
        public string Side { get; set; }

        /// <summary>
        /// This is an integer offset along the side given by Side. It carries no meaning without
        /// that side.
        /// </summary>
        [JsonProperty(PropertyName = "position")]
        public int Position { get; set; }

        [JsonProperty(PropertyName = "style")]
        public Style Style { get; set; }

        [JsonProperty(PropertyName = "label")]
        public Label Label { get; set; }

        [JsonProperty(PropertyName = "orientation")]
        public string Orientation { get; set; }

        [JsonProperty(PropertyName = "ioType")]
        public string IoType { get; set; }

        [JsonProperty(PropertyName = "harnessType")]
        public string HarnessType { get; set; }

        [JsonProperty(PropertyName = "isHarnessObject")]
        public bool IsHarnessObject { get; set; }

        /// <summary>
        /// This is a fixed tag that separates entries from their parent "sheetSymbol" in the JSON.
        /// </summary>
        public override string Type => "sheetEntry";
    }
}
