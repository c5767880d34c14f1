using ExportProject.Sch.Dto;
using Newtonsoft.Json;

namespace ExportProject.Drc.Dto
{
    /// <summary>
    /// An object a violation names: its name, kind, document and location.
    /// </summary>
    public class RelatedObject
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("documentId")]
        public string DocumentId { get; set; }

        [JsonProperty("location")]
        public PointDto Location { get; set; }
    }
}
