/*
 * Data carrier for a polygon, written with the type tag "polygon", its point list and a style;
 * Blanket nests it as its outline.
 */
using System.Collections.Generic;
using ExportProject.Sch.Dto;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.DrawingObjects
{
    /// <summary>
    /// A closed polygon through its points.
    /// </summary>
    public class Polygon : GraphicalObject
    {
        public override string Type => "polygon";

        [JsonProperty(PropertyName = "points")]
        public List<PointDto> Points { get; set; }

        [JsonProperty(PropertyName = "style")]
        public Style Style { get; set; }
    }
}
