using Newtonsoft.Json;

namespace Melnotro.Services.ComponentHealth.Contracts.DTO
{
    /// <summary>
    /// One check of an area (a report): its name, title, description and the typed details of
    /// what it found.
    /// </summary>
    public class DtoReport
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("details")]
        public DtoDescriptionItem[] Details { get; set; }
    }
}
