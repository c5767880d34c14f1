/*
 * Data carrier for an open polyline: a point list, a style, and text names for each end's shape
 * and their common size.
 */
using System.Collections.Generic;
using ExportProject.Sch.Dto;
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto.DrawingObjects
{
    /// <summary>
    /// An open line through its points, with the shapes of its ends.
    /// </summary>
    public class Polyline : GraphicalObject
    {
        public override string Type => "polyline";

        /// <summary>
        /// Starts null until assigned.
        /// </summary>
        [JsonProperty(PropertyName = "points")]
        public List<PointDto> Points { get; set; }

        [JsonProperty(PropertyName = "style")]
        public Style Style { get; set; }

        [JsonProperty(PropertyName = "startLineShape")]
        public string StartLineShape { get; set; }

        [JsonProperty(PropertyName = "endLineShape")]
        public string EndLineShape { get; set; }

        /// <summary>
        /// The size is text and is shared by both ends, not set per end.
        /// </summary>
        [JsonProperty(PropertyName = "lineShapeSize")]
        public string LineShapeSize { get; set; }
    }
}
