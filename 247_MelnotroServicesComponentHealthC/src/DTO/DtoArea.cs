using Newtonsoft.Json;

namespace Melnotro.Services.ComponentHealth.Contracts.DTO
{
    /// <summary>
    /// An area of component health (see AreaNames), by its id and display title.
    /// </summary>
    public class DtoArea
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }
    }
}
