/*
 * Describes a junction dot placed by hand, with its position, a lock flag and a style.
 */
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.WiringObjects
{
    public class ManualJunction : WiringObject
    {
        [JsonProperty(PropertyName = "x")]
        public int X { get; set; }

        [JsonProperty(PropertyName = "y")]
        public int Y { get; set; }

        [JsonProperty(PropertyName = "isLocked")]
        public bool IsLocked { get; set; }

        [JsonProperty(PropertyName = "style")]
        public Style Style { get; set; }

        public override string Type => "manualJunction";
    }
}
