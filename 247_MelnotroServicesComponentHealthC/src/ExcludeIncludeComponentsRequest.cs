/*
 * Body for the include and exclude calls: the inherited itemGuids list plus a mode under the mode
 * key.
 */
using Melnotro.Services.ComponentHealth.Contracts.DTO;
using Newtonsoft.Json;

namespace Melnotro.Services.ComponentHealth.Contracts
{
    public class ExcludeIncludeComponentsRequest : DtoComponentSet
    {
        [JsonProperty("mode")]
        public ExclusionInclusionMode Mode { get; set; }

    }
}
