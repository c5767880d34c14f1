using System.Collections.Generic;
using ExportProject.Sch.Dto;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.DrawingObjects
{
    /// <summary>
    /// A Bezier curve through its control points.
    /// </summary>
    public class Bezier : GraphicalObject
    {
        public override string Type => "bezier";

        [JsonProperty(PropertyName = "points")]
        public List<PointDto> Points { get; set; }
    }
}
