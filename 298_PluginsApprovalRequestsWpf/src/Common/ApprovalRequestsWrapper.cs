using System.Windows.Media;
using Rt_EDMS;

namespace Plugins.ApprovalRequests.Wpf.Common
{
    /// <summary>
    /// A row of the approval requests list: the lifecycle request's texts as the task service gives them
    /// (read once, when the row is made), the request itself and the row's image.
    /// </summary>
    public class ApprovalRequestsWrapper
    {
        public ApprovalRequestsWrapper(IEDMS_TaskLifeCycleRequestExt task)
        {
            Task = task;
            Guid = task.GetGUID();
            Folder = task.GetFolderPath();
            ItemHrid = task.GetItemHRID();
            RevisionHrid = task.GetRevisionHRID();
            ProcessedAt = task.GetProcessedAt();
            ProcessedBy = task.GetProcessedBy();
            CreatedBy = task.GetCreatedBy();
            CreatedAt = task.GetCreatedAt();
            Status = task.GetStatus();
            Transition = task.GetTransition();
            Description = task.GetDescription();
            ActionForward = task.GetActionForward();
            ActionBackward = task.GetActionBackward();
        }

        public IEDMS_TaskLifeCycleRequestExt Task { get; }

        public ImageSource Image { get; set; }

        public string Guid { get; }

        public string Folder { get; }

        public string ItemHrid { get; }

        public string RevisionHrid { get; }

        public string ProcessedAt { get; }

        public string ProcessedBy { get; }

        public string CreatedBy { get; }

        public string CreatedAt { get; }

        public string Status { get; }

        public string Transition { get; }

        public string Description { get; }

        /// <summary>The label of the action that takes the request forward (empty when there is none).</summary>
        public string ActionForward { get; }

        public string ActionBackward { get; }
    }
}
