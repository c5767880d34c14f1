/*
 * Base report settings: a numeric level and an excluded flag. The two report-specific settings
 * types extend it.
 */
using Newtonsoft.Json;

namespace Melnotro.Services.ComponentHealth.Contracts.DTO
{
    public class DtoReportSettings
    {
        [JsonProperty("level")]
        public int Level { get; set; }

        [JsonProperty("excluded")]
        public bool Excluded { get; set; }
    }
}
