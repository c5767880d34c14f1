using System.Collections.Generic;
using ExportProject.Sch.Dto;
using Newtonsoft.Json;

namespace ExportProject.Drc.Dto
{
    /// <summary>
    /// A rule check's violation: its description, level and kind, where it is and the objects it names.
    /// </summary>
    public class Violation
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("documentId")]
        public string DocumentId { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("designator")]
        public string Designator { get; set; }

        [JsonProperty("errorLevel")]
        public string ErrorLevel { get; set; }

        [JsonProperty("errorKind")]
        public string ErrorKind { get; set; }

        [JsonProperty("location")]
        public PointDto Location { get; set; }

        [JsonProperty("relatedObjects")]
        public List<RelatedObject> RelatedObjects { get; } = new List<RelatedObject>();
    }
}
