/*
 * Manages one project's link to a requirements block on a remote service, along with the comment
 * threads and tasks that reference requirements. Before each service call it reads the per-project
 * session id and the portal's global session handle, and it skips the call when either is missing.
 * It creates the repository lazily and caches the most recently fetched linked block. That cache
 * serves item lookups and decides whether status changes raise an event. A single pending item,
 * set before a comment or task is started, is handed out once through GetRequirementsItemToPlace.
 * Three events tell listeners about link, thread and verification changes.
 */
namespace Melnotro.Requirements.DataProvider.DataProvider;

using Melnotro.Dxp.Classes;
using Melnotro.Requirements.Client;
using Melnotro.Requirements.Contracts.Events;
using Melnotro.Requirements.Contracts.Helpers;
using Melnotro.Requirements.Contracts.ID;
using Melnotro.Requirements.Contracts.Interfaces;
using Melnotro.Requirements.Contracts.Models;
using Melnotro.Requirements.DataProvider.Repositories;
using Rt_Comments.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using DXP;
/// <summary>
/// DataProviderFactory supplies projectInfo as a named parameter, and the container supplies the
/// proxy.
/// </summary>
internal class RequirementsDataProvider(IProjectInfo projectInfo, IDxpServerManagersProxy dxpServerManagersProxy) : IRequirementsDataProvider
{
    private readonly IProjectInfo projectInfo = projectInfo;
    
    private readonly IDxpServerManagersProxy dxpServerManagersProxy = dxpServerManagersProxy;

    /// <summary>
    /// When the service URL is empty the factory returns null, so this field stays null and each
    /// later access of Repository calls the factory again.
    /// </summary>
    private IRequirementsRepository? repository;
    /// <summary>
    /// Set by GetLinkedRequirements, and cleared by Cleanup or by OnRequirementsChanged when it
    /// receives an id with no value.
    /// </summary>
    private RequirementBlockModel? linkedRequirementsBlock;
    /// <summary>
    /// Set by PlaceRequirementComment or CreateRequirementTask, then read and cleared by
    /// GetRequirementsItemToPlace.
    /// </summary>
    private RequirementItemModel? requirementToPlace;

    public event EventHandler<RequirementsChangedArgs>? RequirementsLinkChanged;
    
    public event EventHandler<RequirementThreadsChangedArgs>? RequirementThreadsChanged;

    public event EventHandler<RequirementVerificationChangedArgs>? RequirementVerificationChanged;

    public IRequirementsRepository? Repository => repository ?? (repository = RepositoryFactory.Create(dxpServerManagersProxy));

    public void Cleanup()
    {
        requirementToPlace = null;
        linkedRequirementsBlock = null;
    }

    /// <summary>
    /// The user first picks a block; if the undefined id comes back, the user cancelled and the
    /// method stops. The change event is raised only after the awaited link request finishes.
    /// </summary>
    public async void LinkRequirementBlock()
    {
        RequirementID selectedBlockId = dxpServerManagersProxy.SelectRequirementsBlock();

        if (selectedBlockId.Equals(dxpServerManagersProxy.UndefinedBlockId))
            return;

        if (!GuardSessionId(out var sessionId, out var globalSessionId))
            return;
        
        await Repository.LinkRequirements(sessionId, globalSessionId, projectInfo.ID, selectedBlockId);
        OnRequirementsChanged(selectedBlockId);
    }

    /// <summary>
    /// Unlike LinkRequirementBlock, this method raises no link-change event itself.
    /// </summary>
    public Task UnLinkRequirementBlock()
    {
        if (!GuardSessionId(out var sessionId, out var globalSessionId))
            return Task.CompletedTask;

        return Repository.UnlinkRequirements(sessionId, globalSessionId, projectInfo.ID);
    }

    /// <summary>
    /// An id without a value means the project is no longer linked, so the cached block is dropped.
    /// The event is raised in both cases.
    /// </summary>
    public void OnRequirementsChanged(RequirementID newBlockID)
    {
        if (!newBlockID.HasValue)
        {
            linkedRequirementsBlock = null;
        }

        RequirementsLinkChanged?.Invoke(this, new RequirementsChangedArgs(projectInfo.ID, newBlockID));
    }

