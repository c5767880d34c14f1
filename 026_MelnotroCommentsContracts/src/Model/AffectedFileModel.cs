namespace Melnotro.Comments.Contracts.Model
{
    /// <summary>
    /// Model for the Compare's affected files
    /// </summary>
    public class AffectedFileModel
    {
        /// <summary>
        /// Gets or sets the path
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// Gets or sets the status
        /// </summary>
        public VcsFileStatus Status { get; set; }
    }
}
