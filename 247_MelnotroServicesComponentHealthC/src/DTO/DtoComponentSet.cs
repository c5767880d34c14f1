/*
 * A list of item guids, serialized under the itemGuids key; base for the exclusion request and
 * response.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Melnotro.Services.ComponentHealth.Contracts.DTO
{
    public class DtoComponentSet
    {
        [JsonProperty("itemGuids")]
        public List<string> ItemGuids { get; set; }
    }
}
