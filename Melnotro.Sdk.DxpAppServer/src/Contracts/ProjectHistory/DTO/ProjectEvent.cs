using System.Collections.Generic;
using Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO.Diff;

namespace Melnotro.Sdk.DxpAppServer.Contracts.ProjectHistory.DTO
{
    /// <summary>
    /// One event of a project's history as the project history service exports it: its kind, when
    /// and by whom, the comment, tags, released items, changed files and the design's differences.
    /// </summary>
    public class ProjectEvent
    {
        public string Guid { get; set; }

        public EventType Type { get; set; }

        /// <summary>The time, as the service writes it (UTC).</summary>
        public string CreatedAt { get; set; }

        public string CreatedByDisplayName { get; set; }

        public string CreatedByAvatarUrl { get; set; }

        public string Comment { get; set; }

        public string VcsRevision { get; set; }

        public List<TagItem> Tags { get; set; }

        public List<ReleasedItem> ReleasedItems { get; set; }

        public List<AffectedFile> AffectedFiles { get; set; }

        public DomainDiff DomainDiff { get; set; }

        public string CreatedByGuid { get; set; }

        public string CreatedByName { get; set; }

        public string ProjectGuid { get; set; }

        public string ProjectHrid { get; set; }

        public string ProjectName { get; set; }

        public string SimulationDataUrl { get; set; }

        public ProjectInfo SourceProject { get; set; }

        public ProjectInfo CloneProject { get; set; }
    }
}
