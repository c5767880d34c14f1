/*
 * Holds used and total storage as decimals, with the team and user name, bound to all-lowercase
 * JSON keys such as storagesizeused.
 */
using Newtonsoft.Json;

namespace SelsaRix.GarmeTia.Models
{
    public class StorageSizeToken
    {
        [JsonProperty("storagesizeused")]
        public decimal StorageSizeUsed { get; set; }

        [JsonProperty("storagesize")]
        public decimal StorageSize { get; set; }

        [JsonProperty("team")]
        public string Team { get; set; }

        [JsonProperty("username")]
        public string UserName { get; set; }
    }
}
