using System;
using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.Contracts.Comments.DTO
{
    /// <summary>A comment thread of a project as the comments service keeps it.</summary>
    public class DTOCommentThread
    {
        public string Guid { get; set; }
        public string EntityId { get; set; }
        public int ThreadNumber { get; set; }
        public int Status { get; set; }
        public string AssignedTo { get; set; }
        public DateTime CreatedAt { get; set; }
        public string CreatedBy { get; set; }
        public DateTime ModifiedAt { get; set; }
        public string ModifiedBy { get; set; }
        public string Data { get; set; }
        public string Drawing { get; set; }
        public string OriginalStateScreenshotUrl { get; set; }
        public Dictionary<string, string> Properties { get; set; } = new Dictionary<string, string>();
        public List<DTOComment> Comments { get; set; }
    }

    /// <summary>A comment of a thread.</summary>
    public class DTOComment
    {
        public string Guid { get; set; }
        public string Text { get; set; }
        public DateTime CreatedAt { get; set; }
        public string CreatedBy { get; set; }
        public DateTime ModifiedAt { get; set; }
        public string ModifiedBy { get; set; }
        public List<DTOMention> Mentions { get; set; }
        public List<DTOImage> Images { get; set; }
    }

    /// <summary>A new thread: its first comment's text, mentions and images, its screenshot, drawing and properties.</summary>
    public class DTONewCommentThread
    {
        public string Text { get; set; }
        public string AssignedTo { get; set; }
        public string Data { get; set; }
        public string Screenshot { get; set; }
        public string Drawing { get; set; }
        public DTOProperties Properties { get; set; }
        public List<DTONewImage> Images { get; set; }
        public List<DTOMentionOperation> Mentions { get; set; }
    }

    /// <summary>A new or changed comment's text, mentions and images.</summary>
    public class DTONewComment
    {
        public string Text { get; set; }
        public DTOMentionOperation[] Mentions { get; set; }
        public DTONewImage[] Images { get; set; }
    }

    /// <summary>A thread's properties by name.</summary>
    public class DTOProperties : Dictionary<string, string>
    {
    }

    /// <summary>An uploaded image a comment shows.</summary>
    public class DTOImage
    {
        public string Guid { get; set; }
        public string Url { get; set; }
        public string PreviewUrl { get; set; }
    }

    /// <summary>An uploaded image named by a new comment.</summary>
    public class DTONewImage
    {
        public string Guid { get; set; }
    }

    /// <summary>A mentioned user or group (its trustee kind as a number).</summary>
    public class DTOMention
    {
        public string MentionGuid { get; set; }
        public int MentionType { get; set; }
    }

    /// <summary>A mention added to or removed from a comment.</summary>
    public class DTOMentionOperation
    {
        public string MentionGuid { get; set; }
        public int MentionType { get; set; }
        public string OperationType { get; set; }
    }

    /// <summary>A user's setting on a project.</summary>
    public class DTOUserSetting
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    /// <summary>An image to upload (its data as text).</summary>
    public class DTOImageUploadRequest
    {
        public string Image { get; set; }
    }

    /// <summary>The uploaded image's id.</summary>
    public class DTOImageUploadResponse
    {
        public string Guid { get; set; }
    }

    /// <summary>Changes of an object's fields as JSON patch operations.</summary>
    public class DTOJsonPatchDocument
    {
        public List<DTOJsonPatchOperation> Operations { get; } = new List<DTOJsonPatchOperation>();

        public void ReplaceProperty(string path, string value)
        {
            Operations.Add(new DTOJsonPatchOperation { op = "replace", path = path, value = value });
        }
    }

    /// <summary>One JSON patch operation.</summary>
    public class DTOJsonPatchOperation
    {
        public string op { get; set; }
        public string path { get; set; }
        public string value { get; set; }
    }
}
