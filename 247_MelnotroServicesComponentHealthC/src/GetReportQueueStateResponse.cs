/*
 * Result of the queue call: an array of DtoArea entries under the areas key.
 */
using Melnotro.Services.ComponentHealth.Contracts.DTO;
using Newtonsoft.Json;

namespace Melnotro.Services.ComponentHealth.Contracts
{
    public class GetReportQueueStateResponse
    {
        [JsonProperty("areas")]
        public DtoArea[] Areas { get; set; }
    }
}
