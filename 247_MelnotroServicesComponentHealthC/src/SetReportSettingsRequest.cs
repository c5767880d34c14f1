/*
 * POST body for a report's settings call. Each flag is nullable, so it can be left null instead of
 * being forced to false.
 */
using Newtonsoft.Json;

namespace Melnotro.Services.ComponentHealth.Contracts
{
    public class SetReportSettingsRequest
    {
        [JsonProperty("excluded")]
        public bool? Excluded { get; set; }

        [JsonProperty("ignorePassiveComponents")]
        public bool? IgnorePassiveComponents { get; set; }

        [JsonProperty("validateOnlyBySiliconExpert")]
        public bool? ValidateOnlyBySiliconExpert { get; set; }
    }
}
