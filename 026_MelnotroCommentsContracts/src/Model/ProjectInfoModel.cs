namespace Melnotro.Comments.Contracts.Model
{
    /// <summary>
    /// Model for Project info
    /// </summary>
    public class ProjectInfoModel
    {
        /// <summary>
        /// Gets or sets the Project's Guid
        /// </summary>
        public string Guid { get; set; }

        /// <summary>
        /// Gets or sets the Project's Hrid
        /// </summary>
        public string Hrid { get; set; }

        /// <summary>
        /// Gets or sets the Project's Name
        /// </summary>
        public string Name { get; set; }
    }
}
