/*
 * Holds one component template as read through Newtonsoft.Json: its vault, item and revision
 * GUIDs, its version, and arrays of parameters, model links and component types, plus a default
 * folder.
 */
using Newtonsoft.Json;

namespace Melnotro.Edp.Search.Common.AFS.ComponentTemplates
{
    [JsonObject]
    public class ComponentTemplate
    {
        [JsonProperty]
        public string VaultGUID { get; set; }

        [JsonProperty]
        public string ItemGUID { get; set; }

        [JsonProperty]
        public string RevisionGUID { get; set; }

        [JsonProperty]
        public string Version { get; set; }
        
        [JsonProperty]
        public Parameter[] Parameters { get; set; }

        [JsonProperty]
        public ModelLink[] ModelLinks { get; set; }

        [JsonProperty]
        public ComponentType[] ComponentTypes { get; set; }

        [JsonProperty]
        public DefaultFolder DefaultFolder { get; set; }

        /// <summary>
        /// The four JsonIgnore properties below are neither read nor written by Newtonsoft.Json, so
        /// after deserialization they stay null until other code sets them.
        /// </summary>
        [JsonIgnore]
        public string Name { get; set; }

        [JsonIgnore]
        public string ComponentTypeGuid { get; set; }

        [JsonIgnore]
        public string ComponentTypeName { get; set; }

        [JsonIgnore]
        public string AluRevisionGuid { get; set; }
    }
}
