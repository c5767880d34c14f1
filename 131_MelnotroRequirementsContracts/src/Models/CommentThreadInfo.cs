/*
 * Holds a comment thread's annotation ID, number, TaskHrid, new flag and resolve status.
 */
namespace Melnotro.Requirements.Contracts.Models
{
    using Interfaces;
    using ID;
    /// <summary>
    /// Contains EDP comment thread primal info.
    /// </summary>
    public class CommentThreadInfo
    {
        public AnnotationID ID { get; set; }
        public string Number { get; set; }
        public string TaskHrid { get; set; }
        public bool IsNew { get; set; }
        public ThreadResolveStatus ResolveStatus { get; set; }

        /// <summary>
        /// True only for a non-empty TaskHrid; null and empty both mean no task.
        /// </summary>
        public bool IsTask => !string.IsNullOrEmpty(TaskHrid);
    }
}
