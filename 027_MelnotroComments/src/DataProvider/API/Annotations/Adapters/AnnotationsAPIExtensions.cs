/*
 * Converts between the comments service client's DTO types and the application's contract models,
 * in both directions, plus a few search and settings types. Reading runs through the private
 * ToAdapterModel(id, ...) assembler. It converts metadata, comments, bindings, attachments and
 * properties item by item, then runs three fill passes that copy values from the property
 * dictionary or a viewer binding into the bindings already converted, so those passes need
 * bindings and properties in place first. Writing goes the other way through ToNewAnnotationDTO
 * and the ToAnnotationsDTO overloads, which build create requests from a CommentThread or Comment.
 * The type-switching converters return null for any subtype they don't list, and the class keeps
 * no state of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Melnotro.Comments.Contracts.APIContracts;
using Melnotro.Comments.Contracts.Helpers;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.DataProvider.Helpers;
using Melnotro.Comments.DataProvider.Serialization;
using Melnotro.Comments.Helpers;

using Activities = Melnotro.Services.Comments.Client.Activities;
using AnnotationCreateDTO = Melnotro.Services.Comments.Client.AnnotationCreateDTO;
using AnnotationProperty = Melnotro.Services.Comments.Client.AnnotationProperty;
using Attachment = Melnotro.Services.Comments.Client.Attachment;
using AttachmentContentBlock = Melnotro.Services.Comments.Client.AttachmentContentBlock;
using AttachmentCreateDTO = Melnotro.Services.Comments.Client.AttachmentCreateDTO;
using AttachmentUploadResultDTO = Melnotro.Services.Comments.Client.AttachmentUploadResultDTO;
using Binding = Melnotro.Services.Comments.Client.Binding;
using CheckboxAnnotationProperty = Melnotro.Services.Comments.Client.CheckboxAnnotationProperty;
using Comment = Melnotro.Services.Comments.Client.Comment;
using CommentDTO = Melnotro.Services.Comments.Client.CommentDTO;
using ContentBlock = Melnotro.Services.Comments.Client.ContentBlock;
using DateTimeAnnotationProperty = Melnotro.Services.Comments.Client.DateTimeAnnotationProperty;
using DesignBomRowBinding = Melnotro.Services.Comments.Client.DesignBomRowBinding;
using DesignReviewBinding = Melnotro.Services.Comments.Client.DesignReviewBinding;
using Document = Melnotro.Services.Comments.Client.Document;
using DocumentAnnotationProperty = Melnotro.Services.Comments.Client.DocumentAnnotationProperty;
using DocumentBinding = Melnotro.Services.Comments.Client.DocumentBinding;
using DTOUserSetting = Melnotro.Services.Comments.Client.DTOUserSetting;
using EntityAnnotation = Melnotro.Services.Comments.Client.EntityAnnotation;
using EntityAnnotationCreationResult = Melnotro.Services.Comments.Client.EntityAnnotationCreationResult;
using IssueLink = Melnotro.Services.Comments.Client.IssueLink;
using IssueLinkAnnotationProperty = Melnotro.Services.Comments.Client.IssueLinkAnnotationProperty;
using IssueStatusCategory = Melnotro.Services.Comments.Client.IssueStatusCategory;
using JiraBinding = Melnotro.Services.Comments.Client.JiraBinding;
using LwTaskBinding = Melnotro.Services.Comments.Client.LwTaskBinding;
using Mark = Melnotro.Services.Comments.Client.Mark;
using MBomRowBinding = Melnotro.Services.Comments.Client.MBomRowBinding;
using Mention = Melnotro.Services.Comments.Client.Mention;
using MentionContentBlock = Melnotro.Services.Comments.Client.MentionContentBlock;
using MultiselectAnnotationProperty = Melnotro.Services.Comments.Client.MultiselectAnnotationProperty;
using NumberAnnotationProperty = Melnotro.Services.Comments.Client.NumberAnnotationProperty;
using ParagraphContentBlock = Melnotro.Services.Comments.Client.ParagraphContentBlock;
using ReleaseBinding = Melnotro.Services.Comments.Client.ReleaseBinding;
using RequirementBinding = Melnotro.Services.Comments.Client.RequirementBinding;
using RevisionBinding = Melnotro.Services.Comments.Client.RevisionBinding;
using SearchItem = Melnotro.Services.Comments.Client.SearchItem;
using SourceMetadata = Melnotro.Services.Comments.Client.SourceMetadata;
using Status = Melnotro.Services.Comments.Client.Status;
using StatusAnnotationProperty = Melnotro.Services.Comments.Client.StatusAnnotationProperty;
using StatusMetaData = Melnotro.Services.Comments.Client.AnnotationMetadata;
using SelectAnnotationProperty = Melnotro.Services.Comments.Client.SelectAnnotationProperty;
using SelectOption = Melnotro.Services.Comments.Client.SelectOption;
using SelectValue = Melnotro.Services.Comments.Client.SelectValue;
using TextAnnotationProperty = Melnotro.Services.Comments.Client.TextAnnotationProperty;
using TextContentBlock = Melnotro.Services.Comments.Client.TextContentBlock;
using UnsupportedContentBlock = Melnotro.Services.Comments.Client.UnsupportedContentBlock;
using User = Melnotro.Services.Comments.Client.User;
using UserAnnotationProperty = Melnotro.Services.Comments.Client.UserAnnotationProperty;
using ViewerBinding = Melnotro.Services.Comments.Client.ViewerBinding;

namespace Melnotro.Comments.DataProvider.API.Annotations.Adapters
{
    /// <summary>
    /// Extension method for AnnotationApi.
    /// </summary>
    internal static class AnnotationsAPIExtensions
    {
        #region Services.Comments.Client -> Contracts.Model

        /// <summary>
        /// Convert DTO-Object -> Contracts.Model.
        /// </summary>
        /// <param name="dtoObject"> EntityAnnotation.Services.Comments.Client.</param>
        /// <param name="entityId">Entity Id.</param>
        /// <returns>AnnotationModel.Contracts.Model.</returns>
        public static AnnotationModel ToAdapterModel(this EntityAnnotation dtoObject, EntityID entityId)
            => ToAdapterModel(dtoObject.Id, dtoObject.SourceMetadata, dtoObject.Metadata, dtoObject.Activities, dtoObject.Bindings, dtoObject.Attachments, dtoObject.Properties, entityId);

        /// <summary>
        /// Convert DTO-Object -> Contracts.Model.
        /// </summary>
        /// <param name="dtoObject"> EntityAnnotation.Services.Comments.Client.</param>
        /// <param name="entityId">Entity Id.</param>
        /// <returns>AnnotationModel.Contracts.Model.</returns>
        public static AnnotationModel ToAdapterModel(this EntityAnnotationCreationResult dtoObject, EntityID entityId)
            => ToAdapterModel(dtoObject.Id, dtoObject.SourceMetadata, dtoObject.Metadata, dtoObject.Activities, dtoObject.Bindings, dtoObject.Attachments, dtoObject.Properties, entityId);

        /// <summary>
        /// Convert annotation DTO parts -> Contracts.Model.
        /// </summary>
        /// <param name="id">Annotation Id.</param>
        /// <param name="sourceMetadata">Source metadata.</param>
        /// <param name="metadata">Annotation metadata.</param>
        /// <param name="activities">Activities.</param>
        /// <param name="bindings">Bindings.</param>
        /// <param name="attachments">Attachments.</param>
        /// <param name="properties">Properties.</param>
        /// <param name="entityId">Entity Id.</param>
        /// <returns>AnnotationModel.Contracts.Model.</returns>
        private static AnnotationModel ToAdapterModel(string id,
                                                      SourceMetadata? sourceMetadata,
                                                      StatusMetaData? metadata,
                                                      Activities? activities,
                                                      IEnumerable<Binding>? bindings,
                                                      IEnumerable<Attachment>? attachments,
                                                      IDictionary<string, AnnotationProperty>? properties,
                                                      EntityID entityId)
        {
            // Id goes through StrictIDFactory, and FillTaskBindingInfo later reads it back through
            // Id!.Value; the caller's entityId is stored as given. Source metadata and annotation
            // metadata are converted only when present, so either can stay null on the model.
            var model = new AnnotationModel
            {
                Id = StrictIDFactory.ToStrictID<AnnotationID>(id),
                EntityId = entityId,
                SourceMetadata = sourceMetadata?.ToAdapterModel(),
                Metadata = metadata?.ToAdapterModel()
            };

            // The null-conditional chain yields null only when activities itself is null; a
            // present Activities object with a missing Comments list goes through AsEmptyIfNull
            // instead. Only the Comments list of Activities is read here.
            var comments = activities?.Comments.AsEmptyIfNull().Select(c => c.ToAdapterModel());
            // Skipping Add when activities was null keeps a null sequence from reaching the
            // activities list.
            if (comments != null)
                model.Activities.Add(comments);

            // Bindings and attachments are converted one by one; a binding subtype that
            // ToAdapterModel(Binding) doesn't list turns into a null entry in the projected
            // sequence rather than being filtered out.
            model.Bindings.Add(bindings.AsEmptyIfNull().Select(b => b.ToAdapterModel()));
            model.Attachments.Add(attachments.AsEmptyIfNull().Select(a => a.ToAdapterModel()));
            // Properties must be filled before the passes below, because the viewer and task
            // passes look values up by key in model.Properties. A property whose DTO subtype has
            // no case is stored as a null value under its key.
            model.Properties.UnionWith(properties.AsEmptyIfNull().ToDictionary(property => property.Key, property => property.Value.ToAdapterModel()));

            // Only the first viewer binding is looked at, and its location can be replaced from
            // the MbaDocumentPoint property.
            FillViewerBindingInfo(model.Bindings.FirstOrDefault<ViewerBindingModel>(), model.Properties);
            // This runs after bindings are converted because it reads the viewer binding's Data
            // and writes into the document binding; both must exist on the same annotation or
            // nothing changes.
            FillDocumentBindingInfo(model.Bindings);

            // Every task binding, not just the first, takes its summary, description and provider
            // fields from the one shared property dictionary, so several task bindings on one
            // annotation would all show the same values.
            foreach (var taskBinding in model.Bindings.GetItems<TaskBindingModel>())
            {
                // The annotation id is passed along because the TaskProvider.Jira branch uses it
                // as the task id.
                FillTaskBindingInfo(taskBinding, model.Properties, model.Id!.Value);
            }

            // The model is returned even when some bindings or properties converted to null.
            return model;
        }

        /// <summary>
        /// Fill Geometry by 3D Viewer binding info.
        /// </summary>
        /// <param name="viewerBinding">Binding.Services.Comments.Client.</param>
        /// <param name="properties">Properties.</param>
        private static void FillViewerBindingInfo(ViewerBindingModel? viewerBinding, AnnotationPropertiesDictionary properties)
        {
            // Without a viewer binding there is nothing to patch, and the properties are left
            // untouched.
            if (viewerBinding == null)
                return;

            //Storing the location in an mba document instead.
            if (properties.TryGetValue("MbaDocumentPoint", out var locationProperty))
            {
                // When the key exists but its value is not a TextPropertyModel, the as-cast yields
                // null, and that null overwrites the location copied from the binding DTO.
                viewerBinding.LocationConfiguration = (locationProperty as TextPropertyModel)?.Value;
            }
        }

        /// <summary>
        /// Fill Geometry by 3D Viewer binding info.
        /// </summary>
        /// <param name="bindings">bindings.</param>
        private static void FillDocumentBindingInfo(AnnotationItemsList<BindingModel> bindings)
        {
            // The document binding can only learn its unique id from a sibling viewer binding, so
            // both lookups must succeed before anything is written.
            var documentBinding = bindings.FirstOrDefault<DocumentBindingModel>();
            if (documentBinding == null)
                return;

            var viewerBinding = bindings.FirstOrDefault<ViewerBindingModel>();
            if (viewerBinding == null)
                return;

            // ParameterUtils.ParseParametersStateString turns the viewer binding's Data string
            // into a key-value map, and only its DocumentUniqueID entry is used.
            var data = Serialization.ParameterUtils.ParseParametersStateString(viewerBinding.Data);
            // A Data string without DocumentUniqueID leaves DocumentUniqueId unset, since
            // ToAdapterModel(Binding) never fills it for document bindings.
            if (!data.TryGetValue("DocumentUniqueID", out var documentId))
                return;

            documentBinding.DocumentUniqueId = documentId;
        }

        /// <summary>
        /// Fill TaskBinding Info.
        /// </summary>
        /// <param name="taskBinding">taskBinding.</param>
        /// <param name="properties">properties.</param>
        /// <param name="annotationId">Annotation ID.</param>
        private static void FillTaskBindingInfo(TaskBindingModel taskBinding, AnnotationPropertiesDictionary properties, string annotationId)
        {
            // Summary and Description are read for every provider. The as-casts give null when the
            // stored property has another type, so a mistyped property clears the field instead of
            // failing here.
            taskBinding.Summary = properties["Summary"] as TextPropertyModel;
            taskBinding.Description = properties["Description"] as DocumentPropertyModel;

            // Sources other than LwTask and Jira fall through the switch with only Summary and
            // Description filled.
            switch (taskBinding.Source)
            {
                case TaskProvider.LwTask:
                {
                    // For LwTask the Hrid, priority and status come from keys prefixed LwTask.
                    // Each is read as text through ToString and, where needed, wrapped again
                    // below.
                    taskBinding.Hrid = properties["LwTaskHrid"]?.ToString();

                    var priority = properties["LwTaskPriority"]?.ToString();
                    // The priority text is wrapped in a new select property by
                    // PropertyModel.CreateSelect instead of reusing the stored property object,
                    // and status is handled the same way with CreateStatus. A missing property
                    // passes null on to these factories.
                    taskBinding.Priority = PropertyModel.CreateSelect(priority);

                    var status = properties["LwTaskStatus"]?.ToString();
                    taskBinding.Status = PropertyModel.CreateStatus(status);
                    break;
                    }
                case TaskProvider.Jira:
                {
                    // The Jira branch keeps the stored properties' own types. Status, Priority and
                    // IssueType are cast directly and become null on a type mismatch, while Hrid
                    // and Url are taken as strings.
                    taskBinding.Hrid = properties["Hrid"]?.ToString();
                    // Here the task id is the annotation's own id, whereas LwTask ids come from
                    // the binding DTO in ToAdapterModel(Binding). ToAnnotationsDTO(BindingModel)
                    // later writes this Id back as the Jira IssueKey.
                    taskBinding.Id = StrictIDFactory.ToStrictID<TaskID>(annotationId);
                    taskBinding.Status = properties["Status"] as StatusPropertyModel;
                    taskBinding.Priority = properties["Priority"] as SelectPropertyModel;
                    taskBinding.IssueType = properties["IssueType"] as SelectPropertyModel;
                    taskBinding.Url = properties["Url"]?.ToString();
                    break;
                    }
            }
        }

        /// <summary>
        /// Convert SourceMetadata.Services.Comments.Client -> SourceMetadataModel.Contracts.Model.
        /// </summary>
        /// <param name="dtoObject"> SourceMetadata.Services.Comments.Client.</param>
        /// <returns>SourceMetadataModel.Contracts.Model.</returns>
        public static AnnotationSourceMetadata ToAdapterModel(this SourceMetadata dtoObject)
        {
            // Only Source, Version and Icon are copied, and ToNewAnnotationDTO sends only Source
            // back to the service.
            var client = new AnnotationSourceMetadata
            {
                Source = dtoObject.Source,
                Version = dtoObject.Version,
                Icon = dtoObject.Icon
            };

            return client;
        }

        /// <summary>
        /// Convert DTO-Object -> Contracts.Model.
        /// </summary>
        /// <param name="dtoObject"> StatusMetaData.Services.Comments.Client.</param>
        /// <returns>AnnotationActivityMetadata.Contracts.Model.</returns>
        public static AnnotationMetadata ToAdapterModel(this StatusMetaData dtoObject)
        {
            // Missing values get defaults instead of staying null: a null ThreadNo becomes 0 and a
            // null CreatedAt becomes the type's default. UpdatedAt falls back first to CreatedAt,
            // then to the default. For example, an annotation with UpdatedAt null and CreatedAt
            // set reports its creation time as its update time. Users are converted only when
            // present.
            var metadata = new AnnotationMetadata
            {
                ThreadNumber = dtoObject.ThreadNo ?? 0,
                CreatedAt = dtoObject.CreatedAt ?? default,
                CreatedBy = dtoObject.CreatedBy?.ToAdapterModel(),
                UpdatedAt = dtoObject.UpdatedAt ?? dtoObject.CreatedAt ?? default,
                UpdatedBy = dtoObject.UpdatedBy?.ToAdapterModel(),
                AssignedTo = dtoObject.AssignedTo?.ToAdapterModel(),
                Status = dtoObject.Status
            };

            return metadata;
        }

        /// <summary>
        /// Convert EntityBinding.Services.Comments.Client -> EntityBinding.Contracts.Model.
        /// </summary>
        /// <param name="dtoObject"> EntityBinding.Services.Comments.Client.</param>
        /// <returns>BindingModel.Contracts.Model.</returns>
        public static BindingModel? ToAdapterModel(this Binding dtoObject)
        {
            // Pattern matching takes the first case whose type fits the DTO, and any subtype not
            // listed reaches the final return null.
            switch (dtoObject)
            {
                case MBomRowBinding binding:
                    // MBomRowBinding maps to ManagedBomRowBindingModel and carries only BomRowId.
                    return new ManagedBomRowBindingModel
                    {
                        BomRowId = binding.BomRowId
                    };

                case DesignBomRowBinding designBinding:
                    // This is a field-for-field copy of the design BOM row attributes.
                    // ToAnnotationsDTO(BindingModel) mirrors the same list, so a field added on
                    // one side must be added on the other to survive a round trip.
                    return new DesignBomRowBindingModel
                    {
                        BomDesignator = designBinding.BomDesignator,
                        CatalogItemUniqueId = designBinding.CatalogItemUniqueId,
                        Comment = designBinding.Comment,
                        ComponentType = designBinding.ComponentType,
                        Description = designBinding.Description,
                        Designator = designBinding.Designator,
                        DesignItemId = designBinding.DesignItemId,
                        Footprint = designBinding.Footprint,
                        ItemGUID = designBinding.ItemGUID,
                        LibRef = designBinding.LibRef,
                        Quantity = designBinding.Quantity,
                        Revision = designBinding.Revision,
                        RevisionGUID = designBinding.RevisionGUID,
                        RevisionID = designBinding.RevisionID,
                        RevisionState = designBinding.RevisionState,
                        RevisionStatus = designBinding.RevisionStatus,
                        SchPartUniqueId = designBinding.SchPartUniqueId,
                        SourceLibraryName = designBinding.SourceLibraryName,
                        Value = designBinding.Value,
                        VaultGUID = designBinding.VaultGUID
                    };

                case DesignReviewBinding designReviewBinding:
                    return new DesignReviewBindingModel
                    {
                        DesignReviewId = designReviewBinding.DesignReviewId
                    };

                case DocumentBinding documentBinding:
                    // DocumentUniqueId is not part of this DTO; FillDocumentBindingInfo fills it
                    // afterwards from a viewer binding's Data.
                    return new DocumentBindingModel
                    {
                        DocumentName = documentBinding.DocumentName,
                        DocumentType = documentBinding.DocumentType
                    };

                case ReleaseBinding releaseBinding:
                    // The release id fills both ReleaseId and VcsRevisionGuid, so the two hold the
                    // same string; on the way back only ReleaseId is written.
                    return new ReleaseBindingModel
                    {
                        ReleaseId = releaseBinding.ReleaseId,
                        VcsRevisionGuid = releaseBinding.ReleaseId
                    };

                case RequirementBinding requirementBinding:
                    // RequirementThreadNo is read here, while ToAnnotationsDTO(BindingModel) sends
                    // back only the id and Hrid.
                    return new RequirementBindingModel
                    {
                        RequirementId = requirementBinding.RequirementId,
                        RequirementHrid = requirementBinding.RequirementHrid,
                        RequirementThreadNo = requirementBinding.RequirementThreadNo
                    };  

                case RevisionBinding revisionBinding:
                    // As with releases, the key is exposed twice: the commit hash is also copied
                    // into VcsRevisionGuid.
                    return new RevisionBindingModel
                    {
                        CommitHash = revisionBinding.CommitHash,
                        VcsRevisionGuid = revisionBinding.CommitHash
                    };


                case ViewerBinding viewerBinding:
                {
                    // The LocationConfiguration copied here can be replaced afterwards by
                    // FillViewerBindingInfo when the annotation has an MbaDocumentPoint property.
                    return new ViewerBindingModel
                    {
                        Data = viewerBinding.Data,
                        HasOriginalStateScreenshot = viewerBinding.HasOriginalStateScreenshot,
                        IconOffsetX = viewerBinding.IconOffsetX,
                        IconOffsetY = viewerBinding.IconOffsetY,
                        LayersConfiguration = viewerBinding.LayersConfiguration,
                        LocationConfiguration = viewerBinding.LocationConfiguration,
                        ObjectType = viewerBinding.ObjectType,
                        OriginOffsetX = viewerBinding.OriginOffsetX,
                        OriginOffsetY = viewerBinding.OriginOffsetY,
                        PageId = viewerBinding.PageId,
                        Type = viewerBinding.Type
                        };
                }
                case JiraBinding jiraBinding:
                {
                    // Only IssueKey and Source are set here. Hrid, Status, Priority, IssueType,
                    // Url and the task Id are filled later from the properties by
                    // FillTaskBindingInfo.
                    return new TaskBindingModel
                    {
                        IssueKey = jiraBinding.IssueKey,
                        Source = TaskProvider.Jira,
                        };
                }

                case LwTaskBinding lwTaskBinding:
                {
                    // The LwTask id serves as both IssueKey and strict task id. IssueType becomes
                    // a select built from the enum member name, so its text is LwTask, which is
                    // what TaskProvider.LwTask.ToString() returns.
                    return new TaskBindingModel
                    {
                        IssueKey = lwTaskBinding.Id,
                        Id = StrictIDFactory.ToStrictID<TaskID>(lwTaskBinding.Id),
                        Source = TaskProvider.LwTask,
                        IssueType = PropertyModel.CreateSelect(TaskProvider.LwTask.ToString()),
                        };
                }
            }

            // Unknown binding subtypes yield null, and the assembler above adds that null to the
            // binding list as is.
            return null;
        }

        /// <summary>
        /// DTO model property to model property.
        /// </summary>
        /// <param name="dtoObject">dto property.</param>
        /// <returns>Converted model property.</returns>
        public static PropertyModel? ToAdapterModel(this AnnotationProperty dtoObject)
        {
            // Each property DTO subtype maps to its matching model subtype. The property's Id,
            // Name and Required flag are not copied here; only ToPropertyDefinitionModel copies
            // them.
            switch (dtoObject)
            {
                case TextAnnotationProperty text:
                    return new TextPropertyModel
                    {
                        Value = text.Value
                    };

                case UserAnnotationProperty user:
                    // A user property without a value still yields a UserPropertyModel, with a
                    // null User, rather than no property at all.
                    return new UserPropertyModel
                    {
                        User = user.Value?.ToAdapterModel()
                    };

                case DocumentAnnotationProperty doc:
                {
                    var model = new DocumentPropertyModel();
                    // The parentheses make a missing Value and a missing Content list take the
                    // same path into AsEmptyIfNull. Each block is converted by
                    // ToAdapterModel(ContentBlock), which recurses into paragraphs.
                    var content = (doc.Value?.Content).AsEmptyIfNull().Select(d => d.ToAdapterModel());
                    model.Content.Add(content);
                    return model;
                }

                case StatusAnnotationProperty status:
                {

                    // Status keeps its id, text and optional category; its list of allowed options
                    // is read only in ToPropertyDefinitionModel.
                    return new StatusPropertyModel()
                    {
                        Id = status.Value?.Id,
                        Text = status.Value?.Text,
                        Category =  status.Value?.Category?.ToAdapterModel()
                    };
                }
                case SelectAnnotationProperty select:
                {
                    // The current value and the options are converted separately, so the selected
                    // value is its own SelectValueModel and not a reference into Options.
                    return new SelectPropertyModel
                    {
                        Value = select.Value?.ToAdapterModel(),
                        Options = select.Options
                                        .AsEmptyIfNull()
                                        .Select(s => s.ToAdapterModel())
                                        .ToList()
                    };
                }

                case MultiselectAnnotationProperty multiselect:
                    // Multiselect values and options become two separate lists, and the DTO's
                    // Value collection maps to the model's plural Values.
                    return new MultiselectPropertyModel()
                    {
                        Values = multiselect.Value
                                            .AsEmptyIfNull()
                                            .Select(s => s.ToAdapterModel()).ToList(),
                        Options = multiselect.Options
                                             .AsEmptyIfNull()
                                             .Select(s => s.ToAdapterModel()).ToList()
                    };

                case NumberAnnotationProperty number:
                    // A missing number reads as 0, and a missing date below reads as the type's
                    // default, so after conversion a blank field cannot be told apart from an
                    // explicit zero.
                    return new NumberPropertyModel
                    {
                        Value = number.Value ?? 0,
                    };

                case DateTimeAnnotationProperty date:
                    return new DateTimePropertyModel()
                    {
                        Value = date.Value ?? default
                    };

                case IssueLinkAnnotationProperty issueLink:
                    // Only the linked issue's Id and Key are kept.
                    return new IssueLinkPropertyModel
                    {
                        Id = issueLink.Value?.Id,
                        Key = issueLink.Value?.Key,
                    };

                case CheckboxAnnotationProperty checkboxProperty:
                    // Checkbox DTOs map to MultiselectCheckboxPropertyModel, which has the same
                    // shape as a multiselect; ToAnnotationsDTO(PropertyModel) maps that type back
                    // to CheckboxAnnotationProperty.
                    return new MultiselectCheckboxPropertyModel
                    {
                        Values = checkboxProperty.Value
                                                 .AsEmptyIfNull()
                                                 .Select(s => s.ToAdapterModel()).ToList(),
                        Options = checkboxProperty.Options
                                                  .AsEmptyIfNull()
                                                  .Select(s => s.ToAdapterModel()).ToList()
                    };
            }

            // Other property subtypes yield null, which ends up as a null value in the properties
            // dictionary.
            return null;
        }

        /// <summary>
        /// Extension to convert dto property to property definition model.
        /// </summary>
        /// <param name="dtoObject">dto property.</param>
        /// <returns>property definition model.</returns>
        public static PropertyDefinitionModel ToPropertyDefinitionModel(this AnnotationProperty dtoObject)
        {
            // The definition reuses the plain property conversion for its Value and adds Id, Name
            // and Required; a missing Required flag counts as false.
            var model = new PropertyDefinitionModel
            {
                Id = dtoObject.Id,
                Name = dtoObject.Name,
                Required = dtoObject.Required ?? false,
                Value = dtoObject.ToAdapterModel()
            };

            // Only status, select, checkbox and multiselect properties carry option lists. For
            // every other type, Options keeps whatever value PropertyDefinitionModel starts with.
            switch (dtoObject)
            {
                case StatusAnnotationProperty status:
                    // Status options go through the Status overload of ToAllowedValueModel and
                    // become AllowedStatusValueModel items. The other three cases resolve the
                    // method group to the SelectOption overload because of their element type.
                    model.Options = status.Options
                                          .AsEmptyIfNull()
                                          .Select(ToAllowedValueModel).ToList();
                    break;
                case SelectAnnotationProperty select:
                    model.Options = select.Options
                                          .AsEmptyIfNull()
                                          .Select(ToAllowedValueModel).ToList();
                    break;
                case CheckboxAnnotationProperty multiSelect:
                    model.Options = multiSelect.Options
                                               .AsEmptyIfNull()
                                               .Select(ToAllowedValueModel).ToList();
                    break;
                case MultiselectAnnotationProperty multiSelect:
                    model.Options = multiSelect.Options
                                               .AsEmptyIfNull()
                                               .Select(ToAllowedValueModel).ToList();
                    break;
            }

            return model;
        }

        /// <summary>
        /// Extension to convert dto status to allowed value model.
        /// </summary>
        /// <param name="dtoObject">dto status.</param>
        /// <returns>status as allowed value.</returns>
        public static AllowedValueModel ToAllowedValueModel(this Status dtoObject)
        {
            // Statuses have no separate name, so Text fills both Text and Name, and the category
            // is converted only when present. The result is typed as the AllowedValueModel base so
            // that status and select options fit into one list.
            var value = new AllowedStatusValueModel
            {
                Id = dtoObject.Id,
                Text = dtoObject.Text,
                Name = dtoObject.Text,
                StatusCategory = dtoObject.Category?.ToAdapterModel(),
            };

            return value;
        }

        /// <summary>
        /// Extension to convert dto select option to allowed value model.
        /// </summary>
        /// <param name="dtoObject">dto select option.</param>
        /// <returns>select option as allowed value.</returns>
        public static AllowedValueModel ToAllowedValueModel(this SelectOption dtoObject)
        {
            // Unlike the status overload, select options carry their own Name next to Text, plus
            // an IconUrl.
            return new AllowedValueModel
            {
                Id = dtoObject.Id,
                Name = dtoObject.Name,
                IconUrl = dtoObject.IconUrl,
                Text = dtoObject.Text
            };
        }

        /// <summary>
        /// Extension to convert dto document content block to model.
        /// </summary>
        /// <param name="dtoObject">dto document content block.</param>
        /// <returns>document content block model.</returns>
        public static ContentBlockModel? ToAdapterModel(this ContentBlock dtoObject)
        {
            // Content block DTOs map by subtype, and an unlisted block type yields null.
            switch (dtoObject)
            {
                case MentionContentBlock mention:
                {
                    // Mention blocks are always marked Inline. The mention type string is parsed
                    // into TrusteeType with Undefined as the fallback, and Undefined is also used
                    // when the block has no Mention object at all. IsMasked defaults to false when
                    // absent.
                    return new MentionContentBlockModel
                    {
                        DisplayName = mention.Mention?.DisplayName,
                        Id = mention.Mention?.Id,
                        OriginalText = mention.Text,
                        Picture = mention.Mention?.Picture,
                        Type = mention.Mention != null
                                   ? mention.Mention.MentionType.TryParseOrDefault(TrusteeType.Undefined)
                                   : TrusteeType.Undefined,
                        Inline = true,
                        IsMasked = mention.Mention?.IsMasked ?? false
                    };
                }

                case TextContentBlock text:
                {
                    // Text goes through DecodeCommentText on read, and
                    // ToAnnotationsDTO(ContentBlockModel) applies EncodeCommentText on write, so
                    // the two must stay inverse for text to round-trip. Marks are converted one by
                    // one.
                    return ContentBlockModel.CreateText(text.Text.DecodeCommentText(),
                                                        text.Marks.AsEmptyIfNull()
                                                            .Select(m => m.ToAdapterModel()));
                }

                case ParagraphContentBlock paragraph:
                {
                    var model = new ParagraphContentBlockModel();
                    // Paragraph children are converted by this same method, so nested paragraphs
                    // are followed recursively to any depth.
                    model.Content.Add(paragraph.Content.AsEmptyIfNull().Select(d => d.ToAdapterModel()));
                    return model;
                }

                case AttachmentContentBlock doc:
                {
                    // AttachmentContentBlockModel.ParseType parses the attachment type string, and
                    // AttachmentTypeString writes it back; the DTO's Url becomes ContentUrl.
                    return new AttachmentContentBlockModel
                    {
                        Id = StrictIDFactory.ToStrictID<AttachmentID>(doc.Id),
                        AttachmentType = AttachmentContentBlockModel.ParseType(doc.AttachmentType),
                        PreviewUrl = doc.PreviewUrl,
                        ContentUrl = doc.Url
                    };
                }

                case UnsupportedContentBlock unsupported:
                    // Unsupported blocks keep their UnsupportedType, so they can be written back
                    // instead of being dropped.
                    return new UnsupportedContentBlockModel()
                    {
                        UnsupportedType = unsupported.UnsupportedType
                    };
            }

            return null;
        }

        /// <summary>
        /// Extension to convert dto select option to model.
        /// </summary>
        /// <param name="dtoObject">dto select option.</param>
        /// <returns>select option model.</returns>
        public static SelectOptionModel ToAdapterModel(this SelectOption dtoObject)
        {
            // Unlike ToAllowedValueModel, this option model takes no Name from the DTO, only Id,
            // Text and IconUrl.
            return new SelectOptionModel
            {
                Id = dtoObject.Id,
                Text = dtoObject.Text,
                IconUrl = dtoObject.IconUrl
            };
        }

        /// <summary>
        /// Extension to convert dto select value to model.
        /// </summary>
        /// <param name="dtoObject">dto select value.</param>
        /// <returns>select value model.</returns>
        public static SelectValueModel ToAdapterModel(this SelectValue dtoObject)
        {
            return new SelectValueModel
            {
                Id = dtoObject.Id,
                Text = dtoObject.Text,
                IconUrl = dtoObject.IconUrl
            };
        }

        /// <summary>
        /// Extension to convert dto status category to model.
        /// </summary>
        /// <param name="dtoObject">dto status category.</param>
        /// <returns>status category model.</returns>
        public static StatusCategoryModel ToAdapterModel(this IssueStatusCategory dtoObject)
        {
            // A missing category id becomes 0.
            return new StatusCategoryModel
            {
                Id = dtoObject.Id ?? 0,
                Name = dtoObject.Name
            };
        }

        /// <summary>
        /// Extension to convert dto attachment to model.
        /// </summary>
        /// <param name="dtoObject">dto attachment.</param>
        /// <returns>attachment model.</returns>
        public static AttachmentContentBlockModel ToAdapterModel(this Attachment dtoObject)
        {
            // Standalone attachments reuse the content-block model type and also carry Source and
            // Name, which attachment content blocks don't set.
            return new AttachmentContentBlockModel
            {
                Id = StrictIDFactory.ToStrictID<AttachmentID>(dtoObject.Id),
                AttachmentType = AttachmentContentBlockModel.ParseType(dtoObject.Type),
                Source = dtoObject.Source,
                Name = dtoObject.Name,
                PreviewUrl = dtoObject.PreviewUrl,
                ContentUrl = dtoObject.ContentUrl
            };
        }

        /// <summary>
        /// Extension to convert dto user profile to model.
        /// </summary>
        /// <param name="dtoObject">dto user profile.</param>
        /// <returns>user profile info model.</returns>
        public static UserProfileInfo ToAdapterModel(this User dtoObject)
        {
            // When AsNullIfEmpty gives null for the user name, DisplayName stands in, so UserName
            // is filled whenever a display name exists. IsMasked defaults to false.
            var userProfile = new UserProfileInfo
            {
                UserID = dtoObject.Id,
                DisplayName = dtoObject.DisplayName,
                AvatarUrl = dtoObject.Picture,
                UserName = dtoObject.UserName.AsNullIfEmpty() ?? dtoObject.DisplayName,
                IsMasked = dtoObject.IsMasked ?? false
            };

            return userProfile;
        }

        /// <summary>
        /// Extension to convert dto activity to model.
        /// </summary>
        /// <param name="dtoObject">dto entityAnnotationActivity.</param>
        /// <returns>AnnotationActivityModel Model.</returns>
        public static AnnotationCommentModel ToAdapterModel(this Comment dtoObject)
        {
            // Comment ids go through StrictIDFactory like annotation ids. The metadata uses the
            // same fallbacks as annotation metadata: UpdatedAt falls back to CreatedAt, then to
            // the default.
            var model = new AnnotationCommentModel
            {
                Id = StrictIDFactory.ToStrictID<CommentID>(dtoObject.Id),
                Metadata = new ActivityMetadata
                {
                    CreatedAt = dtoObject.CreatedAt ?? default,
                    CreatedBy = dtoObject.CreatedBy?.ToAdapterModel(),
                    UpdatedAt = dtoObject.UpdatedAt ?? dtoObject.CreatedAt ?? default,
                    UpdatedBy = dtoObject.UpdatedBy?.ToAdapterModel()
                }
            };

            // The comment body is a Document whose Content list holds the blocks, and a missing
            // body or list goes through AsEmptyIfNull.
            model.Content.Add((dtoObject.Content?.Content).AsEmptyIfNull().Select(c => c.ToAdapterModel()));

            return model;
        }

        /// <summary>
        /// Extension to convert dto mark to model.
        /// </summary>
        /// <param name="dtoObject">dto mark.</param>
        /// <returns>mark model.</returns>
        public static AnnotationMark ToAdapterModel(this Mark dtoObject)
        {
            var model = new AnnotationMark
            {
                Type = dtoObject.Type
            };

            // Attributes are merged into the mark's own collection rather than assigned, so the
            // collection object created with AnnotationMark stays in place.
            model.Attributes.UnionWith(dtoObject.Attributes.AsEmptyIfNull());

            return model;
        }

        #endregion //Services.Comments.Client -> Contracts.Model

        #region Contracts.APIModel -> Services.Comments.Client

        /// <summary>
        /// Convert model to DTO.
        /// </summary>
        /// <param name="model">model object.</param>
        /// <returns>Converted ContentBlockModel.</returns>
        public static AnnotationCreateDTO ToNewAnnotationDTO(this CommentThread model)
        {
            // Of the source metadata, only Source is sent. Bindings and attachments go through
            // their ToAnnotationsDTO overloads, and a binding that the switch there doesn't handle
            // becomes a null list entry. Properties lose the Client key on the way out.
            var annotationCreateModel = new AnnotationCreateDTO
            {
                Source = model.SourceMetadata.Source,
                Bindings = model.Bindings.GetItems().Select(ToAnnotationsDTO).ToList(),
                Properties = model.Properties.ToAnnotationsDTO(),
                Attachments = model.Attachments.GetItems().Select(ToAnnotationsDTO).ToList()
            };

            // The assignee travels as an extra AssignedTo user property built from
            // AssigneeUserInfo, and only when AssignedTo is non-empty.
            if (!string.IsNullOrEmpty(model.AssignedTo))
            {
                var assignee = new UserAnnotationProperty
                {
                    Value = ToAnnotationsDTO(model.AssigneeUserInfo)
                };
                // Dictionary.Add throws ArgumentException on an existing key, so the converted
                // model.Properties must not already hold an AssignedTo entry.
                annotationCreateModel.Properties.Add("AssignedTo", assignee);
            }
            return annotationCreateModel;
        }

        /// <summary>
        /// Convert model to DTO.
        /// </summary>
        /// <param name="model">model object.</param>
        /// <returns>Converted ContentBlockModel.</returns>
        public static CommentDTO ToNewAnnotationDTO(this Contracts.Model.Comment model)
        {
            // A new comment sends only its content blocks, wrapped in a Document; ids and metadata
            // are not sent.
            return new CommentDTO
            {
                Content = new Document
                {
                    Content = model.Content.GetItems().Select(ToAnnotationsDTO).ToList()
                }
            };
        }

        /// <summary>
        /// Extension to convert to dto binding.
        /// </summary>
        /// <param name="model">model object.</param>
        /// <returns>Converted Binding.</returns>
        public static Binding? ToAnnotationsDTO(this BindingModel model)
        {
            // This is the inverse of ToAdapterModel(Binding) with fewer fields on some types:
            // releases send only ReleaseId, requirements leave out the thread number, and
            // VcsRevisionGuid is never sent.
            switch (model)
            {
                case ManagedBomRowBindingModel mBomBinding:
                    return new MBomRowBinding
                    {
                        BomRowId = mBomBinding.BomRowId
                    };

                case DesignBomRowBindingModel designBinding:
                    return new DesignBomRowBinding
                    {
                        BomDesignator = designBinding.BomDesignator,
                        CatalogItemUniqueId = designBinding.CatalogItemUniqueId,
                        Comment = designBinding.Comment,
                        ComponentType = designBinding.ComponentType,
                        Description = designBinding.Description,
                        Designator = designBinding.Designator,
                        DesignItemId = designBinding.DesignItemId,
                        Footprint = designBinding.Footprint,
                        ItemGUID = designBinding.ItemGUID,
                        LibRef = designBinding.LibRef,
                        Quantity = designBinding.Quantity,
                        Revision = designBinding.Revision,
                        RevisionGUID = designBinding.RevisionGUID,
                        RevisionID = designBinding.RevisionID,
                        RevisionState = designBinding.RevisionState,
                        RevisionStatus = designBinding.RevisionStatus,
                        SchPartUniqueId = designBinding.SchPartUniqueId,
                        SourceLibraryName = designBinding.SourceLibraryName,
                        Value = designBinding.Value,
                        VaultGUID = designBinding.VaultGUID
                    };

                case DesignReviewBindingModel reviewBinding:
                    return new DesignReviewBinding
                    {
                        DesignReviewId = reviewBinding.DesignReviewId
                    };

                case DocumentBindingModel documentBinding:
                    return new DocumentBinding
                    {
                        DocumentName = documentBinding.DocumentName,
                        DocumentType = documentBinding.DocumentType
                    };

                case ReleaseBindingModel releaseBinding:
                    return new ReleaseBinding
                    {
                        ReleaseId = releaseBinding.ReleaseId
                    };

                case RequirementBindingModel requirementBinding:
                    return new RequirementBinding
                    {
                        RequirementHrid = requirementBinding.RequirementHrid,
                        RequirementId = requirementBinding.RequirementId
                    };

                case RevisionBindingModel revisionBinding:
                    return new RevisionBinding
                    {
                        CommitHash = revisionBinding.CommitHash
                    };

                case ViewerBindingModel viewerBinding:
                    {
                        // LocationConfiguration is sent from the model, which after reading may
                        // hold the MbaDocumentPoint text instead of the value the service returned
                        // in the binding.
                        return new ViewerBinding
                        {
                            Data = viewerBinding.Data,
                            HasOriginalStateScreenshot = viewerBinding.HasOriginalStateScreenshot,
                            IconOffsetX = viewerBinding.IconOffsetX,
                            IconOffsetY = viewerBinding.IconOffsetY,
                            LayersConfiguration = viewerBinding.LayersConfiguration,
                            LocationConfiguration = viewerBinding.LocationConfiguration,
                            ObjectType = viewerBinding.ObjectType,
                            OriginOffsetX = viewerBinding.OriginOffsetX,
                            OriginOffsetY = viewerBinding.OriginOffsetY,
                            PageId = viewerBinding.PageId,
                            Type = viewerBinding.Type,
                        };
                    }

                case TaskBindingModel taskBinding:
                    // Task bindings are written per provider; any other source breaks out of the
                    // switch and returns null.
                    switch (taskBinding.Source)
                    {
                        case TaskProvider.LwTask:
                            // Both branches dereference Id, so a task binding without an Id throws
                            // here.
                            return new LwTaskBinding { Id = taskBinding.Id!.Value };
                        case TaskProvider.Jira:
                            // The Jira IssueKey is filled from the task Id, which
                            // FillTaskBindingInfo set to the annotation id on read, and not from
                            // the model's IssueKey.
                            return new JiraBinding
                            {
                                IssueKey = taskBinding.Id!.Value,
                            };
                    }

                    break;
            }

            return null;
        }

        /// <summary>
        /// Convert model to DTO.
        /// </summary>
        /// <param name="model">model object.</param>
        /// <returns>Converted AnnotationPropertiesDictionary.</returns>
        public static IDictionary<string, AnnotationProperty> ToAnnotationsDTO(this AnnotationPropertiesDictionary model)
        {
            // A new Dictionary with the default string comparer is returned, and
            // ToNewAnnotationDTO later adds AssignedTo to it.
            var dictionary = new Dictionary<string, AnnotationProperty>();

            foreach (var kvp in model)
            {
                // Every entry except the Client key, as judged by CommonHelper.SameText, is
                // copied. Values whose type has no case in ToAnnotationsDTO(PropertyModel) are
                // stored as null.
                if (!CommonHelper.SameText(kvp.Key, "Client"))
                    dictionary.Add(kvp.Key, kvp.Value.ToAnnotationsDTO());
            }

            return dictionary;
        }

        /// <summary>
        /// Converts model property to dto based on model type.
        /// </summary>
        /// <param name="model">model property.</param>
        /// <returns>converted dto property.</returns>
        public static AnnotationProperty? ToAnnotationsDTO(this PropertyModel model)
        {
            // Model property subtypes map back to DTO subtypes, and unlisted types yield null.
            switch (model)
            {
                case DateTimePropertyModel date:
                    return new DateTimeAnnotationProperty
                    {
                        Value = date.Value
                    };

                case DocumentPropertyModel doc:
                    // Document properties wrap their converted blocks in a new Document DTO.
                    return new DocumentAnnotationProperty
                    {
                        Value = new Document
                        {
                            Content = doc.Content.GetItems().Select(d => d.ToAnnotationsDTO()).ToList()
                        }
                    };

                case IssueLinkPropertyModel issueLink:
                    return new IssueLinkAnnotationProperty
                    {
                        Value = new IssueLink()
                        {
                            Id = issueLink.Id,
                            Key = issueLink.Key
                        }
                    };
                case SelectPropertyModel select:
                    // The selected value stays optional, while a missing options list becomes an
                    // empty list instead of null.
                    return new SelectAnnotationProperty
                    {
                        Value = select.Value?.ToAnnotationsDTO(),
                        Options = select.Options.AsEmptyIfNull().Select(o => o.ToAnnotationsDTO()).ToList()
                    };

                // If MultiselectCheckboxPropertyModel derives from MultiselectPropertyModel, this
                // case must stay above the multiselect case; otherwise checkboxes would be sent as
                // multiselect DTOs.
                case MultiselectCheckboxPropertyModel multiselectCheckbox:
                    return new CheckboxAnnotationProperty
                    {
                        Value = multiselectCheckbox.Values.AsEmptyIfNull().Select(v => v.ToAnnotationsDTO()).ToList(),
                        Options = multiselectCheckbox.Options.AsEmptyIfNull().Select(o => o.ToAnnotationsDTO()).ToList()
                    };

                case MultiselectPropertyModel multiselect:
                    return new MultiselectAnnotationProperty
                    {
                        Value = multiselect.Values.AsEmptyIfNull().Select(v => v.ToAnnotationsDTO()).ToList(),
                        Options = multiselect.Options.AsEmptyIfNull().Select(o => o.ToAnnotationsDTO()).ToList()
                    };

                case NumberPropertyModel number:
                    return new NumberAnnotationProperty
                    {
                        Value = number.Value
                    };

                case StatusPropertyModel status:
                    // A new Status DTO is built every time, even when Id and Text are null, and
                    // the category is converted only when present.
                    return new StatusAnnotationProperty
                    {
                        Value = new Status
                        {
                            Id = status.Id,
                            Text = status.Text,
                            Category = status.Category?.ToAnnotationsDTO()
                        }
                    };

                case TextPropertyModel text:
                    return new TextAnnotationProperty
                    {
                        Value = text.Value
                    };

                case UserPropertyModel user:
                    // A user property without a user sends a null Value.
                    return new UserAnnotationProperty
                    {
                        Value = user.User?.ToAnnotationsDTO()
                    };
            }

            return null;
        }

        /// <summary>
        /// Converts model contentBlock to dto based on model type.
        /// </summary>
        /// <param name="model">model contentBlock.</param>
        /// <returns>converted dto contentBlock.</returns>
        public static ContentBlock? ToAnnotationsDTO(this ContentBlockModel model)
        {
            // Content block models map back to DTOs, and unlisted block types yield null.
            switch (model)
            {
                case AttachmentContentBlockModel attachment:
                    // Id!.Value requires the attachment to have an id, and the type enum is turned
                    // back into its string form.
                    return new AttachmentContentBlock
                    {
                        AttachmentType = AttachmentContentBlockModel.AttachmentTypeString(attachment.AttachmentType),
                        Id = attachment.Id!.Value,
                        PreviewUrl = attachment.PreviewUrl,
                        Url = attachment.ContentUrl
                    };

                case MentionContentBlockModel textBlock:
                    // The mention type is sent as the lowercased enum name; for example,
                    // TrusteeType.Undefined becomes undefined. IsMasked is not written to the
                    // outgoing mention.
                    return new MentionContentBlock
                    {
                        Text = textBlock.OriginalText,
                        Mention = new Mention
                        {
                            DisplayName = textBlock.DisplayName,
                            Id = textBlock.Id,
                            MentionType = textBlock.Type.ToString().ToLower(),
                            Picture = textBlock.Picture
                        }
                    };

                case ParagraphContentBlockModel paragraph:
                    // Children are converted with this same method, so nested paragraphs are
                    // written recursively.
                    var content = paragraph.Content.GetItems().AsEmptyIfNull().Select(d => d.ToAnnotationsDTO());
                    return new ParagraphContentBlock
                    {
                        Content = content.ToList()
                    };

                case TextContentBlockModel text:
                    // EncodeCommentText is the counterpart of the DecodeCommentText call on read,
                    // and marks are converted one by one.
                    return new TextContentBlock
                    {
                        Text = text.Text.EncodeCommentText(),
                        Marks = text.Marks.GetItems().Select(m => m.ToAnnotationsDTO()).ToList()
                    };
                case UnsupportedContentBlockModel unsupported:
                    return new UnsupportedContentBlock
                    {
                        UnsupportedType = unsupported.UnsupportedType
                    };
            }

            return null;
        }

        /// <summary>
        /// Extension to convert model select option to dto.
        /// </summary>
        /// <param name="model">model select option.</param>
        /// <returns>select option dto.</returns>
        public static SelectOption ToAnnotationsDTO(this SelectOptionModel model)
        {
            // Name is not set on the outgoing option, even though ToAllowedValueModel reads a Name
            // from this DTO type.
            return new SelectOption
            {
                IconUrl = model.IconUrl,
                Id = model.Id,
                Text = model.Text
            };
        }

        /// <summary>
        /// Extension to convert model select value to dto.
        /// </summary>
        /// <param name="model">model select value.</param>
        /// <returns>select value dto.</returns>
        public static SelectValue ToAnnotationsDTO(this SelectValueModel model)
        {
            return new SelectValue
            {
                IconUrl = model.IconUrl,
                Id = model.Id,
                Text = model.Text
            };
        }

        /// <summary>
        /// Extension to convert model status category to dto.
        /// </summary>
        /// <param name="model">model status category.</param>
        /// <returns>status category dto.</returns>
        public static IssueStatusCategory ToAnnotationsDTO(this StatusCategoryModel model)
        {
            return new IssueStatusCategory
            {
                Id = model.Id,
                Name = model.Name
            };
        }

        /// <summary>
        /// Extension to convert model mark to dto.
        /// </summary>
        /// <param name="model">model mark.</param>
        /// <returns>mark dto.</returns>
        public static Services.Comments.Client.Mark ToAnnotationsDTO(this AnnotationMark model)
        {
            // The mark type is copied, and its attributes are turned into the DTO's dictionary
            // form.
            return new Services.Comments.Client.Mark
            {
                Type = model.Type,
                Attributes = model.Attributes.ToDictionary()
            };
        }

        /// <summary>
        /// Extension to convert model user profile to dto.
        /// </summary>
        /// <param name="model">model user profile.</param>
        /// <returns>user profile dto.</returns>
        public static User ToAnnotationsDTO(this UserProfileInfo model)
        {
            // IsMasked is read into UserProfileInfo but not written back; only the id, both names
            // and the picture are sent.
            return new User
            {
                Id = model.UserID,
                DisplayName = model.DisplayName,
                Picture = model.AvatarUrl,
                UserName = model.UserName
            };
        }

        /// <summary>
        /// Extension to convert model attachment to dto.
        /// </summary>
        /// <param name="model">model attachment.</param>
        /// <returns>attachment dto.</returns>
        public static Attachment ToAnnotationsDTO(this AttachmentContentBlockModel model)
        {
            // This is the ToAdapterModel(Attachment) mapping in reverse, and the model must have
            // an Id, because Id!.Value is dereferenced.
            return new Attachment
            {
                ContentUrl = model.ContentUrl,
                Id = model.Id!.Value,
                Name = model.Name,
                PreviewUrl = model.PreviewUrl,
                Source = model.Source,
                Type = AttachmentContentBlockModel.AttachmentTypeString(model.AttachmentType)
            };
        }

        /// <summary>
        /// Extension to convert model userSetting to dto.
        /// </summary>
        /// <param name="model">model attachment.</param>
        /// <returns>attachment dto.</returns>
        public static DTOUserSetting ToAnnotationsDTO(this UserSetting model)
        {
            // Name and value are copied unchanged, and ToAdapterModel(DTOUserSetting) performs the
            // reverse copy.
            return new DTOUserSetting
            {
                Name = model.Name,
                Value = model.Value,
            };
        }

        #endregion //Contracts.APIModel -> Services.Comments.Client

        #region Services.Comments.Client -> DataProvider.Models

        /// <summary>
        /// Extension Method for convert Comments DTO model to Data Provider model.
        /// </summary>
        /// <param name="dtoObject">Comments DTO Model.</param>
        /// <returns>Data Provider Model.</returns>
        public static SearchItemModel ToAdapterModel(this SearchItem dtoObject)
        {
            // Search results keep only Id and Title.
            return new SearchItemModel
            {
                Id = dtoObject.Id,
                Title = dtoObject.Title
            };
        }

        /// <summary>
        /// Extension Method for convert Comments DTO model to Data Provider model.
        /// </summary>
        /// <param name="dtoObject">Comments DTO Model.</param>
        /// <returns>Data Provider Model.</returns>
        public static UserSetting ToAdapterModel(this DTOUserSetting dtoObject)
        {
            // This is the inverse of ToAnnotationsDTO(UserSetting): name and value are copied as
            // they are.
            return new UserSetting
            {
                Name = dtoObject.Name,
                Value = dtoObject.Value
            };
        }

        #endregion
    }
}
