/*
 * Lists how a conflict is resolved: mine, theirs, combined or custom.
 */
namespace CollaborativeEditing.Enums
{
    public enum ResolveConflictAction
    {
        None,
        Mine,
        Theirs,
        Combine,
        Custom
    }
}
