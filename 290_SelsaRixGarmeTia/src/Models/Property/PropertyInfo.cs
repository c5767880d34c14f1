/*
 * Two Newtonsoft.Json shapes: Property describes a single property with its data type, source,
 * status and the id of a private table, and PropertyTable describes a table with its creator,
 * updater, integer permission and privacy flag. Both carry created and updated DateTime values.
 */
using Newtonsoft.Json;
using System;

namespace SelsaRix.GarmeTia.Models.Property
{
    public class Property
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("uri")]
        public string Uri { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("privateTableId")]
        public string PrivateTableId { get; set; }

        [JsonProperty("publicProperty")]
        public bool IsPublicProperty { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("datatype")]
        public string Datatype { get; set; }

        [JsonProperty("source")]
        public string Source { get; set; }

        /// <summary>
        /// The creator key is snake_case created_by here, while PropertyTable reads createdBy; each
        /// spelling must stay as it is for the value to bind.
        /// </summary>
        [JsonProperty("created_by")]
        public string CreatedBy { get; set; }

        /// <summary>
        /// Created is a non-nullable DateTime, so a missing key leaves it at DateTime.MinValue.
        /// </summary>
        [JsonProperty("created")]
        public DateTime Created { get; set; }

        [JsonProperty("updated")]
        public DateTime Updated { get; set; }
    }

    public class PropertyTable
    {
        [JsonProperty("id")]
        public string Id { get; set; }
        
        [JsonProperty("uri")]
        public string Uri { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("createdBy")]
        public string CreatedBy { get; set; }

        [JsonProperty("updatedBy")]
        public string UpdatedBy { get; set; }

        /// <summary>
        /// Permission is read as an int here, while ViewStructure and ViewTemplate keep permission
        /// as a string.
        /// </summary>
        [JsonProperty("permission")]
        public int Permission { get; set; }

        [JsonProperty("created")]
        public DateTime Created { get; set; }

        [JsonProperty("updated")]
        public DateTime Updated { get; set; }

        /// <summary>
        /// IsPrivate binds to the JSON key private.
        /// </summary>
        [JsonProperty("private")]
        public bool IsPrivate { get; set; }
    }

}
