/*
 * Describes one risk entry: its text and its level, with the level written to JSON as a
 * camel-cased enum name string.
 */
using Melnotro.BOM.Export.Contracts.JsonCompare;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace Melnotro.BOM.Export.JsonCompare.Models
{
    public class RiskValue : IRiskValue
    {
        [JsonProperty("text")]
        public string Text { get; set; }

        [JsonProperty("level")]
        [JsonConverter(typeof(StringEnumConverter), typeof(CamelCaseNamingStrategy))]
        public RiskLevel Level { get; set; }
    }
}
