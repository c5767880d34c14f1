using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.DrawingObjects
{
    /// <summary>
    /// The rectangle an object covers, from (X1, Y1) to (X2, Y2).
    /// </summary>
    public class BoundingBox : GraphicalObject
    {
        public override string Type => "bbox";

        [JsonProperty(PropertyName = "x1")]
        public int X1 { get; set; }

        [JsonProperty(PropertyName = "y1")]
        public int Y1 { get; set; }

        [JsonProperty(PropertyName = "x2")]
        public int X2 { get; set; }

        [JsonProperty(PropertyName = "y2")]
        public int Y2 { get; set; }
    }
}
