/*
 * Models rich text as a tree of content blocks. A Document holds the top-level blocks, paragraphs
 * nest further blocks, and the leaf blocks carry text with marks, mentions or attachments.
 * JsonInheritanceConverter writes every block with a "kind" field holding its class name and reads
 * it back into that class. Renaming a block class therefore changes the JSON that is read and
 * written.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Melnotro.Services.Comments.Client
{
    /// <summary>Rich text: its blocks.</summary>
    public class Document
    {
        public ICollection<ContentBlock> Content { get; set; }
    }

    /// <summary>A block of rich text; sent with its kind.</summary>
    [JsonConverter(typeof(JsonInheritanceConverter))]
    public abstract class ContentBlock
    {
    }

    public class ParagraphContentBlock : ContentBlock
    {
        /// <summary>
        /// The nested blocks are each tagged with their own kind, so a paragraph may hold any block
        /// class, another paragraph included.
        /// </summary>
        public ICollection<ContentBlock> Content { get; set; }
    }

    public class TextContentBlock : ContentBlock
    {
        public string Text { get; set; }
        public ICollection<Mark> Marks { get; set; }
    }

    public class MentionContentBlock : ContentBlock
    {
        public string Text { get; set; }
        public Mention Mention { get; set; }
    }

    public class AttachmentContentBlock : ContentBlock
    {
        public string Id { get; set; }
        public string AttachmentType { get; set; }
        public string PreviewUrl { get; set; }
        public string Url { get; set; }
    }

    public class UnsupportedContentBlock : ContentBlock
    {
        public string UnsupportedType { get; set; }
    }

    /// <summary>A mentioned user or group.</summary>
    public class Mention
    {
        public string Id { get; set; }
        public string DisplayName { get; set; }
        public string Picture { get; set; }
        public string MentionType { get; set; }
        /// <summary>
        /// Nullable, so a value that is absent from the JSON stays null and is not read as false.
        /// </summary>
        public bool? IsMasked { get; set; }
    }

    /// <summary>A text's mark (bold, link ...) and its attributes.</summary>
    public class Mark
    {
        public string Type { get; set; }
        /// <summary>
        /// Attribute names and values are plain strings, so typed values such as numbers arrive as
        /// text.
        /// </summary>
        public IDictionary<string, string> Attributes { get; set; }
    }
}
