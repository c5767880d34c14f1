/*
 * Implements the comments repository on top of one comments service client: each method turns
 * domain models into service DTOs, runs the client call through ApiErrorGuard.Run and turns
 * responses back into adapter models. The client is created once per repository and shared by
 * every method. Many methods write the caller's session onto it just before their call, so it
 * holds whichever session was set last. Missing responses come back as null, an empty list or an
 * empty byte array rather than being passed through as null collections.
 */
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.Contracts.Comments.DTO;
using Melnotro.Comments.DataProvider.API.Comments.Adapters;
using Melnotro.Comments.Helpers;
using Melnotro.Comments.Utils;

namespace Melnotro.Comments.DataProvider.API.Comments;

internal class CommentsRepository : ICommentsRepository
{
    private readonly CommentsServiceClientSM client;
    /// <summary>
    /// Used both to build the client and as the Version reported for the "lwtasks" source, so
    /// changing it affects both.
    /// </summary>
    private readonly string apiVersion = "1.0";

    public CommentsRepository(string serviceUrl)
    {
        client = new CommentsServiceClientSM(serviceUrl, apiVersion);
    }

    /// <summary>
    /// Builds a fixed list of two sources without calling the service, whatever session or entity
    /// is passed; only "lwtasks" carries a version.
    /// </summary>
    public Task<List<AnnotationSourceMetadata>> GetSourcesMetadata(string sessionId, EntityID entityId)
    {
        return Task.FromResult(new List<AnnotationSourceMetadata>
        {
            new AnnotationSourceMetadata { Source = "a365-comments" },
            new AnnotationSourceMetadata { Source = "lwtasks", Version = apiVersion }
        });
    }

    public async Task<AnnotationModel?> CreateCommentThread(string sessionId, EntityID entityId, CommentThread commentThread)
    {
        // Set before the guarded call so the shared client uses this request's session; the same
        // id is also passed as an argument.
        client.SessionId = sessionId;
        var dtoCommentThread = commentThread.ToNewCommentDTO();

        var result = await ApiErrorGuard.Run(() => client.CreateCommentThread(sessionId, entityId.Value, dtoCommentThread));
        // A null result from the guarded call gives null instead of an adapter model.
        return result?.ToAdapterModel();
    }

    public Task UpdateCommentThread(string sessionId, EntityID entityId, AnnotationID annotationId, AnnotationPropertiesDictionary updateData)
    {
        var patchDocument = new DTOJsonPatchDocument();

        // Each entry becomes one replace operation keyed by property name with its
        // UpdateValueString; an empty dictionary sends a patch with no operations.
        foreach (var item in updateData)
        {
            patchDocument.ReplaceProperty(item.Key, item.Value.UpdateValueString!);

        }

        return ApiErrorGuard.Run(() => client.UpdateCommentThread(sessionId, entityId.Value, annotationId.Value, patchDocument));
    }

    public async Task UpdateComment(string sessionId, EntityID entityId, AnnotationID annotationId, Comment comment)
    {
        client.SessionId = sessionId;
        // The comment body is sent as plain text, so any formatting in the content is not part of
        // the update.
        var commentText = comment.Content.AsPlainText();
        var mentions = comment.GetMentions();
        // With at least one mention, such as two, the two-element mention array goes to
        // UpdateCommentWithMentions; with null or no mentions the plain UpdateComment call is
        // used.
        if (mentions != null && mentions.Any())
        {
            var mentionsDto = mentions.Select(mention => mention.ToCommentsDTO()).ToArrayOrEmpty();
            await ApiErrorGuard.Run(() => client.UpdateCommentWithMentions(sessionId, entityId.Value, annotationId.Value, comment.Id.Value, commentText, mentionsDto));
        }
        else
        {
            await ApiErrorGuard.Run(() => client.UpdateComment(sessionId, entityId.Value, annotationId.Value, comment.Id.Value, commentText));
        }
    }

    public Task DeleteComment(string sessionId, EntityID entityId, AnnotationID annotationId, CommentID commentId)
    {
        client.SessionId = sessionId;
        return ApiErrorGuard.Run(() => client.DeleteComment(sessionId, entityId.Value, annotationId.Value, commentId.Value));
    }

