/*
 * One page of report components, read from the components key of the issues/{report}/page
 * response.
 */
using Melnotro.Services.ComponentHealth.Contracts.DTO;
using Newtonsoft.Json;

namespace Melnotro.Services.ComponentHealth.Contracts
{
    public class GetComponentsByReportNameResponse
    {
        [JsonProperty("components")]
        public DtoComponentInfo[] Components { get; set; }
    }
}
