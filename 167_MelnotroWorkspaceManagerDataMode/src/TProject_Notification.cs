namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// The event types the workspace manager sends with a project's document notification (as
    /// its EventType, with a permit asked for): listeners may refuse a rename that begins. The
    /// value is this session's: nothing in the tree reads it.
    /// </summary>
    internal static class TProject_Notification
    {
        public const int BeginRename = 1;
    }
}
