/*
 * Factories that build each kind of content block from plain inputs. CreateParagraph wraps a
 * single unmarked text block, and PropertyModel.CreateDocument uses it to build document
 * properties. Mention blocks copy fields from a Mention. Attachment blocks come from a URL, an
 * existing attachment or an image id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Comments.Contracts.DataProvider;

namespace Melnotro.Comments.Contracts.Model;

public abstract class ContentBlockModel
{
    /// <summary>
    /// Makes a text block with no marks.
    /// </summary>
    public static TextContentBlockModel CreateText(string value) =>
         CreateText(value, Enumerable.Empty<AnnotationMark>());

    /// <summary>
    /// The marks are appended to the block's Marks list in order. A null marks sequence throws,
    /// because it goes to List.AddRange.
    /// </summary>
    public static TextContentBlockModel CreateText(string value, IEnumerable<AnnotationMark> marks)
    {
        var textBlock = new TextContentBlockModel() { Text = value };
        textBlock.Marks.Add(marks);
        return textBlock;
    }

    /// <summary>
    /// DisplayName and Picture are left unset, so IsDisplayReady stays false until DisplayName is
    /// filled in.
    /// </summary>
    public static MentionContentBlockModel CreateMention(Mention mention, bool inline) => new()
    {
        Id = mention.MentionGuid,
        OriginalText = mention.OriginalString,
        Type = mention.MentionType,
        Operation = mention.OperationType,
        Inline = inline
    };
    
    /// <summary>
    /// The same URL serves as both preview and full content, and Id is left unset.
    /// </summary>
    public static AttachmentContentBlockModel CreateScreenshot(string url) => new()
    {
        AttachmentType = AttachmentType.Screenshot,
        ContentUrl = url,
        PreviewUrl = url,
    };
    
    /// <summary>
    /// Copies every attachment field one to one, so the block can stand in for the source
    /// attachment.
    /// </summary>
    public static AttachmentContentBlockModel CreateAttachment(ICommentThreadAttachment commentAttachment) => new()
    {
        Id = commentAttachment.Id,
        AttachmentType = commentAttachment.AttachmentType,
        PreviewUrl = commentAttachment.PreviewUrl,
        ContentUrl = commentAttachment.ContentUrl,
        Name = commentAttachment.Name,
        Source = commentAttachment.Source
    };
        
    /// <summary>
    /// Only the id is known here, so both URLs stay null. The block is typed as a File named
    /// "image".
    /// </summary>
    public static AttachmentContentBlockModel CreateImage(AttachmentID imageId) => new()
    {
        Name = "image",
        Id = imageId,
        AttachmentType = AttachmentType.File
    };
    
    /// <summary>
    /// Gives a paragraph holding exactly one text block without marks.
    /// </summary>
    public static ParagraphContentBlockModel CreateParagraph(string text)
    {
        var paragraph = new ParagraphContentBlockModel();
        paragraph.Content.Add(CreateText(text));
        return paragraph;
    }
}
