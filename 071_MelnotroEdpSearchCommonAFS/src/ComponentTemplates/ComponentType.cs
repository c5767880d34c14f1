/*
 * A ParameterBase entry whose default is a plain string.
 */
using Newtonsoft.Json;

namespace Melnotro.Edp.Search.Common.AFS.ComponentTemplates
{
    [JsonObject]
    public class ComponentType : ParameterBase
    {
        [JsonProperty]
        public string DefaultValue { get; set; }
    }
}
