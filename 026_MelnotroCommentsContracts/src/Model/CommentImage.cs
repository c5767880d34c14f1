/*
 * Describes an image attached to a comment thread; its attachment type is fixed to File, and
 * ContentUrl and Source have no setter, so they stay null.
 */
using Melnotro.Comments.Contracts.DataProvider;

namespace Melnotro.Comments.Contracts.Model
{
    public class CommentImage : ICommentThreadAttachment
    {
        public AttachmentType AttachmentType => AttachmentType.File;
        public AttachmentID Id { get; set; }

        public string Url { get; set; }

        public string PreviewUrl { get; set; }
        public string ContentUrl { get; }

        public string Name { get; set; }

        public string Source { get; }
    }
}
