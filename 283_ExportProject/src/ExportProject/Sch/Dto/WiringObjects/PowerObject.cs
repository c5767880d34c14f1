/*
 * Describes a power object as its kind, its style, a net name label and a flag for whether that
 * name is shown.
 */
using ExportProject.Sch.Dto.DrawingObjects;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.WiringObjects
{
    public class PowerObject : WiringObject
    {
        [JsonProperty(PropertyName = "kind")]
        public string Kind { get; set; }

        [JsonProperty(PropertyName = "style")]
        public Style Style { get; set; }

        [JsonProperty(PropertyName = "netName")]
        public Label NetName { get; set; }

        [JsonProperty(PropertyName = "isNetNameVisible")]
        public bool IsNetNameVisible { get; set; }
            
        public override string Type => "powerObject";
    }
}
