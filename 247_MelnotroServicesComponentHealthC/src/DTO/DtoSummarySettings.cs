/*
 * Two nullable display flags from the summary, usedOnly and showProgress, which stay null when
 * omitted.
 */
using Newtonsoft.Json;

namespace Melnotro.Services.ComponentHealth.Contracts.DTO
{
    public class DtoSummarySettings
    {
        [JsonProperty("usedOnly")]
        public bool? UsedOnly { get; set; }

        [JsonProperty("showProgress")]
        public bool? ShowProgress { get; set; }
    }
}
