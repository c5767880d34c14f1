/*
 * Resolved state of a comment thread, with explicit values of zero and one.
 */
namespace Melnotro.Comments.Contracts.Model
{
    public enum ThreadResolveStatus
    {
        Resolved = 0,
        Unresolved = 1
    }
}
