/*
 * JSON wrapper that keeps a parameter's default as one ParameterValue string.
 */
using Newtonsoft.Json;

namespace Melnotro.Edp.Search.Common.AFS.ComponentTemplates
{
    [JsonObject]
    public class ParameterDefaultValue
    {
        [JsonProperty]
        public string ParameterValue { get; set; }
    }
}
