/*
 * Asynchronous access to annotations, comments, user settings and images. Every member except
 * GetDesignScreenshot takes a session ID and an EntityID first. Annotation-level calls add an
 * AnnotationID, and comment-level calls add a CommentID or a Comment as well.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.Comments.Contracts.Model;

namespace Melnotro.Comments.Contracts.DataProvider
{
    public interface ICommentsRepository
    {
        Task<List<AnnotationSourceMetadata>> GetSourcesMetadata(string sessionId, EntityID entityId);
        /// <summary>
        /// The query parameter defaults to null, so callers can leave it out.
        /// </summary>
        Task<List<AnnotationModel>> GetCommentThreads(string sessionId, EntityID entityId, string query = null);
        Task<AnnotationModel> CreateAnnotation(string sessionId, EntityID entityId, CommentThread commentThread);
        Task<AnnotationModel> GetCommentThread(string sessionId, EntityID entityId, AnnotationID annotationId);
        Task<AnnotationCommentModel> GetComment(string sessionId, EntityID entityId, AnnotationID annotationId, CommentID commentId);
        Task<AnnotationModel> CreateCommentThread(string sessionId, EntityID entityId, CommentThread commentThread);
        Task<AnnotationCommentModel> CreateComment(string sessionId, EntityID entityId, AnnotationID annotationId, Comment comment);
        /// <summary>
        /// The update and delete calls return a bare Task, so a caller learns only whether they
        /// completed or failed, not the stored result. This one takes a dictionary of changed
        /// properties instead of a whole thread.
        /// </summary>
        Task UpdateCommentThread(string sessionId, EntityID entityId, AnnotationID annotationId, AnnotationPropertiesDictionary patchData);
        Task UpdateComment(string sessionId, EntityID entityId, AnnotationID annotationId, Comment comment);
        Task DeleteCommentThread(string sessionId, EntityID entityId, AnnotationID annotationId);
        Task DeleteComment(string sessionId, EntityID entityId, AnnotationID annotationId, CommentID commentId);

        Task<List<UserSetting>> GetUserSettings(string sessionId, EntityID entityId);
        /// <summary>
        /// Returns void rather than a Task, so callers cannot await this update or observe its
        /// failure.
        /// </summary>
        void UpdateUserSetting(string sessionId, EntityID entityId, UserSetting[] setting);
        Task<byte[]> GetDesignScreenshot(string url);
        Task<string> UploadImageAttachment(string sessionId, EntityID entityId, AnnotationID annotationId, string imageData);
    }
}
