/*
 * JSON data shape for a custom object type, giving its id, type, status and collection name.
 */
using Newtonsoft.Json;
using System;
using Newtonsoft.Json.Converters;

namespace SelsaRix.GarmeTia.Models.CustomObject
{
    public class CustomObjectType
    {
        [JsonProperty("id")]
        public string Id { get; set; }
       
        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }
        
        [JsonProperty("collectionName")]
        public string CollectionName { get; set; }
    }
}
