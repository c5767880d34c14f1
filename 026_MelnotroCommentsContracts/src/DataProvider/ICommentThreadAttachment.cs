/*
 * Read-only view of a thread attachment; apart from its ID and type, every member is a nullable
 * string.
 */
using Melnotro.Comments.Contracts.Model;

namespace Melnotro.Comments.Contracts.DataProvider
{
    public interface ICommentThreadAttachment
    {
        AttachmentID Id { get; }
        AttachmentType AttachmentType { get; }
        string? PreviewUrl { get; }
        string? ContentUrl { get; }
        string? Name { get; }
        string? Source { get; }
    }
}
