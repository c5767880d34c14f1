/*
 * Wraps a single part number, bound to the lowercase JSON key partnumber.
 */
using Newtonsoft.Json;

namespace SelsaRix.GarmeTia.Models.SelsaRixPartNumber
{
    public class PartNumberDocument
    {
        [JsonProperty("partnumber")]
        public string PartNumber { get; set; }
    }
}
