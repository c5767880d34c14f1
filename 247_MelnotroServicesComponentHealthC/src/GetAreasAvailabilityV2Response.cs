/*
 * Result of the areas/v2 call: an array of DtoAreaAvailabilityV2 entries under the areas key.
 */
using Melnotro.Services.ComponentHealth.Contracts.DTO;
using Newtonsoft.Json;

namespace Melnotro.Services.ComponentHealth.Contracts
{
    public class GetAreasAvailabilityV2Response
    {
        [JsonProperty("areas")]
        public DtoAreaAvailabilityV2[] Areas { get; set; }
    }
}
