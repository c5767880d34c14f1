/*
 * Implements the comment and task repository interfaces on top of a generated REST client for an
 * annotations service. Most public methods set the session ID on the one shared client, convert
 * contract models to DTOs through adapter extension methods, send the request through
 * ApiErrorGuard.Run, and map the response back to adapter models, turning a null list into an
 * empty one. Comment threads and general tasks both map to annotations, so their ID values go to
 * the same private helpers and endpoints. Because SessionId is a property of the shared client
 * rather than a request argument, each method assigns it before issuing its call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.DataProvider.API.Annotations.Adapters;
using Melnotro.Comments.DataProvider.Serialization;
using Melnotro.Comments.Helpers;
using Melnotro.Comments.Utils;
using Melnotro.Dxp.Classes.Utils;
using Melnotro.Rest.Http;
using DXP;
using DTOAnnotationPropertiesDictionary = System.Collections.Generic.Dictionary<string, Melnotro.Services.Comments.Client.AnnotationProperty>;

namespace Melnotro.Comments.DataProvider.API.Annotations
{
	using AnnotationPropertyModel = Services.Comments.Client.AnnotationProperty;
	using AttachmentModel = Services.Comments.Client.Attachment;
	using CommentModel = Services.Comments.Client.Comment;

	// ReSharper disable once InconsistentNaming
	internal class AnnotationsRepository : ICommentsRepository, ITasksRepository
	{
		/// <summary>
		/// Name given to every image attachment uploaded through UploadImageAttachment.
		/// </summary>
		private const string AttachmentName = "image";

		/// <summary>
		/// Built once in the constructor and passed to the annotations client; GetDesignScreenshot
		/// also uses it directly, so both share the handler and default headers.
		/// </summary>
		private readonly HttpClient httpClient;

		/// <summary>
		/// Generated service client whose SessionId property is the state shared by all methods;
		/// the value set last is the one the next request uses.
		/// </summary>
		private readonly AnnotationsClientSM client;

		public AnnotationsRepository(string serviceUrl)
		{
            // The handler accepts gzip and deflate responses, sends requests through a proxy
            // chosen for the service URL, and checks server certificates with
            // CertificateCheck.Callback.
            var handler = new HttpClientHandler
			{
				AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate,
				Proxy = ProxyUtils.GetClientWebProxy(new Uri(serviceUrl), null),
				ServerCertificateCustomValidationCallback = CertificateCheck.Callback
			};
			httpClient = new HttpClient(handler);
            var productName = GlobalVars.Client.GetProductName();
            // Added to the default headers once, so every request from this HttpClient, including
            // screenshot downloads, carries the product name.
            httpClient.DefaultRequestHeaders.Add("User-Agent", productName);
            client = new AnnotationsClientSM(serviceUrl, httpClient);
		}

		public async Task<List<AnnotationSourceMetadata>> GetSourcesMetadata(string sessionId, EntityID entityId)
		{
			client.SessionId = sessionId;
			var sourcesMetadata = await ApiErrorGuard.Run(() => client.GetAvailableSourcesAsync(entityId.Value));

			// A null result from the guarded call becomes an empty list, so callers can always
			// enumerate the return value.
			return sourcesMetadata
				.AsEmptyIfNull()
				.Select(metadata => metadata.ToAdapterModel())
				.ToList();
		}

		public async Task<List<AnnotationModel>> GetCommentThreads(string sessionId, EntityID entityId, string query = null)
		{
			client.SessionId = sessionId;
			var projectAnnotations = await ApiErrorGuard.Run(() => client.GetEntityAnnotationsAsync(entityId.Value, query));
			// If there is no response object, the method returns a new empty list rather than
			// null.
			if (projectAnnotations == null)
			{
				return new List<AnnotationModel>(Enumerable.Empty<AnnotationModel>());
			}

			// Each annotation is mapped with entityId, so the adapter models carry the entity they
			// belong to.
			return projectAnnotations
				.Annotations
				.AsEmptyIfNull()
				.Select(annotation => annotation.ToAdapterModel(entityId))
				.ToList();
		}

		public Task<List<AnnotationModel>> GetGeneralTasks(string sessionId, EntityID entityId, bool includeMessages)
		{
			// No service call is made; the result is always an empty list, whatever the value of
			// includeMessages.
			return Task.FromResult(new List<AnnotationModel>(Enumerable.Empty<AnnotationModel>()));
		}

		public async Task<AnnotationModel> CreateAnnotation(string sessionId, EntityID entityId, CommentThread commentThread)
		{
			client.SessionId = sessionId;

			var dtoAnnotation = commentThread.ToNewAnnotationDTO();
			var result = await ApiErrorGuard.Run(() => client.CreateEntityAnnotationAsync(entityId.Value, dtoAnnotation));

			// A null response yields null, which CreateCommentThread uses to skip posting the
			// first comment.
			return result?.ToAdapterModel(entityId);
		}

		/// <summary>
		/// Sends two requests in order: first the annotation is created, then the thread's text and
		/// images are posted as its first comment using the new annotation's Id. If the annotation
		/// call returns null, no comment is sent and null is returned.
		/// </summary>
		public async Task<AnnotationModel> CreateCommentThread(string sessionId, EntityID entityId, CommentThread commentThread)
		{
			client.SessionId = sessionId;

			// 1. Create an annotation
			var newAnnotation = await CreateAnnotation(sessionId, entityId, commentThread);
			if (newAnnotation != null)
			{
				// 2. Create and add the annotation comment
				var newComment = CommentsFactory.CreateAnnotationComment(StrictIDFactory.Empty<CommentID>(), commentThread.Content);
				newComment.Content.Add(commentThread.Images);
				var createdComment = await CreateComment(sessionId, entityId, newAnnotation.Id, newComment);
				newAnnotation.Activities.Add(createdComment);
			}

			return newAnnotation;
		}

		/// <summary>
		/// A task thread is created as a bare annotation, with no first comment posted.
		/// </summary>
		public Task<AnnotationModel> CreateTaskThread(string sessionId, EntityID entityId, CommentThread commentThread)
		{
			return CreateAnnotation(sessionId, entityId, commentThread);
		}

		public async Task<AnnotationModel> GetCommentThread(string sessionId, EntityID entityId, AnnotationID annotationId)
		{
			client.SessionId = sessionId;
			var annotation = await ApiErrorGuard.Run(() => client.GetEntityAnnotationAsync(entityId.Value, annotationId.Value));
			return annotation?.ToAdapterModel(entityId);
		}

		public Task UpdateCommentThread(string sessionId, EntityID entityId, AnnotationID annotationId, AnnotationPropertiesDictionary updateData)
		{
			// Comment-thread updates and general-task field updates both end in
			// UpdateAnnotationProperties, with the annotation or task ID value as the annotation
			// ID.
			return UpdateAnnotationProperties(sessionId, entityId.Value, annotationId.Value, updateData);
		}

		public Task UpdateAnnotationBinding(string sessionId, EntityID entityId, AnnotationID annotationId, BindingModel binding)
		{
			client.SessionId = sessionId;
			// The binding model is converted and wrapped in BindingDTO, the body that the upsert
			// endpoint takes.
			var dto = new Services.Comments.Client.BindingDTO
			{
				Binding = binding.ToAnnotationsDTO()
			};
			return ApiErrorGuard.Run(() => client.UpsertAnnotationBindingAsync(entityId.Value, annotationId.Value, dto));
		}

		public Task UpdateAnnotationDrawingAttachment(string sessionId, EntityID entityId, AnnotationID annotationId, AttachmentContentBlockModel attachment)
		{
			client.SessionId = sessionId;
			var dto = attachment.ToAnnotationsDTO();

			return ApiErrorGuard.Run(() => client.UpdateAnnotationAttachmentAsync(entityId.Value, annotationId.Value, dto));
		}

		public Task UpdateGeneralTaskField(string sessionId, EntityID entityId, TaskID taskId, AnnotationPropertiesDictionary updateData)
		{
			return UpdateAnnotationProperties(sessionId, entityId.Value, taskId.Value, updateData);
		}

		public Task DeleteCommentThread(string sessionId, EntityID entityId, AnnotationID annotationId)
		{
			return RemoveAnnotation(sessionId, entityId.Value, annotationId.Value);
		}

		public Task DeleteGeneralTask(string sessionId, EntityID entityId, TaskID taskId)
		{
			return RemoveAnnotation(sessionId, entityId.Value, taskId.Value);
		}

		public async Task<AnnotationCommentModel> CreateComment(
			string sessionId,
			EntityID entityId,
			AnnotationID annotationId,
			Comment comment)
		{
			var commentDTO = await CreateAnnotationComment(sessionId, entityId.Value, annotationId.Value, comment);
			// Maps the created comment DTO; null from the service gives null here.
			return commentDTO?.ToAdapterModel();
		}

		public Task AddCommentMessageToTask(
			string sessionId,
			EntityID entityId,
			TaskID taskId,
			Comment comment)
		{
			// Same request as CreateComment, but the created comment is not mapped or returned to
			// the caller.
			return CreateAnnotationComment(sessionId, entityId.Value, taskId.Value, comment);
		}

		public async Task<AnnotationCommentModel> GetComment(
			string sessionId,
			EntityID entityId,
			AnnotationID annotationId,
			CommentID commentId)
		{
			client.SessionId = sessionId;

			var result = await ApiErrorGuard.Run(() => client.GetAnnotationCommentAsync(entityId.Value, annotationId.Value, commentId.Value));
			return result?.ToAdapterModel();
		}

		public Task UpdateComment(string sessionId, EntityID entityId, AnnotationID annotationId, Comment comment)
		{
			return UpdateAnnotationComment(sessionId, entityId.Value, annotationId.Value, comment);
		}

		public Task UpdateTaskCommentMessage(string sessionId, EntityID entityId, TaskID taskId, Comment comment)
		{
			return UpdateAnnotationComment(sessionId, entityId.Value, taskId.Value, comment);
		}

		public Task DeleteComment(string sessionId, EntityID entityId, AnnotationID annotationId, CommentID commentId)
		{
			return RemoveAnnotationComment(sessionId, entityId.Value, annotationId.Value, commentId.Value);
		}

		public Task DeleteTaskCommentMessage(string sessionId, EntityID entityId, TaskID taskId, CommentID commentId)
		{
			return RemoveAnnotationComment(sessionId, entityId.Value, taskId.Value, commentId.Value);
		}

		public Task<byte[]> GetDesignScreenshot(string url)
		{
			// Plain GET of the given URL on the shared HttpClient; no session ID is applied, and
			// the bytes come back unchanged.
			return httpClient.GetByteArrayAsync(url);
		}

		/// <summary>
		/// sessionId is applied to the shared client before the request is sent.
		/// </summary>
		public async Task<List<UserSetting>> GetUserSettings(string sessionId, EntityID entityId)
		{
			client.SessionId = sessionId;
			var settings = await ApiErrorGuard.Run(() => client.GetUserSettingsAsync(entityId.Value));
			return settings
				.AsEmptyIfNull()
				.Select(setting => setting.ToAdapterModel())
				.ToList();
		}

		/// <summary>
		/// Returns without waiting for the upsert: the task returned by ApiErrorGuard.Run is not
		/// awaited or kept. A null settings array becomes an empty sequence, and the DTO sequence
		/// is lazy, so each setting is converted only when the sequence is enumerated.
		/// </summary>
		public void UpdateUserSetting(string sessionId, EntityID entityId, params UserSetting[] settings)
		{
			client.SessionId = sessionId;
			var dto = settings
				.AsEmptyIfNull()
				.Select(setting => setting.ToAnnotationsDTO());
			ApiErrorGuard.Run(() => client.UpsertUserSettingsAsync(entityId.Value, dto));
		}

		public async Task<string> UploadImageAttachment(string sessionId, EntityID entityId, AnnotationID annotationId, string imageData)
		{
			client.SessionId = sessionId;

			// imageData is sent as the Source of a "file" attachment named by AttachmentName; the
			// method returns the Id of the attachment the service reports, or null.
			var imageDto = new AttachmentModel
			{
				Name = AttachmentName,
				Source = imageData,
				Type = "file"
			};
			// UploadAttachmentAsync picks the endpoint, and the guard wraps whichever one is
			// chosen.
			var result = await ApiErrorGuard.Run(() => UploadAttachmentAsync(entityId, annotationId, imageDto));
			return result?.Id;
		}

		public async Task<List<UserProfileInfo>> SearchUsers(string sessionId, EntityID entityId, string source, string query)
		{
			client.SessionId = sessionId;
			var users = await ApiErrorGuard.Run(() => client.GetSourceUsersAsync(entityId.Value, source, query));

			return users
				.AsEmptyIfNull()
				.Select(user => user.ToAdapterModel())
				.ToList();
		}

		public async Task<List<SearchItemModel>> SearchTasks(string sessionId, EntityID entityId, string source, string query)
		{
			client.SessionId = sessionId;
			var searchItems = await ApiErrorGuard.Run(() => client.SearchSourceItemsAsync(entityId.Value, source, query));

			return searchItems
				.AsEmptyIfNull()
				.Select(item => item.ToAdapterModel())
				.ToList();
		}

		public async Task<List<PropertyDefinitionModel>> GetTaskPropertyDefinitions(string sessionId, EntityID entityId, string source, AnnotationID annotationId, string issueType)
		{
			client.SessionId = sessionId;
			// Empty annotation ID and issue type values are passed as null instead of empty
			// strings.
			var definitions = await ApiErrorGuard.Run(() => client.GetPropertyDefinitionForAnnotationAsync(
				entityId.Value, source, annotationId.Value.AsNullIfEmpty(), issueType.AsNullIfEmpty()));

			return definitions
				.AsEmptyIfNull()
				.Select(definition => definition.ToPropertyDefinitionModel())
				.ToList();
		}

		/// <summary>
		/// Copies each property into a new DTO dictionary under the same key, converting each value
		/// with ToAnnotationsDTO, then sends all of them in one update request.
		/// </summary>
		private Task UpdateAnnotationProperties(
			string sessionId, 
			string entityId, 
			string annotationId, 
			AnnotationPropertiesDictionary updateData)
		{
			client.SessionId = sessionId;
			var updateDto = new DTOAnnotationPropertiesDictionary();
			foreach (var pair in updateData)
			{
				updateDto.Add(pair.Key, pair.Value.ToAnnotationsDTO());
			}

			return ApiErrorGuard.Run(() => client.UpdateAnnotationPropertyAsync(entityId, annotationId, updateDto));
		}

		private Task RemoveAnnotation(string sessionId, string entityId, string annotationId)
		{
			client.SessionId = sessionId;
			return ApiErrorGuard.Run(() => client.RemoveAnnotationAsync(entityId, annotationId));
		}

		/// <summary>
		/// Returns the raw comment DTO; CreateComment maps it to an adapter model, while
		/// AddCommentMessageToTask does not use it.
		/// </summary>
		private Task<CommentModel> CreateAnnotationComment(string sessionId, string entityId, string annotationId, Comment comment)
		{
			client.SessionId = sessionId;
			var dto = comment.ToNewAnnotationDTO();
			return ApiErrorGuard.Run(() => client.CreateAnnotationCommentAsync(entityId, annotationId, dto));
		}

		private Task UpdateAnnotationComment(string sessionId, string entityId, string annotationId, Comment comment)
		{
			client.SessionId = sessionId;
			var dto = comment.ToNewAnnotationDTO();
			// The comment's own Id selects which comment to update, so it must carry the ID of an
			// existing comment.
			return ApiErrorGuard.Run(() => client.UpdateAnnotationCommentAsync(entityId, annotationId, comment.Id.Value, dto));
		}

		private Task RemoveAnnotationComment(string sessionId, string entityId, string annotationId, string commentId)
		{
			client.SessionId = sessionId;
			return ApiErrorGuard.Run(() => client.RemoveAnnotationCommentAsync(entityId, annotationId, commentId));
		}

		/// <summary>
		/// Has no ApiErrorGuard of its own; its only caller, UploadImageAttachment, wraps it. If
		/// annotationId has a value the image is attached to that annotation, otherwise the
		/// standalone upload endpoint is used.
		/// </summary>
		private Task<AttachmentModel> UploadAttachmentAsync(EntityID entityId, AnnotationID annotationId, AttachmentModel dto)
		{
			if (annotationId.HasValue)
			{
				return client.UploadAnnotationAttachmentAsync(entityId.Value, annotationId.Value, dto);
			}

			return client.UploadStandaloneAnnotationAttachmentAsync(entityId.Value, dto);
		}

		public async Task LinkUserAccount(string sessionId)
		{
			client.SessionId = sessionId;
			var mappingResponse = await ApiErrorGuard.Run(() => client.StartUserMappingAsync());
			// A null mapping response leaves url null, so no process is started.
			var url = mappingResponse?.JiraAuthorizationUrl;

			// The URL is opened through ProcessHelper.SafeStartProcess only when it is non-empty
			// and a well-formed absolute URI.
			if (!string.IsNullOrEmpty(url) && Uri.IsWellFormedUriString(url, UriKind.Absolute))
			{
				ProcessHelper.SafeStartProcess(url);
			}
		}

		public async Task<ProjectTasksStatus> GetProjectStatus(string sessionId, EntityID entityId)
		{
			client.SessionId = sessionId;
			// Two guarded requests run one after the other: the user's mapping status, then the
			// list of project mappings.
			var mappingStatus = await ApiErrorGuard.Run(() => client.GetMappingStatusAsync());
			var mappingResponse = await ApiErrorGuard.Run(() => client.GetProjectsMappingAsync());

			// A missing response counts as not authorized. The project counts as authorized when
			// any mapping's A365ProjectId matches entityId.Value by SameText; for example,
			// mappings for projects "a" and "b" give true for entity "b" and false for "c".
			return new ProjectTasksStatus
			{
				IsUserAuthorized = mappingStatus?.IsCurrentUserMapped ?? false,
				IsProjectAuthorized = mappingResponse?.ProjectMappings?.Any(p => p.A365ProjectId.SameText(entityId.Value)) ?? false
			};
		}
	}
}
