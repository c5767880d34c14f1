/*
 * ViewStructure and ViewTemplate both describe a view with an _id, name, ViewColumn list,
 * string-to-string filter, document types and permission. ViewStructure adds source, audit and
 * naming fields, while ViewTemplate adds a teamOwned flag and starts with defaults for document
 * types and permission.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace SelsaRix.GarmeTia.Models.View
{
    public class ViewStructure
    {
        [JsonProperty("_id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("sourceId")]
        public string SourceId { get; set; }

        [JsonProperty("columns")]
        public List<ViewColumn> Columns { get; set; }

        [JsonProperty("createdBy")]
        public string CreatedBy { get; set; }

        [JsonProperty("updatedBy")]
        public string UpdatedBy { get; set; }

        [JsonProperty("nameuri")]
        public string Nameuri { get; set; }

        [JsonProperty("docTypes")]
        public List<string> DocumentTypes { get; set; }

        /// <summary>
        /// Filter values are read as strings, so each filter maps one key to one text value.
        /// </summary>
        [JsonProperty("filter")]
        public Dictionary<string, string> Filter { get; set; }

        [JsonProperty("created")]
        public DateTime Created { get; set; }

        [JsonProperty("updated")]
        public DateTime Updated { get; set; }

        [JsonProperty("permission")]
        public string Permission { get; set; }
    }

    public class ViewTemplate
    {
        [JsonProperty("_id")]
        public string Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Columns and Filter have no default, so they stay null when their keys are absent, unlike
        /// DocumentTypes and Permission.
        /// </summary>
        [JsonProperty("columns")]
        public List<ViewColumn> Columns { get; set; }

        [JsonProperty("filter")]
        public Dictionary<string, string> Filter { get; set; }

        [JsonProperty("teamOwned")]
        public bool TeamOwned { get; set; }

        /// <summary>
        /// By default both "BOM" and "ITEMS" are listed; deserialized values replace these
        /// defaults rather than being added onto them.
        /// </summary>
        [JsonProperty("docTypes", ObjectCreationHandling = ObjectCreationHandling.Replace)]
        public List<string> DocumentTypes { get; set; } = new List<string>
        {
            "BOM",
            "ITEMS"
        };

        /// <summary>
        /// A new instance starts with permission "w"; a permission key in the JSON overwrites it,
        /// and an absent key leaves "w".
        /// </summary>
        [JsonProperty("permission")]
        public string Permission { get; set; } = "w";
    }
}
