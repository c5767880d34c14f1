/*
 * Report settings adding the validateOnlyBySiliconExpert flag to the inherited level and excluded
 * values.
 */
using Newtonsoft.Json;

namespace Melnotro.Services.ComponentHealth.Contracts.DTO
{
    public class DtoMfrLifecyclesReportSettings : DtoReportSettings
    {
        [JsonProperty("validateOnlyBySiliconExpert")]
        public bool ValidateOnlyBySiliconExpert { get; set; }
    }
}
