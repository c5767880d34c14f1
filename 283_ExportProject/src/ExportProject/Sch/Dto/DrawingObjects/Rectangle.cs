/*
 * Data carrier for a rectangle given by two corners, a transparency flag and a style;
 * RoundRectangle derives from it.
 */
using ExportProject.Sch.Dto;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.DrawingObjects
{
    /// <summary>
    /// A rectangle from (X1, Y1) to (X2, Y2).
    /// </summary>
    public class Rectangle : GraphicalObject
    {
        /// <summary>
        /// Still overridable: RoundRectangle overrides it again, so an instance's tag follows its
        /// runtime type.
        /// </summary>
        public override string Type => "rectangle";

        [JsonProperty(PropertyName = "x1")]
        public int X1 { get; set; }

        [JsonProperty(PropertyName = "y1")]
        public int Y1 { get; set; }

        [JsonProperty(PropertyName = "x2")]
        public int X2 { get; set; }

        [JsonProperty(PropertyName = "y2")]
        public int Y2 { get; set; }

        [JsonProperty(PropertyName = "transparent")]
        public bool Transparent { get; set; }

        [JsonProperty(PropertyName = "style")]
        public Style Style { get; set; }
    }
}
