/*
 * Describes one report as returned by the service: names, job state, issue counts, settings and
 * detail items. The JSON keys are fixed by the JsonProperty attributes.
 */
using System;
using Newtonsoft.Json;

namespace Melnotro.Services.ComponentHealth.Contracts.DTO
{
    public class DtoReportDetails
    {
        [JsonProperty("name")]
        public virtual string Name { get; set; }

        [JsonProperty("title")]
        public virtual string Title { get; set; }

        /// <summary>
        /// The setter is protected, yet Json.NET still fills it during deserialization because the
        /// property carries a JsonProperty attribute.
        /// </summary>
        [JsonProperty("description")]
        public virtual string Description { get; protected set; }

        [JsonProperty("createdat")]
        public DateTime? CreatedAt { get; set; }

        [JsonProperty("jobStatus")]
        public string JobStatus { get; set; }

        [JsonProperty("area")]
        public string Area { get; set; }

        [JsonProperty("issues")]
        public int? Issues { get; set; }

        [JsonProperty("outdated")]
        public bool Outdated { get; set; }

        [JsonProperty("diff")]
        public int? Diff { get; set; }

        /// <summary>
        /// Declared as the base DtoReportSettings, so by default only level and excluded are read
        /// into it.
        /// </summary>
        [JsonProperty("settings")]
        public DtoReportSettings Settings { get; set; }

        [JsonProperty("details")]
        public DtoDescriptionItem[] Details { get; set; }

        [JsonProperty("extraIssueProviderIds")]
        public string[] ExtraIssueProviderIds { get; set; }
    }
}
