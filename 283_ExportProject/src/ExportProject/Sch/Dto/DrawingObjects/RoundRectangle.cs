/*
 * A Rectangle with a new type tag and two corner radii. Corners, transparency and style come from
 * the base class and serialize with it.
 */
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.DrawingObjects
{
    /// <summary>
    /// A rectangle with rounded corners.
    /// </summary>
    public class RoundRectangle : Rectangle
    {
        public override string Type => "roundRectangle";

        [JsonProperty(PropertyName = "xRadius")]
        public int XRadius { get; set; }

        [JsonProperty(PropertyName = "yRadius")]
        public int YRadius { get; set; }
    }
}
