/*
 * Data carrier for an embedded picture: two corners, a style, the picture data as a string and a
 * format name.
 */
using ExportProject.Sch.Dto;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.DrawingObjects
{
    /// <summary>
    /// An embedded image in its rectangle, its data encoded as text in its format.
    /// </summary>
    public class Image : GraphicalObject
    {
        public override string Type => "image";

        /// <summary>
        /// The corners are taken as given and nothing here orders them, so X1 may exceed X2.
        /// </summary>
        [JsonProperty(PropertyName = "x1")]
        public int X1 { get; set; }

        [JsonProperty(PropertyName = "y1")]
        public int Y1 { get; set; }

        [JsonProperty(PropertyName = "x2")]
        public int X2 { get; set; }

        [JsonProperty(PropertyName = "y2")]
        public int Y2 { get; set; }

        [JsonProperty(PropertyName = "style")]
        public Style Style { get; set; }

        /// <summary>
        /// Held as a string, so binary picture data must arrive already encoded as text.
        /// </summary>
        [JsonProperty(PropertyName = "data")]
        public string Data { get; set; }

        [JsonProperty(PropertyName = "imageFormat")]
        public string ImageFormat { get; set; }
    }
}
