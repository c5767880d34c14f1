/*
 * Content block for an attached file, screenshot or drawing, with its URLs. It maps attachment
 * types to and from lowercase strings.
 */
using Melnotro.Comments.Contracts.DataProvider;

namespace Melnotro.Comments.Contracts.Model;

public class AttachmentContentBlockModel : ContentBlockModel,ICommentThreadAttachment
{
    public AttachmentID Id { get; set; }
    public AttachmentType AttachmentType { get; set; }
    public string PreviewUrl { get; set; }
    public string ContentUrl { get; set; }
    public string Source { get; set; }
    public string Name { get; set; }

    /// <summary>
    /// The match is exact and case-sensitive: "file" gives File, while "File", null or unknown text
    /// give Undefined.
    /// </summary>
    public static AttachmentType ParseType(string type)
    {
        switch (type)
        {
            case "file":
                return AttachmentType.File;
            case "screenshot":
                return AttachmentType.Screenshot;
            case "drawing":
                return AttachmentType.Drawing;
            default:
                return AttachmentType.Undefined;
        }
    }

    /// <summary>
    /// This is the reverse of ParseType for the three known types. Undefined or any other value
    /// gives an empty string, and ParseType maps that back to Undefined.
    /// </summary>
    public static string AttachmentTypeString(AttachmentType attachmentType)
    {
        switch (attachmentType)
        {
            case AttachmentType.File:
                return "file";
            case AttachmentType.Drawing:
                return "drawing";
            case AttachmentType.Screenshot:
                return "screenshot";
            default:
                return string.Empty;
        }
    }
}
