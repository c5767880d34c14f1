/*
 * Describes a linked document by type, URL and file type.
 */
using Newtonsoft.Json;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.Common
{
    public class DocumentReference
    {
        public string Type { get; set; }

        public string Url { get; set; }

        public string FileType { get; set; }

        /// <summary>
        /// Null leaves this key out of the JSON entirely.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? Primary { get; set; }
    }
}
