/*
 * Lists attachment kinds, with Undefined first so that it is the default value.
 */
namespace Melnotro.Comments.Contracts.Model
{
    public enum AttachmentType
    {
        Undefined,
        File,
        Drawing,
        Screenshot
    }
}
