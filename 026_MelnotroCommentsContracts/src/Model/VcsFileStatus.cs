/*
 * Version-control status of a file: added, modified or deleted.
 */
namespace Melnotro.Comments.Contracts.Model
{
    public enum VcsFileStatus
    {
        Added,
        Modified,
        Deleted
    }
}
