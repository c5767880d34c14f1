/*
 * Describes one field change: the old and new value as text and the kind of modification, written
 * as a camel-cased enum name string.
 */
using Melnotro.BOM.Export.Contracts.JsonCompare;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace Melnotro.BOM.Export.JsonCompare.Models
{
    public class UpdateValue : IUpdateValue
    {
        [JsonProperty("modificationType")]
        [JsonConverter(typeof(StringEnumConverter), typeof(CamelCaseNamingStrategy))]
        public ModificationType ModificationType { get; set; }

        [JsonProperty("oldValue")]
        public string OldValue { get; set; }

        [JsonProperty("newValue")]
        public string NewValue { get; set; }
    }
}
