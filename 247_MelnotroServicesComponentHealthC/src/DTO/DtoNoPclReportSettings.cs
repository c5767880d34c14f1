/*
 * Report settings adding the ignorePassiveComponents flag to the inherited level and excluded
 * values.
 */
using Newtonsoft.Json;

namespace Melnotro.Services.ComponentHealth.Contracts.DTO
{
    public class DtoNoPclReportSettings : DtoReportSettings
    {
        [JsonProperty("ignorePassiveComponents")]
        public bool IgnorePassiveComponents { get; set; }
    }
}
