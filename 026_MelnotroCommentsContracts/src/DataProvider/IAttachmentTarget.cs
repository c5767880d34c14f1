/*
 * Lets an implementer say, through Supports, which AttachmentType values it accepts.
 */
using Melnotro.Comments.Contracts.Model;

namespace Melnotro.Comments.Contracts.DataProvider
{
#nullable enable
    public interface IAttachmentTarget
    {
        bool Supports(AttachmentType attachmentType);
    }
}
