/*
 * Adds a comment ID and thread ID to the shared annotation data, and collects file attachments
 * both from the top level of the content and from inside its first paragraph block.
 */
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Comments.Contracts.Model
{
    public class Comment : AnnotationActivityBase
    {
        public CommentID Id { get; set; }
        public AnnotationID ThreadId { get; set; }
        public string Guid => Id.Value;
        public string ThreadGuid => ThreadId.Value;

        /// <summary>
        /// Any() stops at the first item the lazy iterator yields, so the paragraph is scanned only
        /// when there is no top-level file attachment.
        /// </summary>
        public bool HasImages => GetImages().Any();

        public IEnumerable<AttachmentContentBlockModel> GetImages()
        {
            var inContentAttachments = Content
                .GetItems<AttachmentContentBlockModel>().Where(item => item.AttachmentType == AttachmentType.File);
            foreach (var image in inContentAttachments)
            {
                yield return image;
            }
            var paragraphBlock = Content.FirstOrDefault<ParagraphContentBlockModel>();
            if (paragraphBlock is not null)
            {
                var inParagraphAttachments = paragraphBlock.Content
                    .GetItems<AttachmentContentBlockModel>().Where(item => item.AttachmentType == AttachmentType.File);
                foreach (var image in inParagraphAttachments)
                {
                    yield return image;
                }
            }
        }

        public override bool CopyFrom(BaseCommentObject source)
        {
            // Id and ThreadId are copied only when the source is also a Comment; other annotation
            // sources still get the base copy and return true.
            if (!base.CopyFrom(source)) return false;

            if (source is Comment comment)
            {
                Id = comment.Id;
                ThreadId = comment.ThreadId;
            }
            return true;
        }
    }
}
