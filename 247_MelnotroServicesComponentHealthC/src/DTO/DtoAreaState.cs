using Newtonsoft.Json;

namespace Melnotro.Services.ComponentHealth.Contracts.DTO
{
    /// <summary>
    /// An area with the state of each of its reports for one component.
    /// </summary>
    public class DtoAreaState : DtoArea
    {
        [JsonProperty("issues")]
        public DtoReportState[] Issues { get; set; }
    }
}
