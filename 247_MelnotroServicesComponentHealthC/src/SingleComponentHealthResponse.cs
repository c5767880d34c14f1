/*
 * Health of one component, returned by components/{guid}/areas as DtoAreaState entries under the
 * areas key.
 */
using Melnotro.Services.ComponentHealth.Contracts.DTO;
using Newtonsoft.Json;

namespace Melnotro.Services.ComponentHealth.Contracts
{
    public class SingleComponentHealthResponse
    {
        [JsonProperty("areas")]
        public DtoAreaState[] Areas { get; set; }
    }
}
