/*
 * Wraps a comment thread model in the ICommentThread interface, where each getter and setter reads
 * or writes the wrapped thread through AdaptedObject. Some values change shape as they cross: the
 * resolved flag becomes an integer status, dates become OLE Automation doubles, and string ids
 * become strict ids. Assignee lookups go through the injected user manager service for the
 * injected project, run synchronously, and the last resolved profile is cached in a field.
 * Subclasses supply Clone for their own thread type.
 */
using System;
using System.Linq;
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Contracts.Services;
using Melnotro.Comments.Helpers;
using Melnotro.Dxp.Classes;
using Rt_Comments.Interfaces;

namespace Melnotro.Comments.ServerModule.Adapters;

internal abstract class CommentThreadAdapter<T> : AdapterBase<T>,
    ICommentThread
    where T : CommentThread
{
    /// <summary>
    /// Cache of the last assignee profile; GetAssignedTo reuses it while its user id still matches
    /// the thread's AssignedTo value.
    /// </summary>
    private IUserProfile assignedTo;

    public abstract ICommentThread Clone();

    /// <summary>
    /// The project info and user manager service are kept so that assignee lookups and subclass
    /// clones can reuse them.
    /// </summary>
    public CommentThreadAdapter(T adaptedObject, IProjectInfo projectInfo,
        IUserManagerService userManagerService) : base(adaptedObject)
    {
        ProjectInfo = projectInfo;
        UserManagerService = userManagerService;
    }


    protected IProjectInfo ProjectInfo { get; }
    protected IUserManagerService UserManagerService { get; }

    #region ICommentThread

    public void AddOrSetExtraProperty(string name, string value)
    {
        AdaptedObject.AddOrSetExtraProperty(name, value);
    }

    public string GetExtraProperty(string name)
    {
        return AdaptedObject.GetExtraProperty(name);
    }

    public string GetThreadId()
    {
        return AdaptedObject.Guid;
    }

    public void SetThreadId(string value)
    {
        AdaptedObject.Id = StrictIDFactory.ToStrictID<AnnotationID>(value);
    }

    public string GetEntityId()
    {
        return AdaptedObject.EntityId.Value;
    }

    public void SetEntityId(string value)
    {
        AdaptedObject.EntityId = StrictIDFactory.ToStrictID<EntityID>(value);
    }

    public string GetDocumentUniqueId()
    {
        return AdaptedObject.DocumentUniqueId;
    }

    public void SetDocumentUniqueId(string value)
    {
        AdaptedObject.DocumentUniqueId = value;
    }

    /// <summary>
    /// Status 0 means resolved and 1 means unresolved.
    /// </summary>
    public int GetStatus()
    {
        return AdaptedObject.IsResolved ? 0 : 1;
    }

    public void SetStatus(int value)
    {
        // Only 0 marks the thread resolved; any other value, such as 2, clears the flag, so
        // GetStatus then returns 1.
        AdaptedObject.IsResolved = value == 0;
    }

    public string GetText()
    {
        return AdaptedObject.Content.AsPlainText();
    }

    public void SetText(string value)
    {
        AdaptedObject.SetTextContent(value);
    }

    public string GetNumber()
    {
        return AdaptedObject.GetDisplayNumberFormat();
    }

    public void SetNumber(string value)
    {
        AdaptedObject.Number = value;
    }

    public string GetThreadNumber()
    {
        return AdaptedObject.GetThreadNumber();
    }

    public string GetAuthorUniqueId()
    {
        return AdaptedObject.AuthorUniqueId;
    }

    public void SetAuthorUniqueId(string value)
    {
        AdaptedObject.AuthorUniqueId = value;
    }

    public bool GetIsClosed()
    {
        return AdaptedObject.IsClosed;
    }

    public bool GetIsNew()
    {
        return AdaptedObject.IsNew;
    }

    public void SetIsClosed(bool value)
    {
        AdaptedObject.IsClosed = value;
    }

    public TCommentThreadKind GetKind()
    {
        return AdaptedObject.Kind;
    }

    public void SetKind(TCommentThreadKind value)
    {
        AdaptedObject.Kind = value;
    }

    public string GetCreatedBy()
    {
        return AdaptedObject.CreatedBy;
    }

    /// <summary>
    /// Replaces the whole creator info with a new profile that carries only the user id.
    /// </summary>
    public void SetCreatedBy(string value)
    {
        AdaptedObject.CreatedByUserInfo = new UserProfileInfo
        {
            UserID = value
        };
    }

    /// <summary>
    /// Returns an OLE Automation date: whole days plus the fraction of a day, so 0.5 more is twelve
    /// hours later.
    /// </summary>
    public double GetCreatedAt()
    {
        return AdaptedObject.CreatedAt.ToOADate();
    }

    public void SetCreatedAt(double value)
    {
        AdaptedObject.CreatedAt = DateTime.FromOADate(value);
    }

    public string GetModifiedBy()
    {
        return AdaptedObject.ModifiedBy;
    }

    /// <summary>
    /// Replaces the whole modifier info with a new profile that carries only the user id.
    /// </summary>
    public void SetModifiedBy(string value)
    {
        AdaptedObject.ModifiedByUserInfo = new UserProfileInfo
        {
            UserID = value
        };
    }

    public double GetModifiedAt()
    {
        return AdaptedObject.ModifiedAt.ToOADate();
    }

    public void SetModifiedAt(double value)
    {
        AdaptedObject.ModifiedAt = DateTime.FromOADate(value);
    }

    /// <summary>
    /// Returns null when no assignee is set or the lookup finds nobody. Otherwise it returns the
    /// cached adapter if its id matches, or it fetches the profile and caches the first result.
    /// </summary>
    public IUserProfile GetAssignedTo()
    {
        string assignedToGuid = AdaptedObject.AssignedTo;
        if (string.IsNullOrEmpty(assignedToGuid))
        {
            return null;
        }

        // string.Equals is ordinal and case-sensitive, so ids that differ only in case cause a new
        // lookup.
        if (string.Equals(assignedTo?.GetUserId(), assignedToGuid))
        {
            return assignedTo;
        }

        // Blocks on the async service call so the synchronous interface can return a profile.
        var profiles = AsyncHelper.RunSync(() => UserManagerService.GetUsersInfoByID(new[] { assignedToGuid },
            ProjectInfo));
        if (profiles.IsNullOrEmpty())
        {
            // On an empty result the earlier cache is left as it was.
            return null;
        }

        assignedTo = new UserProfileAdapter(profiles.First());
        return assignedTo;
    }

    public string GetAssignedToId()
    {
        return AdaptedObject.AssignedTo;
    }

    public void GetComments(out ICommentList comments)
    {
        throw new NotImplementedException();
    }

    #endregion
}
