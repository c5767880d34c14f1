using System.Collections.Generic;

namespace Melnotro.Comments.Contracts.Model
{
    /// <summary>
    /// Model for project events
    /// </summary>
    public class ProjectEventModel
    {
        /// <summary>
        /// Gets or sets the Project's event EventKind
        /// </summary>
        public ProjectHistoryEventType Type { get; set; }

        /// <summary>
        /// Gets or sets the Project's event Guid
        /// </summary>
        public string Guid { get; set; }

        /// <summary>
        /// Gets or sets the Project's event when it is created
        /// </summary>
        public string CreatedAt { get; set; }

        /// <summary>
        /// Gets or sets the User Guid associated with the Project's event
        /// </summary>
        /// <value>The created by unique identifier.</value>
        public string CreatedByGuid { get; set; }

        /// <summary>
        /// Gets or sets the User Name associated with the Project's event
        /// </summary>
        /// <value>The name of the created by.</value>
        public string CreatedByName { get; set; }

        /// <summary>
        /// Gets or sets the User Display Name associated with the Project's event
        /// </summary>
        /// <value>The name of the created by.</value>
        public string CreatedByDisplayName { get; set; }

        /// <summary>
        /// Gets or sets the User Avatar Url associated with the Project's event
        /// </summary>
        /// <value>The created by avatar url.</value>
        public string CreatedByAvatarUrl { get; set; }

        /// <summary>
        /// Gets or sets the Project's Guid
        /// </summary>
        public string ProjectGuid { get; set; }

        /// <summary>
        /// Gets or sets the Project's Hrid
        /// </summary>
        public string ProjectHrid { get; set; }

        /// <summary>
        /// Gets or sets the Project's Name
        /// </summary>
        public string ProjectName { get; set; }

        /// <summary>
        /// Gets or sets the Project's event comment
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// Gets or sets the Source Project Information
        /// </summary>
        public ProjectInfoModel SourceProject { get; set; }

        /// <summary>
        /// Gets or sets the Cloned Project Information
        /// </summary>
        public ProjectInfoModel CloneProject { get; set; }

        /// <summary>
        /// Gets or sets the Project Affected VCS Revision
        /// </summary>
        public string VcsRevision { get; set; }

        /// <summary>
        /// Gets or sets the Project Affected Files
        /// </summary>
        public List<AffectedFileModel> AffectedFiles { get; set; }

        /// <summary>
        /// Gets or sets the released items
        /// </summary>
        public List<ReleasedItemModel> ReleasedItems { get; set; }

        /// <summary>
        /// Gets or sets the project's Domain Diff
        /// </summary>
        public DomainDiffModel DomainDiff { get; set; }

        /// <summary>
        /// Gets or sets the project data key for get simulation data attachment
        /// </summary>
        public string SimulationDataUrl { get; set; }

        /// <summary>
        /// Gets or sets the project's Tags
        /// </summary>
        public List<TagItemModel> Tags { get; set; }
    }
}
