/*
 * Converts between the SDK's LwTask DTOs and the comments model, in both directions. Reading: a
 * task with its messages becomes an AnnotationModel keyed by the task's thread GUID. That model
 * carries metadata, one task binding, properties, and one comment for each user-type message.
 * Writing: a CommentThread becomes a new task DTO with fixed defaults, and a Comment becomes a
 * message DTO. Attachments and then content are written into the single Metadata object that
 * ToNewLwTaskCommentDTO creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Comments.Contracts.Helpers;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Helpers;
using Melnotro.Sdk.DxpAppServer.Contracts.LwTasks;
using Melnotro.Sdk.DxpAppServer.Contracts.LwTasks.Enum;

namespace Melnotro.Comments.DataProvider.API.Tasks.Adapters
{
	internal static class LwTaskAPIExtensions
	{
		public static string GetCommentThreadGuid(this LwTaskModel lwTaskDto)
		{
			// An empty ThreadGuid becomes null, so the task Guid is used instead. For example,
			// ThreadGuid "" and Guid "g1" give "g1". A null DTO gives null.
			string sourceByDesigner = lwTaskDto?.ThreadGuid.AsNullIfEmpty() ?? lwTaskDto?.Guid;

			return sourceByDesigner;
		}

		/// <summary>
		/// Produces exactly two select definitions, Status and Priority, with Name and Id both set
		/// to the property name. A null status or priority list yields an empty Options list rather
		/// than failing.
		/// </summary>
		public static List<PropertyDefinitionModel> ToAdapterModel(this LwTasksMetaInfo metaInfo)
		{
			var properties = new List<PropertyDefinitionModel>
			{
				new PropertyDefinitionModel
				{
					Options = metaInfo.Statuses.AsEmptyIfNull().Select(ToAdapterModel).ToList(),
					Name = nameof(LwTaskModel.Status),
					Id = nameof(LwTaskModel.Status),
					Value = new SelectPropertyModel()
				},

				new PropertyDefinitionModel
				{
					Options = metaInfo.Priorities.AsEmptyIfNull().Select(ToAdapterModel).ToList(),
					Name = nameof(LwTaskModel.Priority),
					Id = nameof(LwTaskModel.Priority),
					Value = new SelectPropertyModel()
				}
			};

			return properties;
		}

		/// <summary>
		/// The item Key becomes the Id, and Name fills both Text and Name.
		/// </summary>
		public static AllowedValueModel ToAdapterModel(this LwTasksListItemInfo dtoObject)
		{
			return new AllowedValueModel
			{
				Id = dtoObject.Key,
				Text = dtoObject.Name,
				Name = dtoObject.Name,
				Order = dtoObject.Order
			};
		}

		public static AnnotationModel ToAdapterModel(this LwTaskWithMessagesModel dtoObject)
		{
			var task = ToAdapterModel(dtoObject.Task);
			// Only User messages become comments, and other message types are dropped. The query
			// is lazy and runs when it is added to Activities.
			var userReplies = dtoObject.Messages.AsEmptyIfNull()
				.Where(message => message.MessageType == LwTaskMessageType.User)
				.Select(ToAdapterModel);

			task.Activities.Add(userReplies);

			return task;
		}

		public static AnnotationModel ToAdapterModel(this LwTaskModel dtoObject)
		{
			var threadId = dtoObject.GetCommentThreadGuid();
			// The annotation Id comes from the thread GUID, which falls back to the task GUID. The
			// task binding below is always keyed by the task Guid.
			var adapterModel = new AnnotationModel
			{
				Id = StrictIDFactory.ToStrictID<AnnotationID>(threadId),
				EntityId = StrictIDFactory.ToStrictID<EntityID>(dtoObject.MainEntityGuid)
			};

			adapterModel.Metadata = new AnnotationMetadata
			{
				AssignedTo = dtoObject.Assignee?.ToAdapterModel(),
				CreatedAt = dtoObject.CreatedAt,
				CreatedBy = dtoObject.CreatedBy?.ToAdapterModel(),
				UpdatedAt = dtoObject.LastModifiedAt,
				UpdatedBy = dtoObject.LastModifiedBy?.ToAdapterModel(),
				ThreadNumber = dtoObject.TaskNumber,
				Status = dtoObject.Status.ToString()
			};

			adapterModel.Bindings.Add(dtoObject.ToTaskBindingModel());
			// Adds the ThreadId property, when one exists, ahead of the task parameters. Each
			// parameter is stored under its own name.
			adapterModel.Properties.UnionWith(dtoObject.ToPropertiesDictionary());

			return adapterModel;
		}

		public static AnnotationCommentModel ToAdapterModel(this LwTaskMessageModel dtoObject)
		{
			var adapterModel = new AnnotationCommentModel
			{
				Id = StrictIDFactory.ToStrictID<CommentID>(dtoObject.Guid),
				Metadata = new ActivityMetadata
				{
					CreatedAt = dtoObject.CreatedAt,
					CreatedBy = dtoObject.CreatedBy?.ToAdapterModel(),
					UpdatedAt = dtoObject.LastModifiedAt,
					UpdatedBy = dtoObject.LastModifiedBy?.ToAdapterModel(),
				}
			};

			// Decodes the stored text into the inverse of EncodeCommentText used on write.
			// Mentions and then images are appended inside the same paragraph after the text. When
			// Metadata is null, the comment holds only the text paragraph.
			var content = ContentBlockModel.CreateParagraph(dtoObject.Text.DecodeCommentText());
			if (dtoObject.Metadata != null)
			{
				var mentionContents = dtoObject.Metadata.Mentions.AsEmptyIfNull().Select(ToAdapterModel);
				content.Content.Add(mentionContents);
				var attachmentContents = dtoObject.Metadata.Images.AsEmptyIfNull().Select(ToAdapterModel);
				content.Content.Add(attachmentContents);
				// The design screenshot goes to Attachments, not to the content paragraph, and
				// only when its URL is non-empty.
				if (!string.IsNullOrEmpty(dtoObject.Metadata.OriginalDesignScreenshot))
				{
					var attachmentContent = ContentBlockModel.CreateScreenshot(dtoObject.Metadata.OriginalDesignScreenshot);
					adapterModel.Attachments.Add(attachmentContent);
				}

				if (dtoObject.Metadata.Commit != null)
				{
					var revisionBindingModel = dtoObject.Metadata.Commit.ToAdapterModel();
					adapterModel.Bindings.Add(revisionBindingModel);
				}
			}

			adapterModel.Content.Add(content);
			return adapterModel;
		}

		/// <summary>
		/// IssueKey and Id both use the task Guid. IssueType reuses the provider name as a select
		/// value.
		/// </summary>
		private static TaskBindingModel ToTaskBindingModel(this LwTaskModel dtoObject)
		{
			return new TaskBindingModel
			{
				Hrid = dtoObject.Hrid,
				IssueKey = dtoObject.Guid,
				Id = StrictIDFactory.ToStrictID<TaskID>(dtoObject.Guid),
				Summary = PropertyModel.CreateText(dtoObject.Name),
				Source = TaskProvider.LwTask,
				Description = PropertyModel.CreateDocument(dtoObject.Description),
				Status = PropertyModel.CreateStatus(dtoObject.Status.ToString()),
				Priority = PropertyModel.CreateSelect(dtoObject.Priority.ToString()),
				IssueType = PropertyModel.CreateSelect(TaskProvider.LwTask.ToString())
			};
		}

		private static IEnumerable<KeyValuePair<string, PropertyModel>> ToPropertiesDictionary(this LwTaskModel dtoObject)
		{
			// This is a lazy iterator, so nothing is read until UnionWith enumerates it.
			if (!string.IsNullOrEmpty(dtoObject.ThreadGuid))
			{
				var idProperty = PropertyModel.CreateText(dtoObject.ThreadGuid);
				yield return new KeyValuePair<string, PropertyModel>("ThreadId", idProperty);
			}

			foreach (var parameter in dtoObject.Parameters.AsEmptyIfNull())
			{
				var parameterProperty = PropertyModel.CreateText(parameter.ParameterValue);
				yield return new KeyValuePair<string, PropertyModel>(parameter.ParameterName, parameterProperty);
			}
		}

		/// <summary>
		/// IsGlobal is mapped onto UseGlobalIDs, and Email onto EmailAddress.
		/// </summary>
		private static UserProfileInfo ToAdapterModel(this LwTaskUserModel dtoObject)
		{
			var adapterModel = new UserProfileInfo
			{
				UserID = dtoObject.Id,
				DisplayName = dtoObject.DisplayName,
				UserName = dtoObject.UserName,
				AvatarUrl = dtoObject.AvatarUrl,
				EmailAddress = dtoObject.Email,
				FirstName = dtoObject.FirstName,
				LastName = dtoObject.LastName,
				UseGlobalIDs = dtoObject.IsGlobal,
				IsMasked = dtoObject.IsMasked
			};

			return adapterModel;
		}

		/// <summary>
		/// The commit Revision becomes CommitHash, and Date becomes DateLocal.
		/// </summary>
		private static RevisionBindingModel ToAdapterModel(this LwTaskMessageCommit dtoObject)
		{
			var adapterModel = new RevisionBindingModel
			{
				ProjectGuid = StrictIDFactory.ToStrictID<EntityID>(dtoObject.ProjectGuid),
				Author = dtoObject.Author,
				DateLocal = dtoObject.Date,
				CommitHash = dtoObject.Revision
			};

			return adapterModel;
		}

		/// <summary>
		/// Every image is marked as a File attachment. This matches the write path, which sends
		/// only File attachments back as images.
		/// </summary>
		private static AttachmentContentBlockModel ToAdapterModel(this LwTaskImageModel dtoObject)
		{
			return new AttachmentContentBlockModel
			{
				Id = StrictIDFactory.ToStrictID<AttachmentID>(dtoObject.Guid),
				PreviewUrl = dtoObject.PreviewUrl,
				ContentUrl = dtoObject.Url,
				AttachmentType = AttachmentType.File
			};
		}

		private static MentionContentBlockModel ToAdapterModel(this LwTaskMentionModel dtoObject)
		{
			// The Id prefers the user's Id and falls back to the group's. Only user mentions get a
			// picture, and all mentions are block-level, with Inline set to false.
			return new MentionContentBlockModel
			{
				Id = dtoObject.User?.Id ?? dtoObject.Group?.Id,
				DisplayName = dtoObject.DisplayText,
				OriginalText = dtoObject.OriginalText,
				Type = dtoObject.MentionType.ToAdapterModel(),
				Picture = dtoObject.MentionType == LwTaskMentionType.User ? dtoObject.User?.AvatarUrl : String.Empty,
				Inline = false,
				IsMasked = dtoObject.IsMasked
			};
		}

		private static TrusteeType ToAdapterModel(this LwTaskMentionType dtoObject)
		{
			switch (dtoObject)
			{
				case LwTaskMentionType.User:
					return TrusteeType.User;
				case LwTaskMentionType.Group:
					return TrusteeType.Group;
				case LwTaskMentionType.System:
				// System mentions and any unlisted type both map to Undefined.
				default:
					return TrusteeType.Undefined;
			}
		}

		/// <summary>
		/// Builds a new project-level task with fixed name, Medium priority and New status.
		/// AssigneeUserInfo must be non-null because it is dereferenced. Only the assignee's ID and
		/// display name are copied.
		/// </summary>
		public static LwTaskModel ToNewLwTaskDTO(this CommentThread model)
		{
			return new LwTaskModel
			{
				Name = "Untitled Task",
				MainEntityType = LwTaskEntityType.Project,	
				Assignee = new LwTaskUserModel
				{
					Id = model.AssigneeUserInfo.UserID,
					DisplayName = model.AssigneeUserInfo.DisplayName,
				},
				Priority = LwTaskPriority.Medium,
				Status = LwTaskStatus.New,
				Description = CommonHelper.AsPlainText(model.Content),
			};
		}

		public static LwTaskMessageModel ToNewLwTaskCommentDTO(this Comment adapterModel)
		{
			// MessageType is User so the message survives the User-only filter when it is read
			// back. Metadata is created here because both Apply steps below write into it.
			var dtoObject = new LwTaskMessageModel()
			{
				Guid = adapterModel.Guid,
				Metadata = new LwTaskMessageMetadataModel(),
				MessageType = LwTaskMessageType.User
			};

			dtoObject.ApplyAttachmentsData(adapterModel.GetImages());
			dtoObject.ApplyContentData(adapterModel);
			return dtoObject;
		}

		private static void ApplyContentData(this LwTaskMessageModel target, Comment source)
		{
			// Flattens the content to plain text and encodes it, which reverses DecodeCommentText
			// on read. The mention list is replaced, not appended to.
			var text = source.Content.AsPlainText();
			text = text.EncodeCommentText();
			target.Text = text;

			target.Metadata.Mentions = new List<LwTaskMentionModel>();
			target.Metadata.Mentions.AddRange(source.GetMentions().Select(ToLwTaskDTO));
		}

		private static void ApplyAttachmentsData(this LwTaskMessageModel target, IEnumerable<AttachmentContentBlockModel> source)
		{
			// Only the first Screenshot attachment is used.
			var attachmentScreenshot = source.FirstOrDefault(
					attachment => attachment.AttachmentType == AttachmentType.Screenshot);

			if (!string.IsNullOrEmpty(attachmentScreenshot?.ContentUrl))
			{
				target.Metadata.OriginalDesignScreenshot = attachmentScreenshot.ContentUrl;
			}

			var images = source.Where(
					attachment => attachment.AttachmentType == AttachmentType.File);

			// When there are no File attachments, Images is left untouched.
			if (images.Any())
			{
				target.Metadata.Images = images.Select(ToLwTaskDTO).ToList();
			}
		}

		private static LwTaskMentionModel ToLwTaskDTO(this MentionContentBlockModel adapterModel)
		{
			var mentionModel = new LwTaskMentionModel
			{
				DisplayText = adapterModel.DisplayName,
				OriginalText = adapterModel.OriginalText
			};

			// An Undefined mention keeps its default MentionType and gets neither a User nor a
			// Group, so its Id is not carried over.
			switch (adapterModel.Type)
			{
				case TrusteeType.User:
					mentionModel.MentionType = LwTaskMentionType.User;
					mentionModel.User = new LwTaskUserModel
					{
						Id = adapterModel.Id
					};
					break;

				case TrusteeType.Group:
					mentionModel.MentionType = LwTaskMentionType.Group;
					mentionModel.Group = new LwTaskMentionGroupModel
					{
						Id = adapterModel.Id
					};
					break;
			}

			return mentionModel;
		}

		private static LwTaskImageModel ToLwTaskDTO(this AttachmentContentBlockModel adapterModel)
		{
			// The attachment Id must be non-null, since its Value is read directly.
			return new LwTaskImageModel
			{
				Guid = adapterModel.Id.Value,
				PreviewUrl = adapterModel.PreviewUrl,
				Url = adapterModel.ContentUrl
			};
		}
	}
}
