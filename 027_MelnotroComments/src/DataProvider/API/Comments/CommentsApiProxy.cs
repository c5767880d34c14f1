/*
 * Adapts a project's comment threads to the API proxy built on ApiProxyBase. It creates the
 * comments repository and then the base repositories, and it may register one lightweight task
 * provider under two task keys. Threads are read from the repository, general tasks are appended
 * when that provider exists, and project history is filled in last. Updates turn a list of thread
 * field names into property paths and values, then send them all in one UpdateAnnotationProperties
 * call for the thread id.
 */
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Model;
using Rt_Comments.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Melnotro.Comments.DataProvider.API.Comments
{
    internal class CommentsApiProxy : ApiProxyBase, IApiProxy
    {
        public bool IsNativeAnnotationAPI => false;

        public CommentsApiProxy(IProjectInfo project, IProjectSettings settings, IUserConnectionsProvider connectionsProvider) : base(project, settings, connectionsProvider) { }

        protected override void CreateRepositories()
        {
            // The comments repository is assigned before the base step runs, so it already exists
            // during the rest of repository setup.
            CommentsRepository = RepositoryFactory.CreateCommentsRepository(Project, Settings);

            base.CreateRepositories();
        }

        protected override Task LoadTaskProviders()
        {
            // When the settings report no lightweight task support, this method registers nothing.
            // GetCommentThreads then finds no LwTask entry and skips general tasks.
            if (!Settings.GetLwTasksSupport(Project, ConnectionsProvider))
                return Task.CompletedTask;

            var lwTasksRepository = RepositoryFactory.CreateLwTasksRepository(Project, Settings, "1.0");
            var lwTasksProvider = new LwTaskProvider(Project, Settings, lwTasksRepository, string.Empty, ConnectionsProvider);

            // One provider instance is registered under both the Release and LwTask keys, so a
            // lookup by either key reaches the same object.
            TaskProviders.Add(TaskProvider.Release, lwTasksProvider);
            TaskProviders.Add(TaskProvider.LwTask, lwTasksProvider);

            // Subscribe is called only after both registrations are in place.
            lwTasksProvider.Subscribe();

            return Task.CompletedTask;
        }

        public override async Task<List<AnnotationModel>> GetCommentThreads()
        {
            // Without a session id the method returns an empty list and makes no repository or
            // history call.
            if (!GuardSessionId(out var sessionId))
                return [];

            var threads = await CommentsRepository.GetCommentThreads(sessionId, Project.EntityId, null);

            // Load additional General Tasks support
            if (ConnectionsProvider.IsGeneralTasksFeatureAvailable && TaskProviders.TryGetValue(TaskProvider.LwTask, out var generalTasksProvider))
            {
                // General tasks are added only when the feature is available and an LwTask
                // provider was registered. A null or empty result adds nothing.
                var generalTasks = await generalTasksProvider.GetGeneralTasks();
                if (generalTasks is not null && generalTasks.Any())
                {
                    // General tasks go after the repository threads, so the returned list holds
                    // comment threads first and then tasks.
                    threads.AddRange(generalTasks);
                }
            }

            // History is filled after the general tasks are appended, so it covers the combined
            // list.
            await FillProjectHistoryData(sessionId, threads);

            return threads;
        }

        /// <summary>
        /// Names with no case in the switch are skipped through continue. Repeated names write the
        /// same path again through AddOrUpdate. For example, ["Status", "Foo"] on a resolved thread
        /// gives one entry: "/Status" set to the integer of ThreadResolveStatus.Resolved as text.
        /// </summary>
        public Task UpdateCommentThread(CommentThread commentThread, IEnumerable<string> fieldNames)
        {
            var properties = AnnotationPropertiesDictionary.Create();

            foreach (var propertyField in fieldNames)
            {
                PropertyModel value = null;

                switch (propertyField)
                {
                    case "Data":
                        value = PropertyModel.CreateText(commentThread.ViewerBinding?.Data);
                        break;
                    case "TaskAssignee":
                    // Both assignee names write AssignedTo, but GetFieldPath sends them to
                    // different paths: "/assigneeGuid" for TaskAssignee and "/AssignedTo" for
                    // ThreadAssignee.
                    case "ThreadAssignee":
                        value = PropertyModel.CreateText(commentThread.AssignedTo);
                        break;
                    case "Drawing":
                        // Only the first Drawing attachment is used. If there is none, the value
                        // is created from a null source.
                        var viewerAttachment = commentThread.Attachments.FirstOrDefault(attachment => attachment.AttachmentType == AttachmentType.Drawing);
                        value = PropertyModel.CreateText(viewerAttachment?.Source);
                        break;
                    case "Type":
                        value = PropertyModel.CreateText(Consts.cCommentThreadKindStrings[commentThread.Kind]);
                        break;
                    case "DocumentName":
                        value = PropertyModel.CreateText(commentThread.Document.DocumentName);
                        break;
                    case "Status":
                        ThreadResolveStatus status = commentThread.IsResolved ? ThreadResolveStatus.Resolved : ThreadResolveStatus.Unresolved;
                        // The status is sent as the enum's numeric value in text form, not as its
                        // name.
                        value = PropertyModel.CreateText($"{(int)status}");
                        break;
                    default:
                        continue;
                }

                // GetFieldPath also maps Priority and Name, but the switch above skips those names
                // through default, so they never reach this point.
                var field = GetFieldPath(propertyField);
                if (!string.IsNullOrEmpty(field))
                    properties.AddOrUpdate(field, value);
            }

            return UpdateAnnotationProperties(commentThread.Id, properties);
        }

        /// <summary>
        /// Maps field names to slash-prefixed property paths. An unknown name gives an empty
        /// string, and UpdateCommentThread treats that as "do not send".
        /// </summary>
        public static string GetFieldPath(string propertyField)
        {
            return propertyField switch
            {
                "Data" => "/Data",
                "ThreadAssignee" => "/AssignedTo",
                "TaskAssignee" => "/assigneeGuid",
                "Drawing" => "/Drawing",
                "Type" => "/Properties/Type",
                "DocumentName" => "/Properties/DocumentName",
                "Status" => "/Status",
                "Priority" => "/priority",
                "Name" => "/name",
                _ => string.Empty
            };
        }

        public Task<CommentThread> CreateGeneralTask(TaskProvider taskProvider, CommentThread commentThread)
        {
            return Task.FromResult((CommentThread)null);
        }
    }
}
