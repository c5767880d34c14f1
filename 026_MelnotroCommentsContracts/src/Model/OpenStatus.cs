/*
 * Open or closed state, where Closed is the zero default value.
 */
namespace Melnotro.Comments.Contracts.Model
{
    public enum OpenStatus
    {
        Closed,
        Open
    }
}
