/*
 * Contract for one task provider used by comments. It covers display name, icon and comment length
 * limit, project status, user authorization, user and task search, task field and comment edits,
 * and general tasks. It also inherits Subscribe and Unsubscribe from INotificationSubscriber.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.Comments.Contracts.Model;

namespace Melnotro.Comments.Contracts.DataProvider
{
    public interface IProjectTasksProvider : INotificationSubscriber
    {
        string DisplayName { get; }
        string ProviderIcon { get; }
        int MaxCommentLength { get; }

        /// <summary>
        /// allowCached lets the caller accept a cached status, and the ValueTask may complete
        /// synchronously.
        /// </summary>
        ValueTask<ProjectTasksStatus> GetProjectStatus(bool allowCached);
        Task AuthorizeUser();
        Task<List<UserProfileInfo>> SearchUsers(string query);
        Task<List<SearchItemModel>> SearchTasks(string query);
        /// <summary>
        /// issueType defaults to null, so it can be left out.
        /// </summary>
        ValueTask<List<PropertyDefinitionModel>> GetTaskPropertyDefinitions(AnnotationID annotationId, string issueType = null);
        void OpenTaskPage(TaskBindingModel taskBinding);
        Task UpdateTaskField(TaskID taskId, string fieldName, PropertyModel fieldValue);
        Task<CommentThread> CreateTaskThread(CommentThread commentThread);
        Task<AnnotationModel[]> GetGeneralTasks();
        Task DeleteGeneralTask(TaskID taskId);
        Task AddTaskComment(TaskID taskId, AnnotationItemsList<ContentBlockModel> commentContent);
        Task UpdateTaskComment(TaskID taskId, CommentID commentId, AnnotationItemsList<ContentBlockModel> commentContent);
        Task DeleteTaskComment(TaskID taskId, CommentID commentId);
    }
}
