/*
 * JSON data shape for one graph node, holding a numeric node id together with string ids for a
 * custom object, items and a BoM. It also holds the name, the user, the status, permissions in
 * both string and numeric form, and the production and release flags. Modified is a long rather
 * than a DateTime, so its unit has to be known by the reader.
 */
using Newtonsoft.Json;

namespace SelsaRix.GarmeTia.Models.SelsaRixGraph
{
    public class GraphNode
    {
        [JsonProperty("nodeId")]
        public long NodeId { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("customObjectId")]
        public string CustomObjectId { get; set; }

        [JsonProperty("itemsId")]
        public string ItemsId { get; set; }

        [JsonProperty("bomId")]
        public string BomId { get; set; }

        [JsonProperty("bomPartNumber")]
        public string BomPartNumber { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// The blank line between the attribute and the property does not matter, and the attribute
        /// still applies to NameUri.
        /// </summary>
        [JsonProperty("nameuri")]

        public string NameUri { get; set; }

        [JsonProperty("user")]
        public string User { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("permissionString")]
        public string PermissionString { get; set; }

        /// <summary>
        /// The numeric permission and permissionString are separate keys that are filled
        /// independently, and nothing here keeps the two consistent.
        /// </summary>
        [JsonProperty("permission")]
        public int Permission { get; set; }

        [JsonProperty("modifiedBy")]
        public string ModifiedBy { get; set; }

        [JsonProperty("modified")]
        public long Modified { get; set; }

        [JsonProperty("productionBatch")]
        public bool ProductionBatch { get; set; }

        [JsonProperty("released")]
        public bool Released { get; set; }
    }
}
