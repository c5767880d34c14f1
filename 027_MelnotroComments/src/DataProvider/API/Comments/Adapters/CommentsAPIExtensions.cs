/*
 * Extension methods that map between the comments service DTOs and the adapter models. Inbound, a
 * DTOCommentThread becomes an AnnotationModel: scalar fields fill the metadata, each comment
 * becomes an activity, known property keys together with the parsed Data string become bindings,
 * the screenshot URL and drawing become attachments, and every property is also copied as a text
 * property. Outbound, a CommentThread becomes a DTONewCommentThread, with its document and viewer
 * binding values written into the property bag under the same keys the inbound path reads.
 * Property values are turned into strings according to their type, and values of types that have
 * no string form are dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.DataProvider.Serialization;
using Melnotro.Comments.Helpers;
using Melnotro.Sdk.DxpAppServer.Contracts.Comments.DTO;

namespace Melnotro.Comments.DataProvider.API.Comments.Adapters
{
    public static class CommentsAPIExtensions
    {
        /// <summary>
        /// Property keys read for the release and revision bindings; note that the revision key is
        /// "VcsRevision".
        /// </summary>
        private const string ExtraPropertyReleaseGuid = "ReleaseGuid";
        private const string ExtraPropertyVcsRevisionGuid = "VcsRevision";
        
        public static AnnotationModel ToAdapterModel(this DTOCommentThread dtoObject)
        {
            var result = new AnnotationModel
            {
                Id = StrictIDFactory.ToStrictID<AnnotationID>(dtoObject.Guid),
                EntityId = StrictIDFactory.ToStrictID<EntityID>(dtoObject.EntityId)
            };
            // A missing "Client" property leaves the source null, because TryGetValue sets its out
            // string to its default.
            dtoObject.Properties.TryGetValue("Client", out var source);
            result.SourceMetadata = new AnnotationSourceMetadata()
            {
                Source = source
            };

            result.Metadata = new AnnotationMetadata()
            {
                Status = dtoObject.Status.ToString(),
                CreatedAt = dtoObject.CreatedAt,
                CreatedBy = new UserProfileInfo() { UserID = dtoObject.CreatedBy },
                UpdatedAt = dtoObject.ModifiedAt,
                UpdatedBy = new UserProfileInfo() { UserID = dtoObject.ModifiedBy },
                ThreadNumber = dtoObject.ThreadNumber,
                AssignedTo = new UserProfileInfo() { UserID = dtoObject.AssignedTo }
            };
            // Each comment goes through the DTOComment overload and becomes one activity.
            result.Activities.Add(dtoObject.Comments.AsEmptyIfNull().Select(ToAdapterModel));
            result.Bindings.Add(dtoObject.AsBindingModelEnumerable());
            result.Attachments.Add(dtoObject.AsAttachmentModelEnumerable());
            // Every property is copied, including those already turned into bindings, so keys such
            // as "Type" or "LwTaskId" appear both in a binding and in Properties.
            result.Properties.UnionWith(dtoObject.AsPropertiesDictionary());
             
            return result;
        }

        public static AnnotationActivity ToAdapterModel(this DTOComment dtoComment)
        {
            var result = new AnnotationCommentModel()
            {
                Id = StrictIDFactory.ToStrictID<CommentID>(dtoComment.Guid),
                Metadata = new ActivityMetadata()
                {
                    CreatedAt = dtoComment.CreatedAt,
                    CreatedBy = new UserProfileInfo() { UserID = dtoComment.CreatedBy },
                    UpdatedAt = dtoComment.ModifiedAt,
                    UpdatedBy = new UserProfileInfo() { UserID = dtoComment.ModifiedBy }
                }
            };

            // The decoded text becomes one paragraph, and its mentions and then its images are
            // appended as children of that paragraph rather than as separate blocks.
            var content = ContentBlockModel.CreateParagraph(dtoComment.Text.DecodeCommentText());
            content.Content.Add(dtoComment.Mentions.AsEmptyIfNull().Select(ToAdapterModel));
            content.Content.Add(dtoComment.Images.AsEmptyIfNull().Select(ToAdapterModel));
            result.Content.Add(content);

            return result;
        }

        /// <summary>
        /// Yields zero, one or two attachments, screenshot first. A null or empty field produces
        /// nothing.
        /// </summary>
        private static IEnumerable<AttachmentContentBlockModel> AsAttachmentModelEnumerable(this DTOCommentThread dtoCommentThread)
        {
            if (!string.IsNullOrEmpty(dtoCommentThread.OriginalStateScreenshotUrl))
            {
                // The screenshot has a single URL, so it serves as both the content and the
                // preview URL.
                yield return new AttachmentContentBlockModel
                {
                    AttachmentType = AttachmentType.Screenshot,
                    ContentUrl = dtoCommentThread.OriginalStateScreenshotUrl,
                    PreviewUrl = dtoCommentThread.OriginalStateScreenshotUrl
                };
            }

            if (!string.IsNullOrEmpty(dtoCommentThread.Drawing))
            {
                yield return new AttachmentContentBlockModel
                {
                    Id = StrictIDFactory.ToStrictID<AttachmentID>("drawing"),
                    AttachmentType = AttachmentType.Drawing,
                    Source = dtoCommentThread.Drawing,
                    Name = "drawing"
                };
            }
        }

        private static IEnumerable<BindingModel> AsBindingModelEnumerable(this DTOCommentThread dtoCommentThread)
        {
            // The parsed Data parameters are used only to look up the document's unique id.
            var dataDictionary = ParameterUtils.ParseParametersStateString(dtoCommentThread.Data);
            var viewerBinding = new ViewerBindingModel
            {
                Data = dtoCommentThread.Data
            };

            if (dtoCommentThread.Properties.TryGetValue("Type", out var eventSource))
            {
                viewerBinding.Type = eventSource;
            }

            if (dtoCommentThread.Properties.TryGetValue("PageId", out var documentPageId))
            {
                viewerBinding.PageId = documentPageId;
            }

            if (dtoCommentThread.Properties.TryGetValue("MbaDocumentPoint", out var mbaDocumentPoint))
            {
                viewerBinding.LocationConfiguration = mbaDocumentPoint;
            }

            // A viewer binding is always yielded first, even when Data and the optional properties
            // are absent.
            yield return viewerBinding;

            // A DocumentUniqueID found in Data takes precedence; the property of the same name is
            // consulted only when Data lacks it. DocumentName and DocumentType stay null when
            // absent.
            if (dataDictionary.TryGetValue("DocumentUniqueID", out var documentUniqueId) ||
                dtoCommentThread.Properties.TryGetValue("DocumentUniqueID", out documentUniqueId))
            {
                dtoCommentThread.Properties.TryGetValue("DocumentName", out var documentName);
                dtoCommentThread.Properties.TryGetValue("DocumentType", out var documentType);
                
                yield return new DocumentBindingModel
                {
                    DocumentName = documentName,
                    DocumentType = documentType,
                    DocumentUniqueId = documentUniqueId
                };
            }

            // Only the presence of "LwTaskId" produces a task binding. Hrid, status and priority
            // are null when their properties are missing, and the issue type is the name of the
            // LwTask enum value.
            if (dtoCommentThread.Properties.TryGetValue("LwTaskId", out var taskId))
            {
                dtoCommentThread.Properties.TryGetValue("LwTaskHrid", out var taskHrid);
                dtoCommentThread.Properties.TryGetValue("LwTaskStatus", out var taskStatus);
                dtoCommentThread.Properties.TryGetValue("LwTaskPriority", out var taskPriority);

                var taskProvider = TaskProvider.LwTask;
                var taskBinding = new TaskBindingModel
                {
                    Id = StrictIDFactory.ToStrictID<TaskID>(taskId),
                    IssueKey = taskId, // у ActivityItem расхождения в именовании id, приходится выбирать что-то одно
                    Hrid = taskHrid,
                    Source = taskProvider,
                    Status = PropertyModel.CreateStatus(taskStatus),
                    Priority = PropertyModel.CreateSelect(taskPriority),
                    IssueType = PropertyModel.CreateSelect(taskProvider.ToString()),
                };
                yield return taskBinding;
            }

            // A present but empty release guid yields no binding. A non-empty one fills both
            // ReleaseId and VcsRevisionGuid.
            if (dtoCommentThread.Properties.TryGetValue(ExtraPropertyReleaseGuid, out var releaseGuid) &&
                !string.IsNullOrEmpty(releaseGuid))
            {
                yield return new ReleaseBindingModel
                {
                    ReleaseId = releaseGuid,
                    VcsRevisionGuid = releaseGuid
                };
            }

            // The revision value fills both CommitHash and VcsRevisionGuid, and an empty value is
            // skipped.
            if (dtoCommentThread.Properties.TryGetValue(ExtraPropertyVcsRevisionGuid, out var vcsRevisionGuid) &&
                !string.IsNullOrEmpty(vcsRevisionGuid))
            {
                yield return new RevisionBindingModel
                {
                    CommitHash = vcsRevisionGuid,
                    VcsRevisionGuid = vcsRevisionGuid
                };
            }
        }

        private static IEnumerable<KeyValuePair<string, PropertyModel>> AsPropertiesDictionary(this DTOCommentThread dtoCommentThread)
        {
            foreach (var nameValuePair in dtoCommentThread.Properties)
            {
                // Every property becomes a text property with no filtering.
                yield return new KeyValuePair<string, PropertyModel>(nameValuePair.Key, PropertyModel.CreateText(nameValuePair.Value));
            }
        }

        private static AttachmentContentBlockModel ToAdapterModel(this DTOImage dtoObject)
        {
            return new AttachmentContentBlockModel
            {
                Id = StrictIDFactory.ToStrictID<AttachmentID>(dtoObject.Guid),
                AttachmentType = AttachmentType.File,
                ContentUrl = dtoObject.Url,
                PreviewUrl = dtoObject.PreviewUrl
            };
        }

        private static MentionContentBlockModel ToAdapterModel(this DTOMention dtoObject)
        {
            return new MentionContentBlockModel
            {
                Id = dtoObject.MentionGuid,
                Type = (TrusteeType)dtoObject.MentionType,
                Inline = false
            };
        }

        public static DTONewCommentThread ToNewCommentDTO(this CommentThread commentThread)
        {
            var result = new DTONewCommentThread
            {
                AssignedTo = commentThread.AssignedTo,
                Properties = ((AnnotationPropertiesDictionary)commentThread.Properties).ToCommentsDTO(),
                Images = commentThread.Images.Select(ToCommentsDTO).ToList(),
                Screenshot = commentThread.Attachments.FirstOrDefault(attachment => attachment.AttachmentType == AttachmentType.Screenshot)?.Source,
                Drawing = commentThread.Attachments.FirstOrDefault(attachment => attachment.AttachmentType == AttachmentType.Drawing)?.Source,
                Text = commentThread.Content.AsPlainText().EncodeCommentText(),
                Mentions = commentThread.GetMentions().Select(ToCommentsDTO).ToList()
            };

            var document = commentThread.Document;
            // Document name and kind are written for every thread, whether or not it has a viewer
            // binding.
            result.Properties.Add("DocumentName", document.DocumentName);
            result.Properties.Add("DocumentType", document.DocumentKind);

            var viewerBinding = commentThread.ViewerBinding;
            if (viewerBinding != null)
            {
                result.Data = viewerBinding.Data;
                result.Properties.Add("ObjectType", viewerBinding.ObjectType);
                result.Properties.Add("Type", viewerBinding.Type); 
                
                // The location point is sent only for documents whose kind is "MultiBoardAssembly"
                // and only when it is non-empty; inbound, the same "MbaDocumentPoint" key becomes
                // LocationConfiguration.
                if (commentThread.Document.DocumentKind.SameText("MultiBoardAssembly") && !string.IsNullOrEmpty(viewerBinding.LocationConfiguration))
                {
                    result.Properties.Add("MbaDocumentPoint", viewerBinding.LocationConfiguration);
                }
                
                if (!string.IsNullOrEmpty(viewerBinding.PageId))
                {
                    result.Properties.Add("PageId", viewerBinding.PageId);
                }
            }

            return result;
        }

        public static DTONewImage ToCommentsDTO(this AttachmentContentBlockModel adapterModel)
        {
            // Only the attachment id is sent for an image.
            return new DTONewImage
            {
                Guid = adapterModel.Id.Value
            };
        }

        public static DTOProperties ToCommentsDTO(this AnnotationPropertiesDictionary adapterModel)
        {
            var result = new DTOProperties();
            foreach (var nameValuePair in adapterModel)
            {
                var value = nameValuePair.Value.ToCommentsDTO();
                // Entries whose value converts to null are left out. Any property type other than
                // Text, Select or User is dropped.
                if (value != null)
                {
                    result.Add(nameValuePair.Key, value);
                }
            }

            return result;
        }

        public static string ToCommentsDTO(this PropertyModel propertyModel)
        {
            switch (propertyModel.PropertyType)
            {
                // Text and Select values are sent as their string form, and User values as the
                // user's id.
                case PropertyType.Text:
                case PropertyType.Select:
                    return propertyModel.ToString();
                case PropertyType.User:
                {
                    var userPropertyModel = propertyModel as UserPropertyModel;
                    return userPropertyModel.User.UserID;
                }
                default:
                    return null;
            }
        }

        public static DTOMentionOperation ToCommentsDTO(this MentionContentBlockModel adapterModel)
        {
            // The operation is passed through unchanged, and the mention type goes back to its
            // integer form.
            return new DTOMentionOperation
            {
                MentionGuid = adapterModel.Id,
                MentionType = (int)adapterModel.Type,
                OperationType = adapterModel.Operation
            };
        }
    }
}
