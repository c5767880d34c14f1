/*
 * One view column: display name, property id, column id, data type and source, bound to lowercase
 * JSON keys such as propertyid.
 */
using Newtonsoft.Json;

namespace SelsaRix.GarmeTia.Models.View
{
    public class ViewColumn
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("propertyid")]
        public string PropertyId { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("datatype")]
        public string Datatype { get; set; }

        [JsonProperty("source")]
        public string Source { get; set; }
    }

}
