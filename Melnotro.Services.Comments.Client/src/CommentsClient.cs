/*
 * Builds each request URL from the trimmed base URL and escaped path segments, then passes it to
 * one private SendAsync. That method serializes any body as JSON, adds the session headers, and
 * deserializes the reply. Every public call is virtual and just returns the task of that send; the
 * client awaits and caches nothing itself. The session values are read when each request is built,
 * so changing SessionId or GlobalSessionId affects later calls only.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Melnotro.Services.Comments.Client
{
    /// <summary>
    /// REST client (JSON) of the annotations service at its base URL, in the session set on it
    /// (SessionId, sent as the AFSSessionID authorization; the global session, when given, beside
    /// it). A call the service refuses throws an ApiException with its status and response.
    /// </summary>
    public class CommentsClient
    {
        private readonly string baseUrl;
        /// <summary>
        /// Supplied by the caller and never disposed here, so one HttpClient can serve several
        /// clients.
        /// </summary>
        private readonly HttpClient httpClient;

        public CommentsClient(string baseUrl, HttpClient httpClient, string sessionId, string globalSessionId)
        {
            this.baseUrl = (baseUrl ?? string.Empty).TrimEnd('/');
            this.httpClient = httpClient;
            SessionId = sessionId;
            GlobalSessionId = globalSessionId;
        }

        /// <summary>
        /// Sent on every request as "AFSSessionID " followed by this value. When it is null the
        /// header still goes out, with nothing after the scheme.
        /// </summary>
        public string SessionId { get; set; }

        /// <summary>
        /// Sent as X-Global-Session-Id only when not null or empty; otherwise the header is left
        /// off.
        /// </summary>
        public string GlobalSessionId { get; set; }

        public virtual Task<ICollection<SourceMetadata>> GetAvailableSourcesAsync(string entityId)
            => SendAsync<ICollection<SourceMetadata>>(HttpMethod.Get, Entity(entityId) + "/sources", null);

        /// <summary>
        /// A null query drops the query string entirely. An empty query still sends "?query=".
        /// </summary>
        public virtual Task<EntityAnnotations> GetEntityAnnotationsAsync(string entityId, string query)
            => SendAsync<EntityAnnotations>(HttpMethod.Get, Entity(entityId) + "/annotations" + Query("query", query), null);

        public virtual Task<EntityAnnotationCreationResult> CreateEntityAnnotationAsync(string entityId, AnnotationCreateDTO dtoAnnotation)
            => SendAsync<EntityAnnotationCreationResult>(HttpMethod.Post, Entity(entityId) + "/annotations", dtoAnnotation);

        public virtual Task<EntityAnnotation> GetEntityAnnotationAsync(string entityId, string annotationId)
            => SendAsync<EntityAnnotation>(HttpMethod.Get, Annotation(entityId, annotationId), null);

        public virtual Task<ICollection<Binding>> UpsertAnnotationBindingAsync(string entityId, string annotationId, BindingDTO dto)
            => SendAsync<ICollection<Binding>>(HttpMethod.Put, Annotation(entityId, annotationId) + "/bindings", dto);

        public virtual Task<Attachment> UploadAnnotationAttachmentAsync(string entityId, string annotationId, Attachment dto)
            => SendAsync<Attachment>(HttpMethod.Post, Annotation(entityId, annotationId) + "/attachments", dto);

        public virtual Task<Attachment> UpdateAnnotationAttachmentAsync(string entityId, string annotationId, Attachment dto)
            => SendAsync<Attachment>(HttpMethod.Put, Annotation(entityId, annotationId) + "/attachments", dto);

        public virtual Task<ICollection<DTOUserSetting>> GetUserSettingsAsync(string entityId)
            => SendAsync<ICollection<DTOUserSetting>>(HttpMethod.Get, Entity(entityId) + "/usersettings", null);

        /// <summary>
        /// The reply, if any, is deserialized as object and discarded, so only success or an
        /// ApiException reaches the caller.
        /// </summary>
        public virtual Task UpsertUserSettingsAsync(string entityId, IEnumerable<DTOUserSetting> dto)
            => SendAsync<object>(HttpMethod.Put, Entity(entityId) + "/usersettings", dto);

        public virtual Task<Attachment> UploadStandaloneAnnotationAttachmentAsync(string entityId, Attachment dto)
            => SendAsync<Attachment>(HttpMethod.Post, Entity(entityId) + "/attachments", dto);

        public virtual Task<ICollection<User>> GetSourceUsersAsync(string entityId, string source, string query)
            => SendAsync<ICollection<User>>(HttpMethod.Get, Source(entityId, source) + "/users" + Query("query", query), null);

        public virtual Task<ICollection<SearchItem>> SearchSourceItemsAsync(string entityId, string source, string query)
            => SendAsync<ICollection<SearchItem>>(HttpMethod.Get, Source(entityId, source) + "/items" + Query("query", query), null);

        /// <summary>
        /// Two optional parameters share one query string. Only the first one present may start
        /// with "?".
        /// </summary>
        public virtual Task<ICollection<AnnotationProperty>> GetPropertyDefinitionForAnnotationAsync(string entityId, string source, string annotationId, string issueType)
        {
            var query = Query("annotationId", annotationId);
            // When annotationId gave nothing, issueType keeps its "?". Otherwise it is swapped for
            // "&": annotationId "a1" and issueType "Bug" give "?annotationId=a1&issueType=Bug".
            // Values are escaped first, so a "?" inside them is already %3F and the Replace
            // touches only the separator. Both null give no query.
            query += (query.Length == 0 ? Query("issueType", issueType) : Query("issueType", issueType).Replace('?', '&'));
            return SendAsync<ICollection<AnnotationProperty>>(HttpMethod.Get, Source(entityId, source) + "/properties" + query, null);
        }

        /// <summary>
        /// PATCH is built from its method name, as a new HttpMethod instance.
        /// </summary>
        public virtual Task<EntityAnnotation> UpdateAnnotationPropertyAsync(string entityId, string annotationId, IDictionary<string, AnnotationProperty> updateDto)
            => SendAsync<EntityAnnotation>(new HttpMethod("PATCH"), Annotation(entityId, annotationId) + "/properties", updateDto);

        public virtual Task RemoveAnnotationAsync(string entityId, string annotationId)
            => SendAsync<object>(HttpMethod.Delete, Annotation(entityId, annotationId), null);

        public virtual Task<Comment> CreateAnnotationCommentAsync(string entityId, string annotationId, CommentDTO dto)
            => SendAsync<Comment>(HttpMethod.Post, Annotation(entityId, annotationId) + "/comments", dto);

        public virtual Task<Comment> UpdateAnnotationCommentAsync(string entityId, string annotationId, string commentId, CommentDTO dto)
            => SendAsync<Comment>(HttpMethod.Put, AnnotationComment(entityId, annotationId, commentId), dto);

        public virtual Task RemoveAnnotationCommentAsync(string entityId, string annotationId, string commentId)
            => SendAsync<object>(HttpMethod.Delete, AnnotationComment(entityId, annotationId, commentId), null);

        public virtual Task<Comment> GetAnnotationCommentAsync(string entityId, string annotationId, string commentId)
            => SendAsync<Comment>(HttpMethod.Get, AnnotationComment(entityId, annotationId, commentId), null);

        /// <summary>
        /// Sends a POST with no body, so the request has no Content at all.
        /// </summary>
        public virtual Task<UserMappingStartResponse> StartUserMappingAsync()
            => SendAsync<UserMappingStartResponse>(HttpMethod.Post, baseUrl + "/mapping/user", null);

        public virtual Task<UserMappingStatus> GetMappingStatusAsync()
            => SendAsync<UserMappingStatus>(HttpMethod.Get, baseUrl + "/mapping/user", null);

        public virtual Task<ProjectsMappingResponse> GetProjectsMappingAsync()
            => SendAsync<ProjectsMappingResponse>(HttpMethod.Get, baseUrl + "/mapping/projects", null);

        /// <summary>
        /// The id is escaped as one path segment: "a/b" becomes "a%2Fb". A null id gives an empty
        /// segment, so the URL ends in "/entities/".
        /// </summary>
        private string Entity(string entityId) => baseUrl + "/entities/" + Uri.EscapeDataString(entityId ?? string.Empty);

        private string Source(string entityId, string source) => Entity(entityId) + "/sources/" + Uri.EscapeDataString(source ?? string.Empty);

        private string Annotation(string entityId, string annotationId) => Entity(entityId) + "/annotations/" + Uri.EscapeDataString(annotationId ?? string.Empty);

        private string AnnotationComment(string entityId, string annotationId, string commentId)
            => Annotation(entityId, annotationId) + "/comments/" + Uri.EscapeDataString(commentId ?? string.Empty);

        /// <summary>
        /// Escaping the value keeps "&amp;", "=" and "?" inside it from splitting the query.
        /// </summary>
        private static string Query(string name, string value)
            => value == null ? string.Empty : "?" + name + "=" + Uri.EscapeDataString(value);

        private async Task<T> SendAsync<T>(HttpMethod method, string url, object body)
        {
            // Disposing the request also disposes any JSON content set on it, once the response
            // has been read.
            using (var message = new HttpRequestMessage(method, url))
            {
                if (body != null)
                    message.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
                // TryAddWithoutValidation skips the header parser, so the custom AFSSessionID
                // scheme is sent as written rather than checked or rejected.
                message.Headers.TryAddWithoutValidation("Authorization", "AFSSessionID " + SessionId);
                if (!string.IsNullOrEmpty(GlobalSessionId))
                    message.Headers.TryAddWithoutValidation("X-Global-Session-Id", GlobalSessionId);

                // ConfigureAwait(false) lets the continuation run off any captured synchronization
                // context, so a caller that blocks on the task does not deadlock on it.
                using (var response = await httpClient.SendAsync(message).ConfigureAwait(false))
                {
                    // The body is read before the status is checked, so a failed call still hands
                    // its response text to ApiException.
                    var text = response.Content == null ? string.Empty : await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // The exception's message is the reason phrase with the numeric status
                    // appended, for example "Not Found (404)".
                    if (!response.IsSuccessStatusCode)
                        throw new ApiException(response.ReasonPhrase, (int)response.StatusCode, text);
                    // An empty body yields default, which is null for these reference types, so a
                    // 204 reply to a delete returns without parsing anything.
                    return string.IsNullOrEmpty(text) ? default : JsonConvert.DeserializeObject<T>(text);
                }
            }
        }
    }
}
