using Newtonsoft.Json;

namespace ExportProject.Dictionary.Dto
{
    /// <summary>
    /// Where an exported object stands: its document's id and its own.
    /// </summary>
    public class ObjectReference
    {
        [JsonProperty("documentId")]
        public string DocumentId { get; set; }

        [JsonProperty("objectId")]
        public string ObjectId { get; set; }
    }
}
