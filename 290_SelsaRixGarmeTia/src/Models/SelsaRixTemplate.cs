/*
 * Template record bound to camelCase or lowercase JSON keys, carrying ids, name, user, status and
 * creation and modification times.
 */
using Newtonsoft.Json;

namespace SelsaRix.GarmeTia.Models
{
    public class SelsaRixTemplate
    {
        [JsonProperty("id")]
        public string Id { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("templateId")]
        public string TemplateId { get; set; }
        [JsonProperty("nameuri")]
        public string NameUri { get; set; }
        [JsonProperty("user")]
        public string User { get; set; }
        [JsonProperty("status")]
        public string Status { get; set; }
        [JsonProperty("createdBy")]
        public string CreatedBy { get; set; }
        /// <summary>
        /// Created and Modified are raw long numbers kept beside their createdString and
        /// modifiedString forms; this class does no conversion between them.
        /// </summary>
        [JsonProperty("created")]
        public long Created { get; set; }
        [JsonProperty("createdString")]
        public string CreatedString { get; set; }
        [JsonProperty("modified")]
        public long Modified { get; set; }
        [JsonProperty("modifiedString")]
        public string ModifiedString { get; set; }
    }
}
