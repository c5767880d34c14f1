/*
 * Tracks whether a diff is not available, temporarily unavailable, processing or ready.
 */
namespace Melnotro.Comments.Contracts.Model
{
    public enum DiffStatus
    {
        NotAvailable,
        TemporarilyUnavailable,
        Processing,
        Ready
    }
}
