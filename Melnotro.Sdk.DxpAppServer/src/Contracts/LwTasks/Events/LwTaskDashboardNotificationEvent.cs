using Melnotro.Sdk.DxpAppServer.Contracts.LwTasks.Enum;

namespace Melnotro.Sdk.DxpAppServer.Contracts.LwTasks.Events
{
    /// <summary>The tasks dashboard's notification of an entity: what happened to which task.</summary>
    public class LwTaskDashboardNotificationEvent
    {
        public string Guid { get; set; }
        public LwTaskEntityType EntityType { get; set; }
        public LwTaskNotificationEvent TaskEvent { get; set; }
    }

    /// <summary>A task's event: the task, or the message and what happened to it.</summary>
    public class LwTaskNotificationEvent
    {
        public string Guid { get; set; }
        public LwTaskNotificationEventType Event { get; set; }
        public LwTaskModel Task { get; set; }
        public LwTaskMessageModel Message { get; set; }
        public LwTaskMessageNotificationEventType? MessageEventType { get; set; }
    }
}
