/*
 * Data shapes for import notifications: a thin wrapper holding only an event string, and a full
 * import record. The record carries the transaction, status, source, files, and the documents and
 * part numbers the import produced. Both map their JSON keys through Newtonsoft.Json attributes.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace SelsaRix.GarmeTia.Models.AsyncImport
{
    public class PusherImportEvent
    {
        [JsonProperty("event")]
        public string Event { get; set; }
    }

    public class ImportEvent
    {
        /// <summary>
        /// The property is named _Id because the JSON key is "_id"; the attribute fixes the wire
        /// name, so renaming the property does not change the JSON.
        /// </summary>
        [JsonProperty("_id")]
        public string _Id { get; set; }

        [JsonProperty("txnid")]
        public string Txnid { get; set; }

        [JsonProperty("docType")]
        public string DocType { get; set; }

        [JsonProperty("docid")]
        public string DocId { get; set; }

        /// <summary>
        /// A non-nullable DateTime: if the key is absent it keeps DateTime.MinValue rather than
        /// null, and the same holds for both date fields below.
        /// </summary>
        [JsonProperty("timestamp")]
        public DateTime TimeStamp { get; set; }

        [JsonProperty("user")]
        public string User { get; set; }

        [JsonProperty("eventType")]
        public string EventType { get; set; }

        [JsonProperty("sourceId")]
        public string SourceId { get; set; }

        [JsonProperty("sourceProduct")]
        public string SourceProduct { get; set; }

        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("statusMessage")]
        public string StatusMessage { get; set; }

        [JsonProperty("files")]
        public List<string> Files { get; set; }

        /// <summary>
        /// Each entry is a DocumentResult, and the list stays null when the key is missing rather
        /// than becoming empty.
        /// </summary>
        [JsonProperty("documentIdNameList")]
        public List<DocumentResult> DocumentIdNameList { get; set; }

        [JsonProperty("importedPartNumbers")]
        public List<string> ImportedPartNumbers { get; set; }

        [JsonProperty("dateCreated")]
        public DateTime DateCreated { get; set; }

        [JsonProperty("dateUpdated")]
        public DateTime DateUpdated { get; set; }
    }
}
