/*
 * Accumulates an export's searchable texts and net-object references into maps that Json.NET
 * writes under the camel-case names on each property. Every Add method looks up its key, creates
 * the bucket on first use and then appends, so callers never prepare a key in advance.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ExportProject.Dictionary.Dto
{
    /// <summary>
    /// The review's search dictionary: each document's searchable texts, by the document's id.
    /// </summary>
    public class DictionaryDocument
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("uniqueId")]
        public string UniqueId { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Getter-only and computed, so every instance reports the same type tag and nothing can
        /// set it.
        /// </summary>
        [JsonProperty("type")]
        public string Type => "DICTIONARY";

        /// <summary>
        /// The maps are created with the object and can't be replaced, only filled through the Add
        /// methods below.
        /// </summary>
        [JsonProperty("documentSearchValues")]
        public Dictionary<string, List<SearchValue>> DocumentSearchValues { get; } = new Dictionary<string, List<SearchValue>>();

        /// <summary>The ports, cross-sheet connectors and sheet entries by the net they name, where each stands.</summary>
        [JsonProperty("ports")]
        public Dictionary<string, List<ObjectReference>> Ports { get; } = new Dictionary<string, List<ObjectReference>>();

        [JsonProperty("crossSheetConnectors")]
        public Dictionary<string, List<ObjectReference>> CrossSheetConnectors { get; } = new Dictionary<string, List<ObjectReference>>();

        [JsonProperty("sheetEntries")]
        public Dictionary<string, List<ObjectReference>> SheetEntries { get; } = new Dictionary<string, List<ObjectReference>>();

        /// <summary>The entries of each harness type.</summary>
        [JsonProperty("harnessEntries")]
        public Dictionary<string, HashSet<string>> HarnessEntries { get; } = new Dictionary<string, HashSet<string>>();

        /// <summary>
        /// For example, AddPort("GND", "d1", "o1") followed by AddPort("GND", "d2", "o2") leaves
        /// Ports["GND"] holding two references in call order.
        /// </summary>
        public void AddPort(string netName, string documentId, string objectId) => Add(Ports, netName, documentId, objectId);

        public void AddCrossSheetConnector(string netName, string documentId, string objectId) => Add(CrossSheetConnectors, netName, documentId, objectId);

        public void AddSheetEntry(string name, string documentId, string objectId) => Add(SheetEntries, name, documentId, objectId);

        public void AddHarnessEntry(string harnessType, string entryName)
        {
            if (!HarnessEntries.TryGetValue(harnessType, out var entries))
            {
                entries = new HashSet<string>();
                HarnessEntries.Add(harnessType, entries);
            }
            // The set drops repeats: adding entry "A" to the same harness type twice leaves one
            // "A".
            entries.Add(entryName);
        }

        /// <summary>
        /// Shared by the three reference maps. The lists keep duplicates, so the same document and
        /// object added twice appear twice. A null name makes the dictionary lookup throw
        /// ArgumentNullException.
        /// </summary>
        private static void Add(Dictionary<string, List<ObjectReference>> map, string name, string documentId, string objectId)
        {
            if (!map.TryGetValue(name, out var references))
            {
                references = new List<ObjectReference>();
                map.Add(name, references);
            }
            references.Add(new ObjectReference { DocumentId = documentId, ObjectId = objectId });
        }

        /// <summary>
        /// Groups values by document id and keeps them in call order; repeated values are not
        /// merged.
        /// </summary>
        public void AddSearchValue(string documentId, string objectId, string text, SearchValueType type)
        {
            if (!DocumentSearchValues.TryGetValue(documentId, out var values))
            {
                values = new List<SearchValue>();
                DocumentSearchValues.Add(documentId, values);
            }
            values.Add(new SearchValue { ObjectId = objectId, Text = text, Type = type });
        }
    }
}
