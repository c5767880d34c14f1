/*
 * Data carrier for a compile mask: an anchor point, collapse and transparency flags, and a nested
 * Rectangle giving its area.
 */
using ExportProject.Sch.Dto;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.DrawingObjects
{
    /// <summary>
    /// A compile mask over the objects its rectangle covers.
    /// </summary>
    public class CompileMask : GraphicalObject
    {
        public override string Type => "compileMask";

        [JsonProperty(PropertyName = "x")]
        public int X { get; set; }

        [JsonProperty(PropertyName = "y")]
        public int Y { get; set; }

        [JsonProperty(PropertyName = "isCollapsed")]
        public bool IsCollapsed { get; set; }

        /// <summary>
        /// Written as a whole nested rectangle object, carrying its own type tag, corners and style
        /// apart from the mask's Style.
        /// </summary>
        [JsonProperty(PropertyName = "rectangle")]
        public Rectangle Rectangle { get; set; }

        [JsonProperty(PropertyName = "isTransparent")]
        public bool IsTransparent { get; set; }

        [JsonProperty(PropertyName = "style")]
        public Style Style { get; set; }
    }
}
