/*
 * Describes a single pin of a part for JSON export. It has a line graphic, two text labels and
 * strings for direction, electrical type and the four edge and symbol kinds. PinLabel extends
 * Label with margin, rotation, anchor and mode, and tags itself "pinLabel". Pin does not derive
 * from SchematicObject, so it has no uniqueId, boundingBox or renderOrder, and its "_id" is
 * declared here.
 */
using ExportProject.Sch.Dto.DrawingObjects;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto
{
    public class Pin
    {
        [JsonProperty(PropertyName = "_id")]
        public string Id { get; set; }

        [JsonProperty(PropertyName = "direction")]
        public string Direction { get; set; }

        [JsonProperty(PropertyName = "graphic")]
        public Line Graphic { get; set; }

        /// <summary>
        /// Both the designator and the name use PinLabel, so each can carry its own margin,
        /// rotation and anchor.
        /// </summary>
        [JsonProperty(PropertyName = "designator")]
        public PinLabel Designator { get; set; }

        [JsonProperty(PropertyName = "name")]
        public PinLabel Name { get; set; }

        [JsonProperty(PropertyName = "electricalType")]
        public string ElectricalType { get; set; }

        [JsonProperty(PropertyName = "innerEdgeSymbol")]
        public string InnerEdgeSymbol { get; set; }

        [JsonProperty(PropertyName = "innerSymbol")]
        public string InnerSymbol { get; set; }

        [JsonProperty(PropertyName = "outerSymbol")]
        public string OuterSymbol { get; set; }

        [JsonProperty(PropertyName = "outerEdgeSymbol")]
        public string OuterEdgeSymbol { get; set; }
    }

    public class PinLabel : Label
    {
        [JsonProperty(PropertyName = "margin")]
        public int Margin { get; set; }

        [JsonProperty(PropertyName = "rotation")]
        public string Rotation { get; set; }

        [JsonProperty(PropertyName = "anchor")]
        public string Anchor { get; set; }

        [JsonProperty(PropertyName = "mode")]
        public string Mode { get; set; }

        /// <summary>
        /// This overrides the tag inherited from Label, so pin labels can be told apart from plain
        /// labels in the JSON.
        /// </summary>
        public override string Type => "pinLabel";
    }
}
