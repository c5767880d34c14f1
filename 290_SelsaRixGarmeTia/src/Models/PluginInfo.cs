/*
 * Describes one plugin release by id, source product, version, download link and change log; the
 * id is read from the JSON key _id.
 */
using Newtonsoft.Json;

namespace SelsaRix.GarmeTia.Models
{
    public class PluginInfo
    {
        [JsonProperty("_id")]
        public string Id { get; set; }

        [JsonProperty("sourceProduct")]
        public string SourceProduct { get; set; }

        [JsonProperty("version")]
        public string Version { get; set; }

        [JsonProperty("downloadLink")]
        public string DownloadLink { get; set; }

        [JsonProperty("changeLog")]
        public string ChangeLog { get; set; }
    }
}
