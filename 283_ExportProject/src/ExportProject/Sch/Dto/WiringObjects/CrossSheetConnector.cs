/*
 * Describes a connector that carries a net to another sheet. It has an anchor point, an
 * orientation, a net name label and a style. StyleRight is a separate flag that the JSON keeps
 * apart from the Style object.
 */
using ExportProject.Sch.Dto.DrawingObjects;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.WiringObjects
{
    public class CrossSheetConnector : WiringObject
    {
        [JsonProperty(PropertyName = "x")]
        public int X { get; set; }

        [JsonProperty(PropertyName = "y")]
        public int Y { get; set; }

        [JsonProperty(PropertyName = "orientation")]
        public string Orientation { get; set; }

        [JsonProperty(PropertyName = "netName")]
        public Label NetName { get; set; }

        [JsonProperty(PropertyName = "style")]
        public Style Style { get; set; }

        [JsonProperty(PropertyName = "styleRight")]
        public bool StyleRight { get; set; }

        public override string Type => "crossSheetConnector";
    }
}
