namespace Melnotro.Requirements.Contracts.Models
{
    /// <summary>
    /// Contains support info on a linked annotation.
    /// </summary>
    public class LinkedAnnotationModel
    {
        /// <summary>
        /// Gets or sets the unique annotation id.
        /// </summary>
        public string AnnotationId { get; set; }

        /// <summary>
        /// Gets or sets the title of the annotation.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the unique threadID of the annotation.
        /// </summary>
        public int ThreadId { get; set; }
        /// <summary>
        /// Gets or sets the Value for the Human Readable ID (HRID) of the linked
        /// EDP task, or <see langword="null"/> if the comment is not associated with a task.
        /// </summary>
        public string TaskHrid { get; set; }
        /// <summary>
        /// Gets or sets the thread number for the annotation/requirements in the EDP.
        /// </summary>
        public string RequirementThreadNo { get; set; }
    }
}
