/*
 * One detail block of a report: a type label and its string items, under the type and items keys.
 */
using Newtonsoft.Json;

namespace Melnotro.Services.ComponentHealth.Contracts.DTO
{
    public class DtoDescriptionItem
    {
        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("items")]
        public string[] Items { get; set; }
    }
}
