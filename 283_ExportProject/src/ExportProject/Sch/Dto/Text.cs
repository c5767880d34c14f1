/*
 * Pairs a text value with its font style and an alignment string, as used for port net names.
 */
using Newtonsoft.Json;

namespace ExportProject.Sch.Dto
{
    public class Text
    {
        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }

        [JsonProperty(PropertyName = "style")]
        public TextStyle Style { get; set; }

        [JsonProperty(PropertyName = "alignment")]
        public string Alignment { get; set; }
    }
}
