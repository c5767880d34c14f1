/*
 * Data carrier that Json.NET writes as an ellipse with a centre, two radii and a style.
 */
using ExportProject.Sch.Dto;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.DrawingObjects
{
    /// <summary>
    /// An ellipse around (X, Y).
    /// </summary>
    public class Ellipse : GraphicalObject
    {
        public override string Type => "ellipse";

        [JsonProperty(PropertyName = "x")]
        public int X { get; set; }

        [JsonProperty(PropertyName = "y")]
        public int Y { get; set; }

        /// <summary>
        /// Equal radii, such as 5 and 5, give a circle, so circles travel in this same shape.
        /// </summary>
        [JsonProperty(PropertyName = "xRadius")]
        public int XRadius { get; set; }

        [JsonProperty(PropertyName = "yRadius")]
        public int YRadius { get; set; }

        [JsonProperty(PropertyName = "style")]
        public Style Style { get; set; }
    }
}
