/*
 * Models an annotation. An annotation carries ids, metadata, properties and a list of activities,
 * such as comments. The annotation itself and each activity hold content blocks, attachments and
 * bindings, such as links to design reviews or BOM rows.
 */
namespace Melnotro.Comments.Contracts.Model;

/// <summary>
/// Inherits AnnotationActivity, so the annotation's own Content, Attachments and Bindings sit
/// beside its Activities list, which holds AnnotationActivity items such as AnnotationCommentModel.
/// </summary>
public class AnnotationModel : AnnotationActivity
{
    public AnnotationID Id { get; set; }
    public EntityID EntityId { get; set; }
    public AnnotationMetadata Metadata { get; set; }
    public AnnotationSourceMetadata SourceMetadata { get; set; }

    /// <summary>
    /// This list and the other collections are get-only and start empty, so callers add items
    /// rather than replacing the list.
    /// </summary>
    public AnnotationItemsList<AnnotationActivity> Activities { get; } = [];

    public AnnotationPropertiesDictionary Properties { get; } = AnnotationPropertiesDictionary.Create();
}

public class AnnotationCommentModel : AnnotationActivity
{
    public CommentID Id { get; set; }
    public ActivityMetadata Metadata { get; set; }
}

public class AnnotationActivity
{
    public AnnotationItemsList<ContentBlockModel> Content { get; } = [];
    public AnnotationItemsList<AttachmentContentBlockModel> Attachments { get; } = [];
    public AnnotationItemsList<BindingModel> Bindings { get; } = [];
}

/// <summary>
/// Abstract with a protected constructor, so a binding exists only as a subclass instance.
/// </summary>
public abstract class BindingModel
{
    protected BindingModel() { }
}

public class AnnotationMark
{
    public string Type { get; set; }
    public AnnotationAttributesDictionary Attributes { get; } = AnnotationAttributesDictionary.Create();
}

public class DesignReviewBindingModel : BindingModel
{
    public string DesignReviewId { get; set; }
    public string DesignReviewName { get; set; }
    public string DesignReviewUrl { get; set; }
}

/// <summary>
/// Every BOM field, including Quantity, is stored as a string.
/// </summary>
public class DesignBomRowBindingModel : BindingModel
{
    public string CatalogItemUniqueId { get; set; }
    public string BomDesignator { get; set; }
    public string Comment { get; set; }
    public string ComponentType { get; set; }
    public string Description { get; set; }
    public string DesignItemId { get; set; }
    public string Designator { get; set; }
    public string Footprint { get; set; }
    public string ItemGUID { get; set; }
    public string LibRef { get; set; }
    public string Quantity { get; set; }
    public string Revision { get; set; }
    public string RevisionGUID { get; set; }
    public string RevisionID { get; set; }
    public string RevisionState { get; set; }
    public string RevisionStatus { get; set; }
    public string SourceLibraryName { get; set; }
    public string Value { get; set; }
    public string VaultGUID { get; set; }
    public string SchPartUniqueId { get; set; }
}
