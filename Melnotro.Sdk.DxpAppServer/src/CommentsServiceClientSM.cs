/*
 * Builds REST URLs under <serviceUrl>/v<version>/projects/<project> for a project's comment
 * threads, comments, user settings and images, and sends each request through JsonRestCall with
 * the session id the caller passes in. Every public method is a single call: the private builders
 * Project, Threads, Thread and Comment nest one inside the next, and each id segment is escaped.
 * Bodies are DTOs serialized as JSON, and answers are deserialized into the DTO type each method
 * returns. Methods that return a plain Task drop the answer. A refused call surfaces as a
 * FaultException when the returned task is awaited.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Melnotro.Sdk.DxpAppServer.Contracts.Comments.DTO;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// Client of the comments service (REST, JSON): a project's comment threads, their comments,
    /// images and the user's settings, in the session each call names.
    /// </summary>
    public class CommentsServiceClientSM
    {
        private readonly string serviceUrl;
        private readonly string version;

        public CommentsServiceClientSM(string serviceUrl, string version)
        {
            // Trailing slashes are trimmed so the builders can append "/v..." without doubling the
            // slash; for example "svc/" becomes "svc". A null serviceUrl throws here.
            this.serviceUrl = serviceUrl.TrimEnd('/');
            // Inserted after "v" in every path, so version "2" gives ".../v2/projects/...".
            this.version = version;
        }

        public string SessionId { get; set; }

        /// <summary>
        /// A null query adds nothing, but any other query, even an empty one, is escaped and
        /// appended: query "a b" gives ".../threads?query=a%20b".
        /// </summary>
        public Task<List<DTOCommentThread>> GetCommentThreads(string sessionId, string projectGuid, string query)
            => JsonRestCall.SendAsync<List<DTOCommentThread>>(HttpMethod.Get, Threads(projectGuid) + (query == null ? string.Empty : "?query=" + JsonRestCall.Escape(query)), sessionId, null);

        public Task<DTOCommentThread> GetCommentThread(string sessionId, string projectGuid, string threadGuid)
            => JsonRestCall.SendAsync<DTOCommentThread>(HttpMethod.Get, Thread(projectGuid, threadGuid), sessionId, null);

        public Task<DTOCommentThread> CreateCommentThread(string sessionId, string projectGuid, DTONewCommentThread thread)
            => JsonRestCall.SendAsync<DTOCommentThread>(HttpMethod.Post, Threads(projectGuid), sessionId, thread);

        /// <summary>
        /// Sends PATCH with only patch.Operations as the body, so the JSON is the operation array
        /// itself, not a wrapper object; a null patch throws before any request is made.
        /// </summary>
        public Task UpdateCommentThread(string sessionId, string projectGuid, string threadGuid, DTOJsonPatchDocument patch)
            => JsonRestCall.SendAsync<object>(new HttpMethod("PATCH"), Thread(projectGuid, threadGuid), sessionId, patch.Operations);

        public Task DeleteCommentThread(string sessionId, string projectGuid, string threadGuid)
            => JsonRestCall.SendAsync<object>(HttpMethod.Delete, Thread(projectGuid, threadGuid), sessionId, null);

        /// <summary>
        /// Text, mentions and images are wrapped in one new DTONewComment and posted to the
        /// thread's "/comments" collection.
        /// </summary>
        public Task<DTOComment> CreateComment(string sessionId, string projectGuid, string threadGuid, string text, DTOMentionOperation[] mentions, DTONewImage[] images)
            => JsonRestCall.SendAsync<DTOComment>(HttpMethod.Post, Thread(projectGuid, threadGuid) + "/comments", sessionId,
                new DTONewComment { Text = text, Mentions = mentions, Images = images });

        public Task<DTOComment> GetComment(string sessionId, string projectGuid, string threadGuid, string commentGuid)
            => JsonRestCall.SendAsync<DTOComment>(HttpMethod.Get, Comment(projectGuid, threadGuid, commentGuid), sessionId, null);

        /// <summary>
        /// Only Text is set, so the other DTONewComment fields go out in their default state in the
        /// PUT body.
        /// </summary>
        public Task UpdateComment(string sessionId, string projectGuid, string threadGuid, string commentGuid, string text)
            => JsonRestCall.SendAsync<object>(HttpMethod.Put, Comment(projectGuid, threadGuid, commentGuid), sessionId, new DTONewComment { Text = text });

        /// <summary>
        /// Same PUT as UpdateComment, but Mentions is filled in as well.
        /// </summary>
        public Task UpdateCommentWithMentions(string sessionId, string projectGuid, string threadGuid, string commentGuid, string text, DTOMentionOperation[] mentions)
            => JsonRestCall.SendAsync<object>(HttpMethod.Put, Comment(projectGuid, threadGuid, commentGuid), sessionId, new DTONewComment { Text = text, Mentions = mentions });

        public Task DeleteComment(string sessionId, string projectGuid, string threadGuid, string commentGuid)
            => JsonRestCall.SendAsync<object>(HttpMethod.Delete, Comment(projectGuid, threadGuid, commentGuid), sessionId, null);

        public Task<List<DTOUserSetting>> GetUserSettings(string sessionId, string projectGuid)
            => JsonRestCall.SendAsync<List<DTOUserSetting>>(HttpMethod.Get, Project(projectGuid) + "/usersettings", sessionId, null);

        /// <summary>
        /// The whole settings array is the PUT body on the project's "/usersettings" path.
        /// </summary>
        public Task UpsertUserSetting(string sessionId, string projectGuid, DTOUserSetting[] settings)
            => JsonRestCall.SendAsync<object>(HttpMethod.Put, Project(projectGuid) + "/usersettings", sessionId, settings);

        public Task<DTOImageUploadResponse> UploadImage(string sessionId, string projectGuid, DTOImageUploadRequest request)
            => JsonRestCall.SendAsync<DTOImageUploadResponse>(HttpMethod.Post, Project(projectGuid) + "/images", sessionId, request);

        /// <summary>
        /// Fetches the given URL as raw bytes with no Authorization header, unlike every other call
        /// in this class.
        /// </summary>
        public Task<byte[]> GetDesignScreenshotAsync(string url) => JsonRestCall.GetBytesAsync(url);

        /// <summary>
        /// With serviceUrl "svc", version "1" and project guid "p" this gives "svc/v1/projects/p";
        /// a null guid escapes to an empty segment instead of throwing.
        /// </summary>
        private string Project(string projectGuid) => $"{serviceUrl}/v{version}/projects/{JsonRestCall.Escape(projectGuid)}";

        private string Threads(string projectGuid) => Project(projectGuid) + "/threads";

        private string Thread(string projectGuid, string threadGuid) => Threads(projectGuid) + "/" + JsonRestCall.Escape(threadGuid);

        /// <summary>
        /// Extends the thread path, giving for example "svc/v1/projects/p/threads/t/comments/c".
        /// </summary>
        private string Comment(string projectGuid, string threadGuid, string commentGuid) => Thread(projectGuid, threadGuid) + "/comments/" + JsonRestCall.Escape(commentGuid);
    }
}
