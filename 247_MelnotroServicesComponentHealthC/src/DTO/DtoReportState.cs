/*
 * Extends DtoReport with a numeric level read from the level key.
 */
using Newtonsoft.Json;

namespace Melnotro.Services.ComponentHealth.Contracts.DTO
{
    public class DtoReportState : DtoReport
    {
        [JsonProperty("level")]
        public int Level { get; set; }
    }
}
