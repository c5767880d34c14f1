/*
 * A ParameterBase entry whose DefaultValue is a nested JSON object, not a string.
 */
using Newtonsoft.Json;

namespace Melnotro.Edp.Search.Common.AFS.ComponentTemplates
{
    [JsonObject]
    public class Parameter : ParameterBase
    {
        [JsonProperty]
        public ParameterDefaultValue DefaultValue { get; set; }
    }
}