    public void OnRequirementThreadsChanged(RequirementID[] itemIds)
    {
        RequirementThreadsChanged?.Invoke(this, new RequirementThreadsChangedArgs(itemIds));
    }

    /// <summary>
    /// The mapping is fetched first, and when the project has no mapping the requirements are not
    /// requested at all. A successful fetch overwrites the cache, and the cached block then carries
    /// the mapping.
    /// </summary>
    public async Task<RequirementBlockModel?> GetLinkedRequirements()
    {
        if (!GuardSessionId(out var sessionId, out var globalSessionId))
            return null;
        
        var requirementBlockMapping = await Repository.GetProjectRequirementMapping(sessionId, globalSessionId, projectInfo.ID);
        if (requirementBlockMapping == null)
            return null;

        linkedRequirementsBlock = await Repository.GetProjectRequirements(sessionId, globalSessionId, projectInfo.ID);
        if (linkedRequirementsBlock == null)
            return null;

        linkedRequirementsBlock.BlockMappingInfo = requirementBlockMapping;

        return linkedRequirementsBlock;
    }

    /// <summary>
    /// Succeeds only when both ids are non-null after AsNullIfEmpty. When Portal is null, the
    /// global id becomes null through the ?. operator. The null-forgiving operators only silence
    /// warnings, so the out values can still be null whenever false is returned.
    /// </summary>
    private bool GuardSessionId(out string sessionId, out string globalSessionId)
    {
        sessionId = dxpServerManagersProxy.GetSessionId(projectInfo).AsNullIfEmpty()!;
        globalSessionId = GlobalVars.Portal?.SessionHandle().AsNullIfEmpty()!;
        return sessionId != null && globalSessionId != null;
    }

    public void PlaceRequirementComment(RequirementItemModel model)
    {
        if (!GuardCommentsService(out var commentService))
            return;
        
        requirementToPlace = model;
        commentService.StartPlaceComment(string.Empty);
    }

    /// <summary>
    /// The finally block clears the field after the return value has been read, so each stored item
    /// is handed out once. A second call returns null until a new item is stored.
    /// </summary>
    public RequirementItemModel? GetRequirementsItemToPlace()
    {
        try
        {
            return requirementToPlace;
        }
        finally
        {
            requirementToPlace = null;
        }
    }

    /// <summary>
    /// Looks first in the cached linked block, comparing ids with SameText, and asks the service
    /// only on a miss. Items fetched this way are marked IsLinked = false.
    /// </summary>
    public RequirementItemModel? GetRequirementsItem(string itemID)
    {   
        if (string.IsNullOrEmpty(itemID))
            return null;
        
        var item = linkedRequirementsBlock?.Items.FirstOrDefault(item => item.Id.Value.SameText(itemID));
        
        if (item != null)
            return item;

        if (!GuardSessionId(out var sessionId, out var globalSessionId))
            return null;
        
        // Blocks the calling thread until the repository request completes.
        var runSync = AsyncHelper.RunSync(() => Repository.GetRequirementItemById(sessionId, globalSessionId, projectInfo.ID, itemID.ToStrictID<RequirementID>()));

        if (runSync == null)
            return null;

        runSync.IsLinked = false;

        return runSync;
    }

    public Task<RequirementItemModel?> SetStatusAsync(RequirementID requirementId, RequirementVerificationItemModel verificationItem)
    {
        if (!GuardSessionId(out var sessionId, out var globalSessionId))
            return Task.FromResult<RequirementItemModel?>(null);
        
        return Repository.StatusAsync(sessionId, globalSessionId, projectInfo.ID, requirementId, verificationItem.Id, verificationItem.Status, verificationItem.LastItemRunId);
    }

