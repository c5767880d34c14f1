/*
 * One component in a report page. The JSON keys differ from the property names: Name reads
 * "Comment" and RevisionGuid reads "Id".
 */
using Newtonsoft.Json;

namespace Melnotro.Services.ComponentHealth.Contracts.DTO
{
    public class DtoComponentInfo
    {
        [JsonProperty("Comment")]
        public string Name { get; set; }

        [JsonProperty("Id")]
        public string RevisionGuid { get; set; }

        [JsonProperty("ItemGUID")]
        public string ItemGuid { get; set; }
    }
}
