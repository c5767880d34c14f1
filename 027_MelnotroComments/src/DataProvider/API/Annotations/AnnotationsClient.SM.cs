/*
 * Adapts the generated comments service client so that each annotation, attachment, comment and
 * user-setting request overridden here runs through a CallWrapper rather than being issued
 * directly. The constructor builds one wrapper per client instance and hands it delegates that
 * read and assign this client's SessionId, so the wrapper and the inherited request code share
 * that single property. Each override packs its arguments into a lambda that calls the base
 * implementation, and returns the task the wrapper gives back. Callers see the same signatures as
 * CommentsClient, so the class can be used wherever the base type is expected.
 */
using System.Collections.Generic;
using System.Net.Http;
using Melnotro.Comments.Utils;
using Melnotro.Services.Comments.Client;
using System.Threading.Tasks;

namespace Melnotro.Comments.DataProvider.API.Annotations
{
    internal class AnnotationsClientSM : CommentsClient
    {
        /// <summary>
        /// Created once in the constructor and reused by every overridden call, so any state the
        /// wrapper keeps spans all requests made through this instance.
        /// </summary>
        private readonly CallWrapper callWrapper;

        /// <summary>
        /// Callers supply only the service URL and HttpClient; the two remaining base parameters
        /// are fixed to empty strings for every instance.
        /// </summary>
        public AnnotationsClientSM(string serviceUrl, HttpClient httpClient) : base(serviceUrl, httpClient, string.Empty, string.Empty)
        {
            // Both delegates are closures over this instance, so the wrapper works on the live
            // SessionId property rather than a copy taken at construction: a value it assigns
            // during one call is what the next call reads.
            callWrapper = new CallWrapper(
                (() => SessionId),
                (sessionId => SessionId = sessionId));
        }

        //annotation functions
        public override Task<ICollection<SourceMetadata>> GetAvailableSourcesAsync(string entityId)
        {
            // The lambda must name base explicitly, because calling GetAvailableSourcesAsync
            // unqualified would dispatch back to this override and recurse without end. Wrapping
            // the call in a lambda also defers the request until the wrapper invokes it, instead
            // of starting it before the wrapper gets control.
            return callWrapper.ExecuteAsync(() => base.GetAvailableSourcesAsync(entityId));
        }

        public override Task<EntityAnnotations> GetEntityAnnotationsAsync(string entityId, string query)
        {
            return callWrapper.ExecuteAsync(() => base.GetEntityAnnotationsAsync(entityId, query));
        }

        public override Task<EntityAnnotationCreationResult> CreateEntityAnnotationAsync(string entityId, AnnotationCreateDTO dtoAnnotation)
        {
            return callWrapper.ExecuteAsync(() => base.CreateEntityAnnotationAsync(entityId, dtoAnnotation));
        }

        public override Task<EntityAnnotation> GetEntityAnnotationAsync(string entityId, string annotationId)
        {
            return callWrapper.ExecuteAsync(() => base.GetEntityAnnotationAsync(entityId, annotationId));
        }

        public override Task<ICollection<Binding>> UpsertAnnotationBindingAsync(string entityId, string annotationId, BindingDTO dto)
        {
            return callWrapper.ExecuteAsync(() => base.UpsertAnnotationBindingAsync(entityId, annotationId, dto));
        }

        public override Task<Attachment> UploadAnnotationAttachmentAsync(string entityId, string annotationId, Attachment dto)
        {
            return callWrapper.ExecuteAsync(() => base.UploadAnnotationAttachmentAsync(entityId, annotationId, dto));
        }

        public override Task<Attachment> UpdateAnnotationAttachmentAsync(string entityId, string annotationId, Attachment dto)
        {
            return callWrapper.ExecuteAsync(() => base.UpdateAnnotationAttachmentAsync(entityId, annotationId, dto));
        }

        public override Task<ICollection<DTOUserSetting>> GetUserSettingsAsync(string entityId)
        {
            return callWrapper.ExecuteAsync(() => base.GetUserSettingsAsync(entityId));
        }

        /// <summary>
        /// Unlike most overrides here this has no result value, so the task the wrapper returns
        /// only signals completion; RemoveAnnotationAsync and RemoveAnnotationCommentAsync follow
        /// the same shape.
        /// </summary>
        public override Task UpsertUserSettingsAsync(string entityId, IEnumerable<DTOUserSetting> dto)
        {
            return callWrapper.ExecuteAsync(() => base.UpsertUserSettingsAsync(entityId, dto));
        }

        public override Task<Attachment> UploadStandaloneAnnotationAttachmentAsync(string entityId, Attachment dto)
        {
            return callWrapper.ExecuteAsync(() => base.UploadStandaloneAnnotationAttachmentAsync(entityId, dto));
        }

        public override Task<ICollection<User>> GetSourceUsersAsync(string entityId, string source, string query)
        {
            return callWrapper.ExecuteAsync(() => base.GetSourceUsersAsync(entityId, source, query));
        }

        public override Task<ICollection<SearchItem>> SearchSourceItemsAsync(string entityId, string source, string query)
        {
            return callWrapper.ExecuteAsync(() => base.SearchSourceItemsAsync(entityId, source, query));
        }

        public override Task<ICollection<AnnotationProperty>> GetPropertyDefinitionForAnnotationAsync(string entityId, string source, string annotationId, string issueType)
        {
            return callWrapper.ExecuteAsync(() => base.GetPropertyDefinitionForAnnotationAsync(entityId, source, annotationId, issueType));
        }

        public override Task<EntityAnnotation> UpdateAnnotationPropertyAsync(string entityId, string annotationId, IDictionary<string, AnnotationProperty> updateDto)
        {
            return callWrapper.ExecuteAsync(() => base.UpdateAnnotationPropertyAsync(entityId, annotationId, updateDto));
        }

        public override Task RemoveAnnotationAsync(string entityId, string annotationId)
        {
            return callWrapper.ExecuteAsync(() => base.RemoveAnnotationAsync(entityId, annotationId));
        }

        /// <summary>
        /// Comment operations take the parent annotationId as well as the entity id, and the lambda
        /// forwards every argument unchanged to the base call.
        /// </summary>
        public override Task<Comment> CreateAnnotationCommentAsync(string entityId, string annotationId, CommentDTO dto)
        {
            return callWrapper.ExecuteAsync(() => base.CreateAnnotationCommentAsync(entityId, annotationId, dto));
        }

        public override Task<Comment> UpdateAnnotationCommentAsync(string entityId, string annotationId, string commentId, CommentDTO dto)
        {
            return callWrapper.ExecuteAsync(() => base.UpdateAnnotationCommentAsync(entityId, annotationId, commentId, dto));
        }

        public override Task RemoveAnnotationCommentAsync(string entityId, string annotationId, string commentId)
        {
            return callWrapper.ExecuteAsync(() => base.RemoveAnnotationCommentAsync(entityId, annotationId, commentId));
        }
   }
}
