namespace RT_CollaborativeEditing.Interfaces
{
    /// <summary>
    /// The collaborative-editing server module as other modules hold it (the module named
    /// "CollaborativeEditing", part 176); they call no members of it.
    /// </summary>
    public interface ICollaborativeEditingNotificationManager
    {
    }
}
