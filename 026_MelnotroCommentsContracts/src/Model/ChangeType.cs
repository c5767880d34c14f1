/*
 * Names whether an item was added, deleted or modified in a change.
 */
namespace Melnotro.Comments.Contracts.Model
{
    public enum ChangeType
    {
        Added,
        Deleted,
        Modified
    }
}
