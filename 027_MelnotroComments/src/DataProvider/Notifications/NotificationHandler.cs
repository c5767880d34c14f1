/*
 * Routes raw websocket messages to the comment service of the loaded project. HandleNotification
 * first applies a text test for comment notifications and then a JSON test for lightweight-task
 * dashboard events. A matching message is deserialized, the project's comment service is looked up
 * by project GUID, and the matching ProcessNotification overload turns the event into calls such
 * as PullCommentThread, OnDeleteCommentThread or OnCreateTaskThread. Messages for projects that
 * are not loaded are dropped.
 */
using System;
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.DataProvider.API.Tasks.Adapters;
using Melnotro.Comments.DataProvider.Serialization;
using Melnotro.Sdk.DxpAppServer.Contracts.LwTasks;
using Melnotro.Sdk.DxpAppServer.Contracts.LwTasks.Enum;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Melnotro.Sdk.DxpAppServer.Contracts.LwTasks.Events;
using Melnotro.Comments.Contracts.Model;

namespace Melnotro.Comments.DataProvider.Notifications
{
    internal class NotificationHandler
    {
        private readonly ICommentServiceInternal commentService;

        public NotificationHandler(ICommentServiceInternal commentService)
        {
            this.commentService = commentService;
        }

        /// <summary>
        /// Returns true for every comment notification, even when its project is not loaded, and
        /// false for everything else, including dashboard events it has just processed.
        /// </summary>
        public bool HandleNotification(string message)
        {
            if (IsCommentNotification(message))
            {
                var notification = JsonConvert.DeserializeObject<CommentNotification>(message);

                // The project is found by the data block's ProjectGUID.
                var provider = commentService.GetLoadedProjectCommentService(notification.Data.ManagedProjectId);

                if (provider != null)
                {
                    ProcessNotification(notification, provider);
                }

                return true;
            }

            if (IsLwTaskDashboardNotification(message))
            {
                var notification = JsonConvert.DeserializeObject<LwTaskDashboardNotificationEvent>(message);

                var provider = commentService.GetLoadedProjectCommentService(notification.Guid);

                if (provider != null)
                {
                    ProcessNotification(notification, provider);
                }
            }

            return false;
        }

        /// <summary>
        /// Does nothing when TaskEvent is missing; Created and Updated events with no task match no
        /// case and are ignored.
        /// </summary>
        private void ProcessNotification(LwTaskDashboardNotificationEvent notification, IProjectCommentServiceInternal provider)
        {
            if (notification.TaskEvent != null)
            {
                var task = notification.TaskEvent.Task;

                switch (notification.TaskEvent.Event)
                {
                    case LwTaskNotificationEventType.Created when task != null:
                        var commentThread = CommentsFactory.CreateThread(task.ToAdapterModel());

                        provider.OnCreateTaskThread(commentThread);
                        break;
                    case LwTaskNotificationEventType.Updated when task != null:

                        var updatedCommentThread = CommentsFactory.CreateThread(task.ToAdapterModel());

                        provider.OnUpdateTaskThread(updatedCommentThread);
                        break;
                    case LwTaskNotificationEventType.MessageEvent:
                        {
                            var guid = notification.TaskEvent.Guid;
                            var messageModel = notification.TaskEvent.Message.ToAdapterModel();
                            // MessageEventType must be set here, since its Value is read directly;
                            // a deletion removes the comment by thread GUID and message id and
                            // ends the method.
                            if (notification.TaskEvent.MessageEventType.Value == LwTaskMessageNotificationEventType.Deleted)
                            {
                                provider.OnDeleteComment(guid, messageModel.Id.Value);
                                return;
                            }

                            // Any other message event becomes a comment whose annotation id is the
                            // task event's GUID, applied as an update to the general task comment.
                            var commentModel = CommentsFactory.CreateComment(messageModel, StrictIDFactory.ToStrictID<AnnotationID>(guid));

                            provider.OnUpdateGeneralTaskComment(guid, commentModel);

                            break;
                        }
                    case LwTaskNotificationEventType.Deleted:
                        if (task != null)
                        {
                            // Removes the thread under both the task's thread GUID and the task's
                            // own GUID.
                            provider.OnDeleteCommentThread(task.ThreadGuid);
                            provider.OnDeleteCommentThread(task.Guid);
                        }

                        break;
                }
            }
        }

        private void ProcessNotification(CommentNotification notification, IProjectCommentServiceInternal provider)
        {
            // Thread changes and added or changed comments re-pull the whole thread, deletions are
            // applied locally, and CommentThreadAdded or unknown actions are ignored.
            switch (notification.Action)
            {
                case CommentNotification.CommentThreadChangedAction:
                    provider.PullCommentThread(notification.Data.ThreadId);
                    break;
                case CommentNotification.CommentThreadDeletedAction:
                    provider.OnDeleteCommentThread(notification.Data.ThreadId);
                    break;
                case CommentNotification.CommentAddedAction:
                    provider.PullCommentThread(notification.Data.ThreadId);
                    break;
                case CommentNotification.CommentChangedAction:
                    provider.PullCommentThread(notification.Data.ThreadId);
                    break;

                case CommentNotification.CommentDeletedAction:
                    provider.OnDeleteComment(notification.Data.ThreadId, notification.Data.CommentId);
                    break;

                default:
                    return;
            }
        }

        private bool IsCommentNotification(string message)
        {
            if (string.IsNullOrEmpty(message))
                return false;

            var messageType = string.Empty;

            var startIndex = message.IndexOf(Environment.NewLine, StringComparison.OrdinalIgnoreCase);

            if (startIndex > -1)
            {
                // Takes the text up to the line break but drops one more character, so the "{"
                // of an indented JSON message is no type. A newline at index 0 gives an empty
                // message type.
                messageType = message.Substring(0, Math.Max(startIndex - 1, 0));
            }

            // Requires an empty message type and both key names after index 0. Single-line JSON
            // has no newline and goes on to the name check; a message beginning "Chat" and a
            // newline yields "Cha" and is rejected.
            return string.Empty.Equals(messageType) &&
                   (
                       message.IndexOf("CommentAUTHOR", StringComparison.OrdinalIgnoreCase) > 0 &&
                       message.IndexOf("CommentDATE", StringComparison.OrdinalIgnoreCase) > 0
                   );
        }

        /// <summary>
        /// True only for JSON whose EntityType key, matched case-insensitively, parses as a
        /// LwTaskEntityType, including a numeric string that Enum.TryParse accepts; malformed JSON
        /// is caught and gives false.
        /// </summary>
        private bool IsLwTaskDashboardNotification(string message)
        {
            if (string.IsNullOrEmpty(message))
                return false;

            try
            {
                var notification = JObject.Parse(message);
                if (notification.TryGetValue("EntityType", StringComparison.OrdinalIgnoreCase, out var entityToken)
                    && Enum.TryParse<LwTaskEntityType>(entityToken.ToString(), out _))
                {
                    return true;
                }
            }
            catch (JsonException)
            {
                // no-op
            }

            return false;
        }
    }
}
