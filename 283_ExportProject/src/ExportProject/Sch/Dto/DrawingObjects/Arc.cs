/*
 * Data carrier for a schematic arc that Json.NET writes with its fixed type tag, centre, radii,
 * angles and style.
 */
using ExportProject.Sch.Dto;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.DrawingObjects
{
    /// <summary>
    /// An arc (or an elliptical arc) around (X, Y), its angles in degrees.
    /// </summary>
    public class Arc : GraphicalObject
    {
        public override string Type => "arc";

        [JsonProperty(PropertyName = "x")]
        public int X { get; set; }

        [JsonProperty(PropertyName = "y")]
        public int Y { get; set; }

        /// <summary>
        /// Two radii let one class hold both cases: XRadius 10 with YRadius 10 is circular, while
        /// 10 with 5 is elliptical.
        /// </summary>
        [JsonProperty(PropertyName = "xRadius")]
        public int XRadius { get; set; }

        [JsonProperty(PropertyName = "yRadius")]
        public int YRadius { get; set; }

        /// <summary>
        /// Angles are doubles while coordinates are ints, so fractional degrees survive.
        /// </summary>
        [JsonProperty(PropertyName = "startAngle")]
        public double StartAngle { get; set; }

        [JsonProperty(PropertyName = "endAngle")]
        public double EndAngle { get; set; }

        [JsonProperty(PropertyName = "style")]
        public Style Style { get; set; }
    }
}