    /// <summary>
    /// The event fires only when the requirement is in the cached linked block. It carries the
    /// service result, which is null when the session guard failed.
    /// </summary>
    public RequirementItemModel? SetStatusSync(RequirementID requirementId, RequirementVerificationItemModel verificationItem)
    {
        var runSync = AsyncHelper.RunSync(() => SetStatusAsync(requirementId, verificationItem));

        if (linkedRequirementsBlock?.Items.FirstOrDefault(item => item.Id.Equals(requirementId)) != null)
        {
            RequirementVerificationChanged?.Invoke(this, new RequirementVerificationChangedArgs(runSync));
        }
        
        return runSync;
    }
    
    /// <summary>
    /// The comment service search runs on the thread pool. A null result gives an empty list, and
    /// null entries are skipped while each profile's fields are copied.
    /// </summary>
    public async Task<List<UserProfileInfo>> SearchUsers(string query)
    {
        if (!GuardCommentsService(out var commentService))
            return Enumerable.Empty<UserProfileInfo>().ToList();

        
        var userProfiles = await Task.Run(() => commentService.SearchUsers(query));
        if (userProfiles == null)
            return Enumerable.Empty<UserProfileInfo>().ToList();
        
        var list = new List<UserProfileInfo>();

        for (var i = 0; i < userProfiles.GetCount(); i++)
        {
            var p = userProfiles.GetItem(i);
            if (p == null) continue;
        
            var info = new UserProfileInfo()
            {
                ID = p.GetUserId(),
                GlobalUserID = p.GetGlobalUserId(),
                UserName = p.GetUserName(),
                FirstName = p.GetFirstName(),
                LastName = p.GetLastName(),
                EmailAddress = p.GetEmailAddress(),
                AvatarUrl = p.GetAvatarUrl(),
                DefaultIconBrush = p.GetDefaultIconBrush()
            };
            list.Add(info);
        }

        return list;
    }

    /// <summary>
    /// As in PlaceRequirementComment, the model is stored as the pending item before the comment
    /// service is asked to create the task.
    /// </summary>
    public void CreateRequirementTask(RequirementItemModel model, string assigneeId, string assignTaskComment)
    {
        if (!GuardCommentsService(out var commentService))
            return;
        
        requirementToPlace = model;
        commentService.CreateRequirementsTask(assigneeId, assignTaskComment);
    }

    /// <summary>
    /// As an iterator, this body runs only when the result is enumerated, so the comment-service
    /// check happens then rather than at call time.
    /// </summary>
    public IEnumerable<CommentThreadInfo> GetWhereUsed(RequirementID id)
    {
        if (!GuardCommentsService(out var commentService))
            yield break;

        var threads = commentService.GetPlacedRequirementThreads(projectInfo.ID.Value, id.Value);

        for (var i = 0; i < threads.GetCount(); i++)
        {
            var thread = threads.GetThread(i);
            // The thread's "LwTaskId" extra property, when present, identifies the task; otherwise
            // the thread's own id is used.
            var taskId = thread.GetExtraProperty("LwTaskId").AsNullIfEmpty() ?? thread.GetThreadId();

            yield return new CommentThreadInfo
            {
                ID = taskId.ToStrictID<AnnotationID>(),
                Number = thread.GetThreadNumber(),
                ResolveStatus = (ThreadResolveStatus)thread.GetStatus(),
                TaskHrid = thread.GetExtraProperty("LwTaskHrid"),
                IsNew = thread.GetIsNew()
            };
        }
    }

    public void ShowCommentThread(AnnotationID id)
    {
        if (!GuardCommentsService(out var commentService))
            return;

        commentService.ShowCommentThread(projectInfo.ID.Value, id.Value);
    }

    private bool GuardCommentsService(out ICommentService commentService)
    {
        // The null-forgiving operator only silences a warning; the null check on the next line is
        // the real test.
        commentService = dxpServerManagersProxy.GetCommentService()!;
        return commentService != null;
    }

    public void OpenRequirementApp()
    {
        if (!GuardSessionId(out var sessionId, out var globalSessionId))
            return;

        Repository.OpenRequirementApp(sessionId, globalSessionId);
    }
}
