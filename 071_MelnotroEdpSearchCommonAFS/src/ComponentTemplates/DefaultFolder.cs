/*
 * A JSON default-folder setting: a folder GUID plus the AllowOverride flag.
 */
using Newtonsoft.Json;

namespace Melnotro.Edp.Search.Common.AFS.ComponentTemplates
{
    [JsonObject]
    public class DefaultFolder
    {
        [JsonProperty]
        public bool AllowOverride { get; set; }

        [JsonProperty]
        public string DefaultFolderGUID { get; set; }
    }
}
