/*
 * A ParameterBase entry carrying a plain string DefaultValue.
 */
using Newtonsoft.Json;

namespace Melnotro.Edp.Search.Common.AFS.ComponentTemplates
{
    [JsonObject]
    public class ModelLink : ParameterBase
    {
        [JsonProperty]
        public string DefaultValue { get; set; }
    }
}
