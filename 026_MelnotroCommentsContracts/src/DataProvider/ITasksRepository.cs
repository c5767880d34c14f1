/*
 * Declares the asynchronous operations callers run against a task store. Every call takes a
 * session identifier, and all but account linking also take an entity identifier. Tasks come back
 * as annotation models and are created from comment threads, while comment messages are added,
 * updated and deleted per task through separate calls.
 */
using Melnotro.Comments.Contracts.Model;

namespace Melnotro.Comments.Contracts.DataProvider
{
    public interface ITasksRepository
    {
        /// <summary>
        /// The source, annotation and issue type are passed together with the entity, so a caller
        /// needs all three before it asks for a task's property definitions.
        /// </summary>
        Task<List<PropertyDefinitionModel>> GetTaskPropertyDefinitions(
            string sessionId, 
            EntityID entityId, 
            string source, 
            AnnotationID annotationId, 
            string issueType);
        
        Task UpdateGeneralTaskField(
            string sessionId,
            EntityID entityId,
            TaskID taskId,
            AnnotationPropertiesDictionary updateData);

        Task<AnnotationModel> CreateTaskThread(
            string sessionId,
            EntityID entityId,
            CommentThread commentThread);

        /// <summary>
        /// The includeMessages flag lets a caller choose whether comment messages come back with
        /// the tasks.
        /// </summary>
        Task<List<AnnotationModel>> GetGeneralTasks(
            string sessionId,
            EntityID entityId,
            bool includeMessages);

        Task DeleteGeneralTask(
            string sessionId,
            EntityID entityId,
            TaskID taskId);

        Task AddCommentMessageToTask(
            string sessionId,
            EntityID entityId,
            TaskID taskId,
            Comment comment);

        Task UpdateTaskCommentMessage(
            string sessionId,
            EntityID entityId,
            TaskID taskId,
            Comment comment);

        Task DeleteTaskCommentMessage(
            string sessionId,
            EntityID entityId,
            TaskID taskId,
            CommentID commentId);

        Task<List<SearchItemModel>> SearchTasks(
            string sessionId,
            EntityID entityId,
            string source,
            string query);

        Task<List<UserProfileInfo>> SearchUsers(
            string sessionId,
            EntityID entityId,
            string source,
            string query);

        Task LinkUserAccount(string sessionId);

        Task<ProjectTasksStatus> GetProjectStatus(string sessionId, EntityID entityId);
    }
}
