/*
 * Connects a project to the annotations backend and translates comment-thread reads, updates and
 * task creation into repository calls. Repository setup installs the annotations repository before
 * the base setup runs. Loading task providers asks that repository which task sources the project
 * has and registers a provider for each recognised one. Field updates are split into plain
 * property writes and dedicated binding or drawing calls, and the dedicated calls are used only
 * when the repository is an AnnotationsRepository. Each async method checks for a session id first
 * and returns an empty, null or no-op result without one.
 */
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.DataProvider.Serialization;

namespace Melnotro.Comments.DataProvider.API.Annotations
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    internal class AnnotationsApiProxy : ApiProxyBase, IApiProxy
    {
        public AnnotationsApiProxy(IProjectInfo project, IProjectSettings settings, IUserConnectionsProvider connectionsProvider)
            : base(project, settings, connectionsProvider) {}

        protected override void CreateRepositories()
        {
            // The annotations repository is assigned before the base call, so whatever the base
            // setup does runs with it already in place.
            CommentsRepository = RepositoryFactory.CreateAnnotationsRepository(Project, Settings);
            base.CreateRepositories();
        }

        protected override async Task LoadTaskProviders()
        {
            if (!GuardSessionId(out var sessionId))
            {
                return;
            }

            // Sources other than "lwtasks" and "jira" are ignored, and "lwtasks" is skipped too
            // when the settings report no support for it.
            var taskProviders = await CommentsRepository.GetSourcesMetadata(sessionId, Project.EntityId);
            foreach (var providerMetadata in taskProviders)
            {
                switch (providerMetadata.Source)
                {
                    case "lwtasks":
                    {
                        if (!Settings.GetLwTasksSupport(Project, ConnectionsProvider))
                        {
                            break;
                        }

                        var taskRepository = RepositoryFactory.CreateLwTasksRepository(Project, Settings, "1.0");
                        var taskProvider = new LwTaskProvider(Project, Settings, taskRepository, providerMetadata.Icon, ConnectionsProvider);
                        // One provider instance is registered under both the Release and LwTask
                        // keys, so a lookup for either kind reaches the same object; it is
                        // subscribed only after registration.
                        TaskProviders.Add(TaskProvider.Release, taskProvider);
                        TaskProviders.Add(TaskProvider.LwTask, taskProvider);
                        taskProvider.Subscribe();
                        break;
                    }
                    case "jira":
                    {
                        // The comments repository itself serves as the Jira task repository; if it
                        // does not implement ITasksRepository, the cast yields null and that null
                        // is passed to the provider.
                        var taskRepository = CommentsRepository as ITasksRepository;
                        var taskProvider = new JiraTaskProvider(Project, Settings, taskRepository, providerMetadata.Icon, ConnectionsProvider);
                        TaskProviders.Add(TaskProvider.Jira, taskProvider);
                        taskProvider.Subscribe();
                        break;
                    }
                }
            }
        }

        public bool IsNativeAnnotationAPI => true;

        public override async Task<List<AnnotationModel>> GetCommentThreads()
        {
            if (!GuardSessionId(out var sessionId))
            {
                return new List<AnnotationModel>();
            }
            
            // The list goes through project history and then design review enrichment, in that
            // order, before it is returned.
            var threads = await CommentsRepository.GetCommentThreads(sessionId, Project.EntityId, null);
            await FillProjectHistoryData(sessionId, threads);
            await FillDesignReviewData(sessionId, threads, true);

            return threads;
        }

        public async Task UpdateCommentThread(CommentThread commentThread, IEnumerable<string> filedNames)
        {
            if (!GuardSessionId(out var sessionId))
            {
                return;
            }

            // Plain property writes are collected here and sent in one call at the end.
            var propertiesDictionary = AnnotationPropertiesDictionary.Create();
            // When this is null, binding fields fall back to text properties. For example, "Data"
            // writes the viewer binding data as a text property instead of triggering a binding
            // update.
            var annotationRepo = CommentsRepository as AnnotationsRepository;

            var bindingUpdated = false;
            var documentBindingUpdated = false;
            foreach (var fieldName in filedNames)
            {
                PropertyModel property = null;
                // The property name equals the field name except for "ThreadAssignee", which is
                // stored as "AssignedTo".
                var propertyName = fieldName;
                switch (fieldName)
                {
                    case "Data":
                        if (annotationRepo != null)
                        {
                            bindingUpdated = true;
                            continue;
                        }

                        property = PropertyModel.CreateText(commentThread.ViewerBinding?.Data);
                        break;
                    case "ThreadAssignee":
                        propertyName = "AssignedTo";
                        property = PropertyModel.CreateUser(commentThread.AssignedTo);
                        break;
                    case "Drawing":
                        // Only the first drawing attachment is used, and the field is skipped when
                        // the thread has none.
                        var drawing = commentThread.Attachments.FirstOrDefault(attachment => attachment.AttachmentType == AttachmentType.Drawing);
                        if (drawing == null)
                        {
                            continue;
                        }

                        if (annotationRepo != null)
                        {
                            // The drawing update is awaited before the remaining fields are
                            // processed.
                            await annotationRepo.UpdateAnnotationDrawingAttachment(sessionId, commentThread.EntityId, commentThread.Id, drawing);
                            continue;
                        }
                        property = PropertyModel.CreateText(drawing.Source);
                        break;
                    case "Type":
                        if (annotationRepo != null)
                        {
                            bindingUpdated = true;
                            continue;
                        }

                        // The thread kind is used directly as an index into the kind string table.
                        property = PropertyModel.CreateText(Rt_Comments.Interfaces.Consts.cCommentThreadKindStrings[commentThread.Kind]);
                        break;
                    case "DocumentName":
                        if (annotationRepo != null)
                        {
                            bindingUpdated = true;
                            documentBindingUpdated = true;
                            continue;
                        }

                        property = PropertyModel.CreateText(commentThread.Document.DocumentName);
                        break;
                    case "Status":
                        // A resolved thread becomes Closed; an unresolved one becomes Open.
                        var status = commentThread.IsResolved
                            ? OpenStatus.Closed
                            : OpenStatus.Open;
                        property = PropertyModel.CreateText(status.ToString());
                        break;
                    // Field names not listed above are ignored.
                    default:
                        continue;
                }

                // AddOrUpdate means that a repeated field name keeps only its last value.
                propertiesDictionary.AddOrUpdate(propertyName, property);
            }

            // Binding updates run once after the loop, however many binding fields changed; they
            // are awaited too.
            if (bindingUpdated)
            {
                // The flag is set only on paths where annotationRepo is non-null, so the
                // repository call here has a target.
                var viewerBinding = commentThread.ViewerBinding;
                await annotationRepo.UpdateAnnotationBinding(sessionId, commentThread.EntityId, commentThread.Id, viewerBinding);
            }

            // Only "DocumentName" sets this flag, and it also sets bindingUpdated, so a document
            // name change sends both the viewer binding and the document binding.
            if (documentBindingUpdated)
            {
                var documentBinding = commentThread.DocumentBinding;
                await annotationRepo.UpdateAnnotationBinding(sessionId, commentThread.EntityId, commentThread.Id, documentBinding);
            }
            
            // The properties call is made even when every field went through a binding route and
            // the dictionary stayed empty.
            await UpdateAnnotationProperties(commentThread.Id, propertiesDictionary);
        }

        /// <summary>
        /// Returns null if there is no session, no provider for the requested kind, or no task
        /// created. Otherwise it links the new task to the thread and creates the annotation.
        /// </summary>
        public async Task<CommentThread> CreateGeneralTask(TaskProvider taskProvider, CommentThread commentThread)
        {
            if (!GuardSessionId(out var sessionId))
            {
                return null;
            }

            var provider = GetTaskProvider(taskProvider);
            if (provider == null)
            {
                return null;
            }

            var task = await provider.CreateTaskThread(commentThread);
            if (task == null)
            {
                return null;
            }

            var binding = new TaskBindingModel
            {
                Id = StrictIDFactory.ToStrictID<TaskID>(task.Guid),
                Source = taskProvider,
            };
            // The binding is added to the caller's own thread object before the annotation is
            // created from it.
            commentThread.Bindings.Add(binding);

            return (await CommentsRepository.CreateAnnotation(sessionId, Project.EntityId, commentThread)).CreateThread();
        }
    }
}
