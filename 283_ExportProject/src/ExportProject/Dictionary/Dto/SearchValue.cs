using Newtonsoft.Json;

namespace ExportProject.Dictionary.Dto
{
    /// <summary>
    /// One searchable text of a document: the object it finds and what kind of object that is.
    /// </summary>
    public class SearchValue
    {
        [JsonProperty("objectId")]
        public string ObjectId { get; set; }

        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("type")]
        public SearchValueType Type { get; set; }
    }
}
