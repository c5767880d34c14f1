/*
 * Lists how an item changed: not updated, added, modified or removed.
 */
namespace CollaborativeEditing.Enums
{
    public enum ChangesKind
    {
        NotUpdated,
        Added,
        Modified,
        Removed
    }
}
