/*
 * Models a comment thread tied to a document. Its comments are kept in a concurrent dictionary
 * keyed by comment Guid. Document, viewer, task, requirement and BOM-row details are kept as
 * binding objects in Bindings and exposed as typed properties. Setters that write through a
 * binding call BindingGuard first, which creates the binding on demand, so assigning
 * DocumentUniqueId, Kind or Document adds a binding as a side effect. AddOrSetExtraProperty and
 * GetExtraProperty route named string values to the matching binding field and otherwise fall back
 * to the inherited Properties store. Derived classes supply Supports to declare the attachment
 * types they accept.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.RegularExpressions;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Helpers;
using Melnotro.Comments.Interfaces;
using RT_Workspace;
using Rt_Comments.Interfaces;

namespace Melnotro.Comments.Contracts.Model;

public abstract class CommentThread : AnnotationActivityBase, IAttachmentTarget
{
    /// <summary>
    /// Keyed by Comment.Guid. TryAdd keeps the first comment stored under a key, so adding a
    /// duplicate Guid is silently ignored, while UpdateComment can replace it.
    /// </summary>
    private readonly ConcurrentDictionary<string, Comment> comments = new();

    public AnnotationItemsList<AttachmentContentBlockModel> Attachments { get; } = new();
    public AnnotationItemsList<BindingModel> Bindings { get; } = new();

    public AnnotationSourceMetadata? SourceMetadata { get; set; }

    /// <summary>
    /// Each typed binding accessor asks Bindings for the first item of that model type and yields
    /// null when there is none. The accessors never create a binding; only the setters that call
    /// BindingGuard do.
    /// </summary>
    public DocumentBindingModel? DocumentBinding => Bindings.FirstOrDefault<DocumentBindingModel>();
    public TaskBindingModel? TaskBinding => Bindings.FirstOrDefault<TaskBindingModel>();
    public ViewerBindingModel? ViewerBinding => Bindings.FirstOrDefault<ViewerBindingModel>();
    public RequirementBindingModel? RequirementsBinding => Bindings.FirstOrDefault<RequirementBindingModel>();
    public VcsRevisionBindingModel? VcsRevisionBinding => Bindings.FirstOrDefault<VcsRevisionBindingModel>();
    public DesignBomRowBindingModel? DesignBomRowBinding => Bindings.FirstOrDefault<DesignBomRowBindingModel>();
    public DesignReviewBindingModel? DesignReviewBinding => Bindings.FirstOrDefault<DesignReviewBindingModel>();
    
    public AnnotationID Id { get; set; }
    public EntityID EntityId { get; set; }

    public string Guid => Id.Value;

    public UserProfileInfo? AssigneeUserInfo { get; set; }

    /// <summary>
    /// Null when no assignee profile is set.
    /// </summary>
    public string? AssignedTo => AssigneeUserInfo?.UserID;

    public bool IsResolved { get; set; }

    public bool IsNativeAnnotationAPI { get; set; }

    public string DocumentUniqueId
    {
        // Reads as an empty string when there is no document binding, whereas writing creates one.
        get => DocumentBinding?.DocumentUniqueId ?? string.Empty;
        set
        {
            BindingGuard<DocumentBindingModel>();
            DocumentBinding!.DocumentUniqueId = value;
        }
    }

    public string? AuthorUniqueId { get; set; }

    public string? Number { get; set; }

    public bool IsClosed { get; set; }

    public bool IsLockedByActiveDialog { get; set; }

    /// <summary>
    /// The kind is stored as text on the viewer binding. A missing, empty or unrecognised string
    /// reads as ctkUnknown.
    /// </summary>
    public TCommentThreadKind Kind
    {
        get
        {
            var string_type = ViewerBinding?.Type;
            if (string.IsNullOrEmpty(string_type))
                return TCommentThreadKind.ctkUnknown;

            foreach (var kvp in Rt_Comments.Interfaces.Consts.cCommentThreadKindStrings)
            {
                // Matching uses CommonHelper.SameText, and the first matching entry's key is
                // returned.
                if (CommonHelper.SameText(kvp.Value, string_type))
                    return kvp.Key;
            }

            return TCommentThreadKind.ctkUnknown;
        }
        set
        {
            // The text is looked up before BindingGuard runs, so a failing lookup adds no viewer
            // binding. A successful set always leaves a viewer binding in Bindings.
            var string_type = Rt_Comments.Interfaces.Consts.cCommentThreadKindStrings[value]; 
            BindingGuard<ViewerBindingModel>();
            ViewerBinding!.Type = string_type;
        }
    }

    /// <summary>
    /// A live view over the dictionary values; ConcurrentDictionary does not define an enumeration
    /// order.
    /// </summary>
    public IEnumerable<Comment> Comments => comments.Values;

    public IEnumerable<AttachmentContentBlockModel> Images
    {
        get
        {
            // Only File attachments count as images; screenshots and drawings are excluded.
            return Attachments.GetItems<AttachmentContentBlockModel>(attachment => attachment.AttachmentType == AttachmentType.File);
        }
        set
        {
            // Assigning replaces only the File attachments; other attachment types, such as the
            // screenshot, stay in place.
            Attachments.RemoveAll(attachment => attachment.AttachmentType == AttachmentType.File);
            Attachments.Add(value);
        }
    }

    public bool IsNew { get; set; }

    /// <summary>
    /// Only derived classes set this; GeneralTaskThread sets it in its constructor.
    /// </summary>
    public bool IsGeneralTask { get; protected set; }

    public byte[]? DesignScreenshotImageData { get; set; }

    public bool IncludeDesignScreenshotImage { get; set; } = true;

    /// <summary>
    /// Null when there is no Screenshot attachment. When there are several, the first one's
    /// ContentUrl is used.
    /// </summary>
    public string? DesignScreenshotUrl => Attachments.FirstOrDefault(attachment => attachment.AttachmentType == AttachmentType.Screenshot)?.ContentUrl;

    public abstract bool Supports(AttachmentType attachmentType);

    /// <summary>
    /// The name is tried against the document, viewer and BOM-row binding routes in that order, and
    /// the first route that claims it stores the value. Any other name is passed to
    /// Properties.AddOrUpdate as a text property. Example: "PageId" lands in ViewerBinding.PageId,
    /// while an unrouted name such as "Color" becomes a text property.
    /// </summary>
    public void AddOrSetExtraProperty(string name, string value)
    {
        if (TryToSetDocumentBindingProperty(name, value))
            return;
        if (TryToSetViewerBindingProperty(name, value))
            return;
        if (TryToSetDesignBomRowBindingProperty(name, value))
            return;
        
        var new_prop = PropertyModel.CreateText(value);
        Properties.AddOrUpdate(name, new_prop);
    }

    /// <summary>
    /// Reads follow the same routes and also check the task binding names. Document and viewer
    /// names yield an empty string when their binding is missing, and task names yield null when
    /// there is no task binding. BOM-row names fall through to Properties when there is no BOM-row
    /// binding. Unrouted names give an empty string when the Properties lookup returns null.
    /// </summary>
    public string GetExtraProperty(string name)
    {
        if (TryToGetDocumentBindingProperty(name, out var value))
            return value;
        if (TryToGetViewerBindingProperty(name, out value))
            return value;
        if (TryToGetTaskBindingProperty(name, out value))
            return value;
        if (TryToGetDesingBomRowBindingProperty(name, out value))
            return value;

        return Properties[name]?.ToString() ?? string.Empty;
    }

    /// <summary>
    /// True only when a document binding exists and its DocumentType matches
    /// ConstsInternal.DocumentTypePCB3D by SameText.
    /// </summary>
    public bool Is3DPCB => DocumentBinding != null && DocumentBinding.DocumentType.SameText(ConstsInternal.DocumentTypePCB3D);

    public DocumentIdentity Document
    {
        // A new DocumentIdentity is built on every read, from the binding even when that binding
        // is null.
        get => new(DocumentBinding);
        set
        {
            // Writing creates the document binding if needed, then overwrites its name, type and
            // unique ID together.
            BindingGuard<DocumentBindingModel>();
            DocumentBinding!.DocumentName = value.DocumentName;
            DocumentBinding.DocumentType = value.DocumentKind;
            DocumentBinding.DocumentUniqueId = value.DocumentID;
        }
    }

    public bool RelatesTo(DocumentIdentity document)
    {
        // All three overloads end here, comparing this thread's Document identity with the given
        // one through DocumentIdentityRules.
        return DocumentIdentityRules.IsTheSameAs(Document, document);
    }

    public bool RelatesTo(IDocument document)
    {
        // A null document never relates to the thread. Otherwise its identity is derived by
        // DocumentIdentityRules and compared; the IDocumentInfo overload below works the same way.
        if (document == null)
            return false;

        var identity = DocumentIdentityRules.GetIdentity(document);
        return RelatesTo(identity);
    }

    public bool RelatesTo(IDocumentInfo document)
    {
        if (document == null)
            return false;

        var identity = DocumentIdentityRules.GetIdentity(document);
        return RelatesTo(identity);
    }

    public override bool CopyFrom(BaseCommentObject source)
    {
        // Base state is copied first, and a base failure returns false. Thread-level fields are
        // copied only when the source is also a CommentThread; otherwise true is returned with
        // only the base copy done.
        if (!base.CopyFrom(source))
            return false;

        if (source is CommentThread thread)
        {
            // This override does not copy the comments dictionary, IsNativeAnnotationAPI,
            // IsGeneralTask, IsLockedByActiveDialog, SourceMetadata or
            // IncludeDesignScreenshotImage.
            IsResolved = thread.IsResolved;
            IsClosed = thread.IsClosed;
            // Kind is assigned before the bindings are replaced, so the viewer binding it writes
            // to is dropped by Bindings.Clear. The resulting kind therefore comes from the
            // source's copied viewer binding.
            Kind = thread.Kind;
            Id = thread.Id;
            EntityId = thread.EntityId;
            AuthorUniqueId = thread.AuthorUniqueId;
            Number = thread.Number;
            IsNew = thread.IsNew;
            // AssigneeUserInfo and the screenshot byte array are assigned by reference, so both
            // threads share the same objects.
            AssigneeUserInfo = thread.AssigneeUserInfo;
            DesignScreenshotImageData = thread.DesignScreenshotImageData;
            
            // Bindings and attachments are cleared before refilling, so the result mirrors the
            // source rather than merging with it.
            Bindings.Clear();
            Bindings.Add(thread.Bindings.GetItems());
            Attachments.Clear();
            Attachments.Add(thread.Attachments.GetItems());
        }
        return true;
    }

    public void AddRangeComments(IEnumerable<Comment> newComments)
    {
        // A comment whose Guid is already present is skipped, and this includes a duplicate within
        // newComments itself.
        foreach (var comment in newComments) comments.TryAdd(comment.Guid, comment);
    }

    public void AddComment(Comment newComment)
    {
        comments.TryAdd(newComment.Guid, newComment);
    }

    public void UpdateComment(Comment newComment)
    {
        // use this method to update numerous properties of a comment (created by, created at, modified by, modified at, etc...)
        if (comments.TryGetValue(newComment.Guid, out var currentComment))
        {
            // TryUpdate swaps only if the stored value still equals currentComment, so a
            // concurrent change made between the lookup and this call is left in place.
            comments.TryUpdate(newComment.Guid, newComment, currentComment);

            // newComment is patched after the swap. When CreatedBy or ModifiedBy is empty, the
            // matching user profile from the previous comment is carried over.
            if (string.IsNullOrEmpty(newComment.CreatedBy))
                newComment.CreatedByUserInfo = currentComment.CreatedByUserInfo;

            if (string.IsNullOrEmpty(newComment.ModifiedBy))
                newComment.ModifiedByUserInfo = currentComment.ModifiedByUserInfo;
        }
        else
        {
            // For an unknown Guid the comment is simply added.
            AddComment(newComment);
        }
    }

    public void RemoveComment(string commentGuid)
    {
        // Removing an unknown Guid does nothing.
        comments.TryRemove(commentGuid, out _);
    }

    public bool HasComment(string commentGuid)
    {
        return comments.TryGetValue(commentGuid, out _);
    }

    public void UpdateComments(IEnumerable<Comment> updcomments)
    {
        // Replaces the whole set. Clearing and refilling are separate steps, so a concurrent
        // reader may briefly see an empty or partial set.
        comments.Clear();
        AddRangeComments(updcomments);
    }

    public const int DefaultCommentLengthLimit = 2000;
    /// <summary>
    /// Used as the Number of a new graphical thread, and as the prefix of the requirement thread
    /// number in GetDisplayNumberFormat.
    /// </summary>
    protected const string ThreadNumberPlaceholder = "#";

    /// <summary>
    /// Ensures a binding of type T exists by adding a default one when Bindings has none. Callers
    /// rely on this when they dereference the matching accessor with !.
    /// </summary>
    private void BindingGuard<T>() where T : BindingModel, new()
    {
        if (Bindings.FirstOrDefault<T>() == null)
            Bindings.Add(new T());
    }

    /// <summary>
    /// Claims only DocumentName and DocumentType; returning true tells AddOrSetExtraProperty to
    /// stop looking.
    /// </summary>
    private bool TryToSetDocumentBindingProperty(string name, string value)
    {
        switch (name)
        {
            case nameof(DocumentBindingModel.DocumentName):
                BindingGuard<DocumentBindingModel>();
                DocumentBinding!.DocumentName = value;
                return true;

            case nameof(DocumentBindingModel.DocumentType):
                BindingGuard<DocumentBindingModel>();
                DocumentBinding!.DocumentType = value;
                return true;
        }

        return false;
    }

    private bool TryToGetDocumentBindingProperty(string name, out string? value)
    {
        switch (name)
        {
            case nameof(DocumentBindingModel.DocumentName):
                value = DocumentBinding?.DocumentName ?? string.Empty;
                return true;

            case nameof(DocumentBindingModel.DocumentType):
                value = DocumentBinding?.DocumentType ?? string.Empty;
                return true;
        }

        value = null;
        return false;
    }

    private bool TryToSetViewerBindingProperty(string name, string value)
    {
        switch (name)
        {
            case nameof(ViewerBindingModel.ObjectType):
                BindingGuard<ViewerBindingModel>();
                ViewerBinding!.ObjectType = value;
                return true;
            case nameof(ViewerBindingModel.LayersConfiguration):
                BindingGuard<ViewerBindingModel>();
                ViewerBinding!.LayersConfiguration = value;
                return true;
            case nameof(ViewerBindingModel.PageId):
                BindingGuard<ViewerBindingModel>();
                ViewerBinding!.PageId = value;
                return true;
            // The external name MbaDocumentPoint maps onto the viewer binding's
            // LocationConfiguration, and the getter uses the same mapping.
            case "MbaDocumentPoint":
                BindingGuard<ViewerBindingModel>();
                ViewerBinding!.LocationConfiguration = value;
                return true;
        }

        return false;
    }

    private bool TryToGetViewerBindingProperty(string name, out string? value)
    {
        switch (name)
        {
            case nameof(ViewerBindingModel.ObjectType):
                value = ViewerBinding?.ObjectType ?? string.Empty;
                return true;
            case nameof(ViewerBindingModel.LayersConfiguration):
                value = ViewerBinding?.LayersConfiguration ?? string.Empty;
                return true;
            case nameof(ViewerBindingModel.PageId):
                value = ViewerBinding?.PageId ?? string.Empty;
                return true;
            case "MbaDocumentPoint":
                value = ViewerBinding?.LocationConfiguration ?? string.Empty;
                return true;
        }

        value = null;
        return false;
    }

    private bool TryToSetDesignBomRowBindingProperty(string name, string value)
    {
        // BOM-row names are routed only for threads using the native annotation API. Otherwise
        // they fall through and are stored as text properties.
        if (IsNativeAnnotationAPI == false)
            return false;
        
        switch (name)
        {
            case "BomCatalogItemUniqueId":
                BindingGuard<DesignBomRowBindingModel>();
                DesignBomRowBinding!.CatalogItemUniqueId = value;
                return true;
            case "BomDesignator":
                BindingGuard<DesignBomRowBindingModel>();
                DesignBomRowBinding!.BomDesignator = value;
                return true; 
            case "BomSchPartUniqueId":
                BindingGuard<DesignBomRowBindingModel>();
                DesignBomRowBinding!.SchPartUniqueId = value;
                return true;
            case "BomParameter_Comment":
                BindingGuard<DesignBomRowBindingModel>();
                DesignBomRowBinding!.Comment = value;
                return true;
            case "BomParameter_Quantity":
                BindingGuard<DesignBomRowBindingModel>();
                DesignBomRowBinding!.Quantity = value;
                return true;
            case "BomParameter_Designator":
                BindingGuard<DesignBomRowBindingModel>();
                DesignBomRowBinding!.Designator = value;
                return true;
            case "BomParameter_LibRef":
                BindingGuard<DesignBomRowBindingModel>();
                DesignBomRowBinding!.LibRef = value;
                return true;
            case "BomParameter_DesignItemId":
                BindingGuard<DesignBomRowBindingModel>();
                DesignBomRowBinding!.DesignItemId = value;
                return true;
            case "BomParameter_SourceLibraryName":
                BindingGuard<DesignBomRowBindingModel>();
                DesignBomRowBinding!.SourceLibraryName = value;
                return true;
            case "BomParameter_Description":
                BindingGuard<DesignBomRowBindingModel>();
                DesignBomRowBinding!.Description = value;
                return true;
            case "BomParameter_Footprint":
                BindingGuard<DesignBomRowBindingModel>();
                DesignBomRowBinding!.Footprint = value;
                return true;
            case "BomParameter_Value":
                BindingGuard<DesignBomRowBindingModel>();
                DesignBomRowBinding!.Value = value;
                return true;
            case "BomParameter_ComponentType":
                BindingGuard<DesignBomRowBindingModel>();
                DesignBomRowBinding!.ComponentType = value;
                return true;
            case "BomParameter_VaultGUID":
                BindingGuard<DesignBomRowBindingModel>();
                DesignBomRowBinding!.VaultGUID = value;
                return true;
            case "BomParameter_ItemGUID":
                BindingGuard<DesignBomRowBindingModel>();
                DesignBomRowBinding!.ItemGUID = value;
                return true;
            case "BomParameter_RevisionGUID":
                BindingGuard<DesignBomRowBindingModel>();
                DesignBomRowBinding!.RevisionGUID = value;
                return true;
            case "BomParameter_Revision":
                BindingGuard<DesignBomRowBindingModel>();
                DesignBomRowBinding!.Revision = value;
                return true;
            case "BomParameter_Revision ID":
                BindingGuard<DesignBomRowBindingModel>();
                DesignBomRowBinding!.RevisionID = value;
                return true;
            case "BomParameter_Revision State":
                BindingGuard<DesignBomRowBindingModel>();
                DesignBomRowBinding!.RevisionState = value;
                return true;
            case "BomParameter_Revision Status":
                BindingGuard<DesignBomRowBindingModel>();
                DesignBomRowBinding!.RevisionStatus = value;
                return true;
            
            // These names are accepted and dropped: returning true keeps them out of both the
            // BOM-row binding and Properties.
            case "BomParameter_Title":
            case "BomParameter_Item ID":
            case "BomParameter_SimModel":
            case "BomParameter_Fitted":
            case "BomParameter_ModuleAssembly":
            case "BomParameter_Note":
            case "BomParameter_Alternative Group Name":
                return true;
        }

        return false;
    }

    private bool TryToGetDesingBomRowBindingProperty(string name, out string? value)
    {
        // Without a BOM-row binding no name is claimed, so BOM names are then looked up in
        // Properties. IsNativeAnnotationAPI is not consulted on reads.
        if (DesignBomRowBinding == null)
        {
            value = null;
            return false;
        }
        switch (name)
        {
            case "BomCatalogItemUniqueId":
                value = DesignBomRowBinding.CatalogItemUniqueId;
                return true;
            case "BomDesignator":
                value = DesignBomRowBinding.BomDesignator;
                return true; 
            case "BomSchPartUniqueId":
                value = DesignBomRowBinding.SchPartUniqueId;
                return true;
            case "BomParameter_Comment":
                value = DesignBomRowBinding.Comment;
                return true;
            case "BomParameter_Quantity":
                value = DesignBomRowBinding.Quantity;
                return true;
            case "BomParameter_Designator":
                value = DesignBomRowBinding.Designator;
                return true;
            case "BomParameter_LibRef":
                value = DesignBomRowBinding.LibRef;
                return true;
            case "BomParameter_DesignItemId":
                value = DesignBomRowBinding.DesignItemId;
                return true;
            case "BomParameter_SourceLibraryName":
                value = DesignBomRowBinding.SourceLibraryName;
                return true;
            case "BomParameter_Description":
                value = DesignBomRowBinding.Description;
                return true;
            case "BomParameter_Footprint":
                value = DesignBomRowBinding.Footprint;
                return true;
            case "BomParameter_Value":
                value = DesignBomRowBinding.Value;
                return true;
            case "BomParameter_ComponentType":
                value = DesignBomRowBinding.ComponentType;
                return true;
            case "BomParameter_VaultGUID":
                value = DesignBomRowBinding.VaultGUID;
                return true;
            case "BomParameter_ItemGUID":
                value = DesignBomRowBinding.ItemGUID;
                return true;
            case "BomParameter_RevisionGUID":
                value = DesignBomRowBinding.RevisionGUID;
                return true;
            case "BomParameter_Revision":
                value = DesignBomRowBinding.Revision;
                return true;
            case "BomParameter_Revision ID":
                value = DesignBomRowBinding.RevisionID;
                return true;
            case "BomParameter_Revision State":
                value = DesignBomRowBinding.RevisionState;
                return true;
            case "BomParameter_Revision Status":
                value = DesignBomRowBinding.RevisionStatus;
                return true;
        }

        value = null;
        return false;
    }

    private bool TryToGetTaskBindingProperty(string name, out string? value)
    {
        switch (name)
        {
            // Task names are claimed even without a task binding, in which case the value is null.
            // There is no setter route for them.
            case "LwTaskHrid":
                value = TaskBinding?.Hrid;
                return true;
            case "LwTaskId":
                value = TaskBinding?.Id.Value;
                return true;
        }

        value = null;
        return false;
    }

    public string GetDisplayNumberFormat()
    {
        // Without a requirements binding the plain Number is returned, which may be null. With a
        // binding, the HRID is shown alone when there is no thread number and is otherwise joined
        // to it. Example: HRID "REQ-12" and thread number "3" give "REQ-12 #3".
        if (RequirementsBinding == null)
            return Number;

        if (string.IsNullOrEmpty(RequirementsBinding.RequirementThreadNo))
            return RequirementsBinding.RequirementHrid;

        return RequirementsBinding.RequirementHrid + " " + ThreadNumberPlaceholder + RequirementsBinding.RequirementThreadNo;
    }

    public string GetThreadNumber()
    {
        // Prefers the requirement thread number. It falls back to Number when there is no
        // requirements binding or when AsNullIfEmpty yields null for that number.
        return RequirementsBinding?.RequirementThreadNo.AsNullIfEmpty() ?? Number;
    }
}