    public Task DeleteCommentThread(string sessionId, EntityID entityId, AnnotationID annotationId)
    {
        client.SessionId = sessionId;
        return ApiErrorGuard.Run(() => client.DeleteCommentThread(sessionId, entityId.Value, annotationId.Value));
    }


    public async Task<AnnotationCommentModel?> CreateComment(string sessionId, EntityID entityId, AnnotationID annotationId, Comment comment)
    {
        client.SessionId = sessionId;
        var commentText = comment.Content.AsPlainText();
        // Mentions and images are always sent as arrays, so a comment with none sends empty arrays
        // rather than a different call.
        var mentionsDto = comment.GetMentions().Select(mention => mention.ToCommentsDTO()).ToArrayOrEmpty();
        var imagesDto = comment.GetImages().Select(image => image.ToCommentsDTO()).ToArrayOrEmpty();

        var result = await ApiErrorGuard.Run(() => client.CreateComment(sessionId, entityId.Value, annotationId.Value, commentText, mentionsDto, imagesDto));
        // The adapter result is cast with as, so a null response or a model that is not an
        // AnnotationCommentModel both yield null.
        return result?.ToAdapterModel() as AnnotationCommentModel;
    }

    public async Task<AnnotationModel?> GetCommentThread(string sessionId, EntityID entityId, AnnotationID annotationId)
    {
        client.SessionId = sessionId;
        var result = await ApiErrorGuard.Run(() => client.GetCommentThread(sessionId, entityId.Value, annotationId.Value));
        return result?.ToAdapterModel();
    }

    public async Task<List<AnnotationModel>> GetCommentThreads(string sessionId, EntityID entityId, string? query = null)
    {
        client.SessionId = sessionId;
        // A null response is turned into an empty sequence, so the method returns an empty list
        // instead of failing on Select.
        var commentThreads = (await ApiErrorGuard.Run(() => client.GetCommentThreads(sessionId, entityId.Value, query))).AsEmptyIfNull();
        return commentThreads!.Select(thread => thread.ToAdapterModel()).ToList();
    }

    public async Task<AnnotationCommentModel?> GetComment(string sessionId, EntityID entityId, AnnotationID annotationId, CommentID commentId)
    {
        client.SessionId = sessionId;
        var result = await ApiErrorGuard.Run(() => client.GetComment(sessionId, entityId.Value, annotationId.Value, commentId.Value));
        return result?.ToAdapterModel() as AnnotationCommentModel;
    }

    public async Task<List<UserSetting>?> GetUserSettings(string sessionId, EntityID entityId)
    {
        client.SessionId = sessionId;
        var dtoUserSettings = (await ApiErrorGuard.Run(() => client.GetUserSettings(sessionId, entityId.Value))).AsEmptyIfNull();
        // Copies only Name and Value from each DTO into a new UserSetting.
        return dtoUserSettings!.Select(dto => new UserSetting { Name = dto.Name, Value = dto.Value }).ToList();
    }

    public void UpdateUserSetting(string sessionId, EntityID entityId, UserSetting[] settings)
    {
        // Maps each setting to a DTO with the same Name and Value; the array is sent in one upsert
        // call.
        var dto = settings.Select(setting => new DTOUserSetting { Name = setting.Name, Value = setting.Value }).ToArrayOrEmpty();
        ApiErrorGuard.Run(() => client.UpsertUserSetting(sessionId, entityId.Value, dto));
    }

    public async Task<byte[]> GetDesignScreenshot(string url)
    {
        var result = await ApiErrorGuard.Run(() => client.GetDesignScreenshotAsync(url));
        // A null response becomes a zero-length array, so callers never get null here.
        return result ?? Enumerable.Empty<byte>().ToArray();
    }

    public async Task<string?> UploadImageAttachment(string sessionId, EntityID entityId, AnnotationID annotationID, string imageData)
    {
        // The request holds only the image data; the entity id goes with the call.
        var request = new DTOImageUploadRequest { Image = imageData };
        var uploadResponse = await ApiErrorGuard.Run(() => client.UploadImage(sessionId, entityId.Value, request));
        // Returns the Guid from the upload response, or null when there is no response.
        return uploadResponse?.Guid;
    }

    public Task<AnnotationModel?> CreateAnnotation(string sessionId, EntityID entityId, CommentThread commentThread)
    {
        // Returns a finished task holding null without contacting the service.
        return Task.FromResult((AnnotationModel?)null);
    }
}
