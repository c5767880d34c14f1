/*
 * Data carrier for a blanket directive: its own position and flags sit beside a nested Polygon
 * that bounds it.
 */
using ExportProject.Sch.Dto;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.DrawingObjects
{
    /// <summary>
    /// A blanket directive over the objects its polygon covers.
    /// </summary>
    public class Blanket : GraphicalObject
    {
        public override string Type => "blanket";

        [JsonProperty(PropertyName = "x")]
        public int X { get; set; }

        [JsonProperty(PropertyName = "y")]
        public int Y { get; set; }

        /// <summary>
        /// The line style is plain text, separate from the Style object below.
        /// </summary>
        [JsonProperty(PropertyName = "lineStyle")]
        public string LineStyle { get; set; }

        [JsonProperty(PropertyName = "isCollapsed")]
        public bool IsCollapsed { get; set; }

        [JsonProperty(PropertyName = "isTransparent")]
        public bool IsTransparent { get; set; }

        /// <summary>
        /// Serializes as a full nested polygon object, with its own "polygon" type tag, points and
        /// style.
        /// </summary>
        [JsonProperty(PropertyName = "polygon")]
        public Polygon Polygon { get; set; }

        [JsonProperty(PropertyName = "style")]
        public Style Style { get; set; }
    }
}
