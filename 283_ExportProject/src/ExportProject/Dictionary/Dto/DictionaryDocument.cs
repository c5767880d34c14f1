using System.Collections.Generic;
using Newtonsoft.Json;

namespace ExportProject.Dictionary.Dto
{
    /// <summary>
    /// The review's search dictionary: each document's searchable texts, by the document's id.
    /// </summary>
    public class DictionaryDocument
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("uniqueId")]
        public string UniqueId { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("type")]
        public string Type => "DICTIONARY";

        [JsonProperty("documentSearchValues")]
        public Dictionary<string, List<SearchValue>> DocumentSearchValues { get; } = new Dictionary<string, List<SearchValue>>();

        public void AddSearchValue(string documentId, string objectId, string text, SearchValueType type)
        {
            if (!DocumentSearchValues.TryGetValue(documentId, out var values))
            {
                values = new List<SearchValue>();
                DocumentSearchValues.Add(documentId, values);
            }
            values.Add(new SearchValue { ObjectId = objectId, Text = text, Type = type });
        }
    }
}
