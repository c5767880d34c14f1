/*
 * Holds one bus entry as a single segment, tagged "busEntry" in the JSON.
 */
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.WiringObjects
{
    public class BusEntry : WiringObject
    {
        [JsonProperty(PropertyName = "segment")]
        public Segment Segment { get; set; }

        public override string Type => "busEntry";
    }
}
