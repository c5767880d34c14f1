/*
 * Defines the internal contract the comments data provider uses to reach an annotation service. It
 * covers user settings, comment threads and their comments, design screenshots, image attachments
 * and task providers. Reads and writes mostly return Tasks, while settings updates, provider
 * lookups and lifecycle calls are synchronous.
 */
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Model;

namespace Melnotro.Comments.DataProvider.API
{
    internal interface IApiProxy
    {
        bool IsReady { get; }
        bool IsNativeAnnotationAPI { get; }
        Task<List<UserSetting>> GetUserSettings();
        void UpdateUserSetting(UserSetting[] userSettings);

        Task<List<AnnotationModel>> GetCommentThreads();
        Task<AnnotationModel> GetCommentThread(AnnotationID threadId);

        Task<AnnotationModel> CreateCommentThread(CommentThread commentThread);
        /// <summary>
        /// The thread argument defaults to null, and the result is a CommentThread rather than an
        /// AnnotationModel.
        /// </summary>
        Task<CommentThread> CreateGeneralTask(TaskProvider taskProvider, CommentThread? commentThread = null);
        Task<AnnotationModel> CreateCommentThread(EntityID entityId, CommentThread commentThread);
        /// <summary>
        /// The name sequence lets callers pass which fields of the thread the update covers.
        /// </summary>
        Task UpdateCommentThread(CommentThread commentThread, IEnumerable<string> filedNames);
        Task DeleteCommentThread(AnnotationID threadId);

        Task CreateComment(EntityID entityId, AnnotationID threadId, Comment comment);
        Task CreateComment(AnnotationID threadId, AnnotationItemsList<ContentBlockModel> commentContent);
        Task UpdateComment(AnnotationID threadId, CommentID commentId, AnnotationItemsList<ContentBlockModel> commentContent);
        Task DeleteComment(AnnotationID threadId, CommentID commentId);

        /// <summary>
        /// The result is nullable, so callers must handle a null byte array.
        /// </summary>
        Task<byte[]?> GetDesignScreenshot(string screenshotUrl);

        Task<string> UploadImageAttachment(AnnotationID threadId, string imageData);

        List<TaskProvider> GetTaskProviders();

        IProjectTasksProvider GetTaskProvider(TaskProvider providerType);

        void Cleanup();
        void ReSubscribeNotifications();
        bool GetHasReadAccessOnProject();
    }
}
