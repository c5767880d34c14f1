/*
 * Abstract JSON base shared by Parameter, ModelLink and ComponentType. It holds the name,
 * description, data type and the required, read-only and hidden flags, and each subclass adds only
 * its own DefaultValue.
 */
using Newtonsoft.Json;

namespace Melnotro.Edp.Search.Common.AFS.ComponentTemplates
{
    [JsonObject]
    public abstract class ParameterBase
    {
        [JsonProperty]
        public string DataType { get; set; }

        [JsonProperty]
        public bool IsRequired { get; set; }

        [JsonProperty]
        public bool IsReadOnly { get; set; }

        [JsonProperty]
        public bool IsHidden { get; set; }

        [JsonProperty]
        public string Name { get; set; }
        
        [JsonProperty]
        public string Description { get; set; }
    }
}
