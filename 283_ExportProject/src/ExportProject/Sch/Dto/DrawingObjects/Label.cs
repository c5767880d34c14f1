/*
 * Data carrier for a free text label: position, bounding box, orientation, justification,
 * mirroring, visibility, an optional formula and a text style.
 */
using ExportProject.Sch.Dto;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.DrawingObjects
{
    /// <summary>
    /// A text at (X, Y) in its text style.
    /// </summary>
    public class Label : GraphicalObject
    {
        public override string Type => "label";

        [JsonProperty(PropertyName = "boundingBox")]
        public BoundingBox BoundingBox { get; set; }

        [JsonProperty(PropertyName = "text")]
        public string Text { get; set; }

        [JsonProperty(PropertyName = "x")]
        public int X { get; set; }

        [JsonProperty(PropertyName = "y")]
        public int Y { get; set; }

        /// <summary>
        /// Orientation and justification are strings passed through as set rather than enums, so
        /// any value reaches the output.
        /// </summary>
        [JsonProperty(PropertyName = "orientation")]
        public string Orientation { get; set; }

        [JsonProperty(PropertyName = "justification")]
        public string Justification { get; set; }

        [JsonProperty(PropertyName = "mirrored")]
        public bool Mirrored { get; set; }

        /// <summary>
        /// Typed as TextStyle rather than the Style most sibling objects carry.
        /// </summary>
        [JsonProperty(PropertyName = "style")]
        public TextStyle Style { get; set; }

        [JsonProperty(PropertyName = "visible")]
        public bool Visible { get; set; }

        /// <summary>
        /// Kept beside Text, so both the shown text and its formula, when set, are written.
        /// </summary>
        [JsonProperty(PropertyName = "formula")]
        public string Formula { get; set; }
    }
}
