/*
 * Newtonsoft.Json data shape for one document listed in an import event, mapping lowercase JSON
 * keys onto PascalCase properties.
 */
using Newtonsoft.Json;
using System;

namespace SelsaRix.GarmeTia.Models.AsyncImport
{
    public class DocumentResult
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        /// <summary>
        /// Held as a string here, while the full document model reads the same key as a long.
        /// </summary>
        [JsonProperty("documentUpdatedVersion")]
        public string DocumentUpdatedVersion { get; set; }
    }
}
