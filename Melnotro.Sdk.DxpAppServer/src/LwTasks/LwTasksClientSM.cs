/*
 * Builds URLs under <serviceUrl>/v<version>/projects/<project> for a project's light-weight tasks
 * and sends each request through JsonRestCall with both the session id and the global session id.
 * Each public method is a single call. Project and Task build the paths, and every id segment is
 * escaped. Task changes go as JSON patch operations, task messages as LwTaskMessageModel bodies,
 * and deletions carry no body. A refused call surfaces as a FaultException when the returned task
 * is awaited.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Melnotro.Sdk.DxpAppServer.Contracts.Comments.DTO;
using Melnotro.Sdk.DxpAppServer.Contracts.LwTasks;

namespace Melnotro.Sdk.DxpAppServer.LwTasks
{
    /// <summary>
    /// Client of the light-weight tasks service (REST, JSON): a project's general tasks, their
    /// fields and messages and the project's statuses and priorities, in the sessions each call names.
    /// </summary>
    public class LwTasksClientSM
    {
        private readonly string serviceUrl;
        private readonly string version;

        public LwTasksClientSM(string serviceUrl, string version)
        {
            // Trailing slashes are trimmed so "/v" is appended without a double slash; a null
            // serviceUrl throws here.
            this.serviceUrl = serviceUrl.TrimEnd('/');
            this.version = version;
        }

        public string SessionId { get; set; }

        public Task<LwTasksMetaInfo> GetProjectLwTaskMetainfoAsync(string globalSessionId, string sessionId, string projectGuid)
            => JsonRestCall.SendAsync<LwTasksMetaInfo>(HttpMethod.Get, Project(projectGuid) + "/metainfo", sessionId, null, globalSessionId);

        /// <summary>
        /// The flag becomes a lowercase query value, for example
        /// ".../projects/p/tasks?includeMessages=false".
        /// </summary>
        public Task<List<LwTaskWithMessagesModel>> GetGeneralTasksAsync(string globalSessionId, string sessionId, string projectGuid, bool includeMessages)
            => JsonRestCall.SendAsync<List<LwTaskWithMessagesModel>>(HttpMethod.Get, Project(projectGuid) + "/tasks?includeMessages=" + (includeMessages ? "true" : "false"), sessionId, null, globalSessionId);

        public Task DeleteGeneralTaskAsync(string globalSessionId, string sessionId, string projectGuid, string taskGuid)
            => JsonRestCall.SendAsync<object>(HttpMethod.Delete, Task(projectGuid, taskGuid), sessionId, null, globalSessionId);

        /// <summary>
        /// Only patch.Operations is sent, as a bare JSON array.
        /// </summary>
        public Task UpdateProjectLwTaskAsync(string globalSessionId, string sessionId, string projectGuid, string taskGuid, DTOJsonPatchDocument patch)
            => JsonRestCall.SendAsync<object>(new HttpMethod("PATCH"), Task(projectGuid, taskGuid), sessionId, patch.Operations, globalSessionId);

        public Task AddCommentMessageToTaskAsync(string globalSessionId, string sessionId, string projectGuid, string taskGuid, LwTaskMessageModel message)
            => JsonRestCall.SendAsync<object>(HttpMethod.Post, Task(projectGuid, taskGuid) + "/messages", sessionId, message, globalSessionId);

        /// <summary>
        /// The message's own Guid picks the URL and the whole message is the PUT body; a null Guid
        /// escapes to empty, so the path ends in "/messages/".
        /// </summary>
        public Task UpdateTaskCommentMessageAsync(string globalSessionId, string sessionId, string projectGuid, string taskGuid, LwTaskMessageModel message)
            => JsonRestCall.SendAsync<object>(HttpMethod.Put, Task(projectGuid, taskGuid) + "/messages/" + JsonRestCall.Escape(message.Guid), sessionId, message, globalSessionId);

        public Task DeleteTaskCommentMessageAsync(string globalSessionId, string sessionId, string projectGuid, string taskGuid, string messageGuid)
            => JsonRestCall.SendAsync<object>(HttpMethod.Delete, Task(projectGuid, taskGuid) + "/messages/" + JsonRestCall.Escape(messageGuid), sessionId, null, globalSessionId);

        private string Project(string projectGuid) => $"{serviceUrl}/v{version}/projects/{JsonRestCall.Escape(projectGuid)}";

        /// <summary>
        /// Named Task, so inside this class a call Task(...) means this URL builder, while Task as
        /// a return type still names System.Threading.Tasks.Task. For example, project "p" and task
        /// "t" give ".../projects/p/tasks/t".
        /// </summary>
        private string Task(string projectGuid, string taskGuid) => Project(projectGuid) + "/tasks/" + JsonRestCall.Escape(taskGuid);
    }
}
