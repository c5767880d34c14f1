using System;
using System.Collections.Generic;

namespace Melnotro.Services.Comments.Client
{
    /// <summary>An entity's annotations as the service lists them.</summary>
    public class EntityAnnotations
    {
        public ICollection<EntityAnnotation> Annotations { get; set; }
    }

    /// <summary>An annotation (a comment thread or a tracker's task) of an entity.</summary>
    public class EntityAnnotation
    {
        public string Id { get; set; }
        public SourceMetadata SourceMetadata { get; set; }
        public AnnotationMetadata Metadata { get; set; }
        public Activities Activities { get; set; }
        public ICollection<Binding> Bindings { get; set; }
        public ICollection<Attachment> Attachments { get; set; }
        public IDictionary<string, AnnotationProperty> Properties { get; set; }
    }

    /// <summary>The annotation the service made.</summary>
    public class EntityAnnotationCreationResult : EntityAnnotation
    {
    }

    /// <summary>A new annotation.</summary>
    public class AnnotationCreateDTO
    {
        public string Source { get; set; }
        public ICollection<Binding> Bindings { get; set; }
        public IDictionary<string, AnnotationProperty> Properties { get; set; }
        public ICollection<Attachment> Attachments { get; set; }
    }

    /// <summary>The source (the comments or a tracker) an annotation belongs to.</summary>
    public class SourceMetadata
    {
        public string Source { get; set; }
        public string Version { get; set; }
        public string Icon { get; set; }
    }

    /// <summary>An annotation's number, authors, times, assignee and status.</summary>
    public class AnnotationMetadata
    {
        public int? ThreadNo { get; set; }
        public DateTime? CreatedAt { get; set; }
        public User CreatedBy { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public User UpdatedBy { get; set; }
        public User AssignedTo { get; set; }
        public string Status { get; set; }
    }

    /// <summary>An annotation's activities: its comments.</summary>
    public class Activities
    {
        public ICollection<Comment> Comments { get; set; }
    }

    /// <summary>A comment of an annotation.</summary>
    public class Comment
    {
        public string Id { get; set; }
        public DateTime? CreatedAt { get; set; }
        public User CreatedBy { get; set; }
        public DateTime? UpdatedAt { get; set; }
        public User UpdatedBy { get; set; }
        public Document Content { get; set; }
    }

    /// <summary>A new or changed comment.</summary>
    public class CommentDTO
    {
        public Document Content { get; set; }
    }

    /// <summary>A user as the service names one.</summary>
    public class User
    {
        public string Id { get; set; }
        public string DisplayName { get; set; }
        public string UserName { get; set; }
        public string Picture { get; set; }
        public bool? IsMasked { get; set; }
    }

    /// <summary>A file attached to an annotation (a drawing, screenshot or image).</summary>
    public class Attachment
    {
        public string Id { get; set; }
        public string Type { get; set; }
        public string Name { get; set; }
        public string Source { get; set; }
        public string PreviewUrl { get; set; }
        public string ContentUrl { get; set; }
    }

    /// <summary>A new attachment.</summary>
    public class AttachmentCreateDTO
    {
    }

    /// <summary>The outcome of an attachment's upload.</summary>
    public class AttachmentUploadResultDTO
    {
    }

    /// <summary>A user's setting on an entity.</summary>
    public class DTOUserSetting
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    /// <summary>An item a tracker found.</summary>
    public class SearchItem
    {
        public string Id { get; set; }
        public string Title { get; set; }
    }

    /// <summary>The start of a user's tracker account mapping: the tracker's authorization page.</summary>
    public class UserMappingStartResponse
    {
        public string JiraAuthorizationUrl { get; set; }
    }

    /// <summary>Whether the current user's tracker account is mapped.</summary>
    public class UserMappingStatus
    {
        public bool? IsCurrentUserMapped { get; set; }
    }

    /// <summary>The projects mapped to the tracker.</summary>
    public class ProjectsMappingResponse
    {
        public ICollection<ProjectMapping> ProjectMappings { get; set; }
    }

    /// <summary>A project mapped to the tracker.</summary>
    public class ProjectMapping
    {
        public string A365ProjectId { get; set; }
    }
}
