/*
 * Holds stroke color, fill color, a solid flag and a size string, all shared by many schematic
 * DTOs.
 */
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto
{
    public class Style
    {
        [JsonProperty(PropertyName = "color")]
        public uint Color { get; set; }

        [JsonProperty(PropertyName = "areaColor")]
        public uint AreaColor { get; set; }

        [JsonProperty(PropertyName = "solid")]
        public bool Solid { get; set; }

        /// <summary>
        /// The exporter fills this from a line width converted to a string, not from a number.
        /// </summary>
        [JsonProperty(PropertyName = "size")]
        public string Size { get; set; }
    }
}
