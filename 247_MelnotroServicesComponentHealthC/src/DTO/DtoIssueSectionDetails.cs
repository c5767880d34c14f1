/*
 * Component and issue counts for one severity band in the summary, read from the components and
 * issues keys.
 */
using Newtonsoft.Json;

namespace Melnotro.Services.ComponentHealth.Contracts.DTO
{
    public class DtoIssueSectionDetails
    {
        [JsonProperty("components")]
        public int Components { get; set; }

        [JsonProperty("issues")]
        public int Issues { get; set; }
    }
}
