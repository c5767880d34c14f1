using System.Collections.Generic;

namespace Melnotro.Comments.Contracts.Model
{
    /// <summary>
    /// Model for project events response
    /// </summary>
    public class ProjectHistoryModel
    {
        /// <summary>
        /// Gets or sets the Total events in the product history
        /// </summary>
        public int TotalCount { get; set; }

        /// <summary>
        /// Gets or sets the Project events
        /// </summary>
        public List<ProjectEventModel> Events { get; set; }

        /// <summary>
        /// Gets or sets the flag indicating IsLegacyProject
        /// </summary>
        public bool IsLegacyProject { get; set; }
    }
}
