/*
 * Data carrier for a schematic symbol: position, bounding box, name, orientation, mirroring, an
 * integer scale factor, a text and a style.
 */
using ExportProject.Sch.Dto;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.DrawingObjects
{
    /// <summary>
    /// An IEEE symbol at (X, Y).
    /// </summary>
    public class Symbol : GraphicalObject
    {
        public override string Type => "symbol";

        /// <summary>
        /// The box is stored alongside X and Y rather than derived from them, so whoever fills the
        /// object must keep the two consistent.
        /// </summary>
        [JsonProperty(PropertyName = "boundingBox")]
        public BoundingBox BoundingBox { get; set; }

        [JsonProperty(PropertyName = "x")]
        public int X { get; set; }

        [JsonProperty(PropertyName = "y")]
        public int Y { get; set; }

        [JsonProperty(PropertyName = "isMirrored")]
        public bool IsMirrored { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "orientation")]
        public string Orientation { get; set; }

        /// <summary>
        /// Whole-number scale only; fractional scaling cannot be expressed.
        /// </summary>
        [JsonProperty(PropertyName = "scaleFactor")]
        public int ScaleFactor { get; set; }

        [JsonProperty(PropertyName = "text")]
        public string Text { get; set; }

        [JsonProperty(PropertyName = "style")]
        public Style Style { get; set; }
    }
}
