/*
 * JSON data shape for one custom object item; its properties are kept as untyped objects, so the
 * reader decides at run time what shape each entry has.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace SelsaRix.GarmeTia.Models.CustomObject
{
    public class CustomObjectItem
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("uri")]
        public string Uri { get; set; }

        [JsonProperty("properties")]
        public List<object> Properties { get; set; }
    }
}
