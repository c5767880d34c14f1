/*
 * Implements the task repository over a single light-weight task client. Each remote method sends
 * the global session id, the caller's session id and the entity id value, and maps any returned
 * DTOs to adapter models. Every remote call goes through ApiErrorGuard.Run, and the two reads also
 * pass HttpStatusCode.Unauthorized to it. Each method first writes the caller's session id onto
 * the shared client. Searches, thread creation, account linking and project status are answered
 * locally with no service call.
 */
using Melnotro.Comments.Utils;
using Melnotro.Comments.DataProvider.API.Tasks.Adapters;
using Melnotro.Comments.Helpers;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Sdk.DxpAppServer.LwTasks;
using Melnotro.Sdk.DxpAppServer.Contracts.LwTasks;
using Melnotro.Sdk.DxpAppServer.Contracts.Comments;
using System.Net;
using System.Threading.Tasks;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Sdk.DxpAppServer.Contracts.Comments.DTO;

namespace Melnotro.Comments.DataProvider.API.Tasks;

internal class ProjectLwTaskRepository : ITasksRepository
{
    /// <summary>
    /// Created once per repository and shared by every method, so its SessionId holds whichever
    /// session id was written last.
    /// </summary>
    private readonly LwTasksClientSM client;

    public ProjectLwTaskRepository(string serviceUrl, string apiVersion)
    {
        client = new LwTasksClientSM(serviceUrl, apiVersion);
    }

    public async Task<List<PropertyDefinitionModel>> GetTaskPropertyDefinitions(string sessionId, EntityID entityId,
        string source, AnnotationID annotationId, string issueType)
    {
        client.SessionId = sessionId;
        // When the guarded call yields null, the null-conditional below makes the method return
        // null rather than an empty list.
        var metaInfo = await ApiErrorGuard.Run(
            () => client.GetProjectLwTaskMetainfoAsync(DxpHelper.GetGlobalSessionID(), sessionId, entityId.Value),
            HttpStatusCode.Unauthorized);

        return metaInfo?.ToAdapterModel();
    }

    public async Task<List<AnnotationModel>> GetGeneralTasks(string sessionId, EntityID entityId, bool includeMessages)
    {
        client.SessionId = sessionId;
        var tasks = await ApiErrorGuard.Run(
            () => client.GetGeneralTasksAsync(DxpHelper.GetGlobalSessionID(), sessionId, entityId.Value,
                includeMessages), HttpStatusCode.Unauthorized);

        // A null task list is turned into an empty sequence, so this returns an empty list and
        // never null.
        return tasks.AsEmptyIfNull().Select(task => task.ToAdapterModel()).ToList();
    }

    public Task DeleteGeneralTask(string sessionId, EntityID entityId, TaskID taskId)
    {
        client.SessionId = sessionId;
        return ApiErrorGuard.Run(() => client.DeleteGeneralTaskAsync(DxpHelper.GetGlobalSessionID(), sessionId, entityId.Value, taskId.Value));
    }

    public Task UpdateGeneralTaskField(string sessionId, EntityID entityId, TaskID taskId, AnnotationPropertiesDictionary updateData)
    {
        client.SessionId = sessionId;
        // The patch gets one replace operation per entry in updateData, keyed by the entry's key
        // and valued by its UpdateValueString; an empty dictionary sends a patch with no
        // operations.
        DTOJsonPatchDocument patchDocument = new();
        foreach (var data in updateData)
            patchDocument.ReplaceProperty(data.Key, data.Value.UpdateValueString);

        return ApiErrorGuard.Run(() => client.UpdateProjectLwTaskAsync(DxpHelper.GetGlobalSessionID(), sessionId, entityId.Value, taskId.Value, patchDocument));
    }

    public Task AddCommentMessageToTask(string sessionId, EntityID entityId, TaskID taskId, Comment commentModel)
    {
        client.SessionId = sessionId;
        var lwtaskMessage = commentModel.ToNewLwTaskCommentDTO();
        return ApiErrorGuard.Run(() => client.AddCommentMessageToTaskAsync(DxpHelper.GetGlobalSessionID(), sessionId, entityId.Value, taskId.Value, lwtaskMessage));
    }

    public Task UpdateTaskCommentMessage(string sessionId, EntityID entityId, TaskID taskId, Comment commentModel)
    {
        client.SessionId = sessionId;
        // Updating builds the same DTO as adding, through ToNewLwTaskCommentDTO.
        var lwtaskMessage = commentModel.ToNewLwTaskCommentDTO();
        return ApiErrorGuard.Run(() => client.UpdateTaskCommentMessageAsync(DxpHelper.GetGlobalSessionID(), sessionId, entityId.Value, taskId.Value, lwtaskMessage));
    }

    public Task DeleteTaskCommentMessage(string sessionId, EntityID entityId, TaskID taskId, CommentID commentId)
    {
        client.SessionId = sessionId;
        return ApiErrorGuard.Run(() => client.DeleteTaskCommentMessageAsync(DxpHelper.GetGlobalSessionID(), sessionId, entityId.Value, taskId.Value, commentId.Value));
    }

    public Task<List<SearchItemModel>> SearchTasks(string sessionId, EntityID entityId, string source, string query)
    {
        // No service call is made; source and query are ignored and the result is always an empty
        // list.
        return Task.FromResult(new List<SearchItemModel>());
    }

    public Task<AnnotationModel> CreateTaskThread(string sessionId, EntityID entityId, CommentThread commentThread)
    {
        // Always completes with null, so callers must handle a missing thread model.
        return Task.FromResult<AnnotationModel>(null);
    }

    public Task<List<UserProfileInfo>> SearchUsers(string sessionId, EntityID entityId, string source, string query)
    {
        return Task.FromResult(Enumerable.Empty<UserProfileInfo>().ToList());
    }

    public Task LinkUserAccount(string sessionId)
    {
        return Task.CompletedTask;
    }

    public Task<ProjectTasksStatus> GetProjectStatus(string sessionId, EntityID entityId)
    {
        // Both flags are set to true without any check against the service or the session.
        return Task.FromResult(new ProjectTasksStatus
        {
            IsProjectAuthorized = true,
            IsUserAuthorized = true,
        });
    }
}
