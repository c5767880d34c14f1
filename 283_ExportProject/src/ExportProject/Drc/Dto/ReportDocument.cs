/*
 * Serializable rule-check report: identity fields, a settable Type text, and a violation list that
 * starts empty and grows through AddViolation or direct list access.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ExportProject.Drc.Dto
{
    /// <summary>
    /// A rule check's report (ERC, DRC): its violations.
    /// </summary>
    public class ReportDocument
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("uniqueId")]
        public string UniqueId { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("violations")]
        public List<Violation> Violations { get; } = new List<Violation>();

        /// <summary>
        /// Appends the violation as given, keeping call order and duplicates.
        /// </summary>
        public void AddViolation(Violation violation) => Violations.Add(violation);
    }
}
