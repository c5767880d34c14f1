/*
 * Totals for a whole health run: job state and time, counts of healthy, added, requested and
 * unused components, and per-severity counts.
 */
using System;
using Newtonsoft.Json;

namespace Melnotro.Services.ComponentHealth.Contracts.DTO
{
    public class DtoSummary
    {
        [JsonProperty("createdat")]
        public DateTime? CreatedAt { get; set; }

        [JsonProperty("jobStatus")]
        public string JobStatus { get; set; }

        /// <summary>
        /// Counts are nullable, so a key the service leaves out stays null rather than becoming
        /// zero.
        /// </summary>
        [JsonProperty("total")]
        public int? Total { get; set; }

        [JsonProperty("healthy")]
        public int? Healthy { get; set; }

        /// <summary>
        /// Warning, error and fatal each nest a DtoIssueSectionDetails pair of component and issue
        /// counts.
        /// </summary>
        [JsonProperty("warning")]
        public DtoIssueSectionDetails Warning { get; set; }

        [JsonProperty("error")]
        public DtoIssueSectionDetails Error { get; set; }

        [JsonProperty("fatal")]
        public DtoIssueSectionDetails Fatal { get; set; }

        [JsonProperty("added")]
        public int? Added { get; set; }

        [JsonProperty("recentlyAddingDate")]
        public DateTime? RecentlyAddingDate { get; set; }

        [JsonProperty("requested")]
        public int? Requested { get; set; }

        [JsonProperty("unused")]
        public int? Unused { get; set; }

        [JsonProperty("settings")]
        public DtoSummarySettings Settings { get; set; }
    }
}
