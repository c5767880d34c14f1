namespace Melnotro.Sdk.DxpAppServer.Contracts.LwTasks.Enum
{
    /// <summary>The kind of entity a task belongs to.</summary>
    public enum LwTaskEntityType
    {
        Project
    }

    public enum LwTaskStatus
    {
        New,
        Completed
    }

    public enum LwTaskPriority
    {
        Medium
    }

    /// <summary>Who wrote a message: a user, or the system.</summary>
    public enum LwTaskMessageType
    {
        User,
        System
    }

    public enum LwTaskMentionType
    {
        User,
        Group,
        System
    }

    /// <summary>What happened to a task.</summary>
    public enum LwTaskNotificationEventType
    {
        Created,
        Updated,
        Deleted,
        MessageEvent
    }

    /// <summary>What happened to a task's message.</summary>
    public enum LwTaskMessageNotificationEventType
    {
        Created,
        Updated,
        Deleted
    }
}
