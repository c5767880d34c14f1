using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Melnotro.Controls.Wpf.WindowPlacement;
using CollaborativeEditing.Helpers;
using CollaborativeEditing.Interfaces.VCS;
using CollaborativeEditing.PopupNotifications;
using DXP;
using PopupNotifications;
using RT_ClientServerInterface;
using RT_VcsInterfaces;
using RT_Workspace;

namespace CollaborativeEditing.Notifications
{
    /// <summary>
    /// The popups the module shows over a board's view when the server holds a newer revision of
    /// it: one per document, chosen by the document's VCS status (changed here and on the server:
    /// conflict prevention; changed on the server: out of date), shown while its document is the
    /// active one, dropped when the document or its project closes. Compare-and-merge runs the
    /// module's Compare command on the document.
    /// </summary>
    public class NotificationPopupManager
    {
        private readonly Dictionary<string, BaseVcsPopupNotification> notifications =
            new Dictionary<string, BaseVcsPopupNotification>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> documentProjects =
            new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly IPopupNotificationsService popupService = new PopupNotificationsService();
        private CommandProc compareAndMergeCommand;

        public void SetCompareAndMergeCommand(CommandProc command)
        {
            compareAndMergeCommand = command;
        }

        /// <summary>
        /// Keeps the popup for the document's new revision, replacing the one shown before; a
        /// status with no remote change keeps none.
        /// </summary>
        public void NotifyLastRevisionChanged(IDocument document, IRevisionInfo revision, TVCSStatusSet status, string projectPath)
        {
            var path = document?.DM_FullPath();
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            ClosePopupIfShown(path, true);
            var notification = CreateNotification(path, revision, status, projectPath);
            if (notification != null)
            {
                notifications[path] = notification;
                documentProjects[path] = projectPath;
            }
        }

        private BaseVcsPopupNotification CreateNotification(string path, IRevisionInfo revision, TVCSStatusSet status, string projectPath)
        {
            Func<Rect> noRectangle = () => new Rect();
            if (status.ContainsValue(TVCSStatus.vcsConflict))
            {
                return new ConflictPreventionNotification(revision, () => WorkspaceHelper.RevertLocal(path), () => CompareAndMerge(path), noRectangle);
            }

            if (status.ContainsValue(TVCSStatus.vcsOutOfDate))
            {
                return new FileOutdatedNotification(revision, () => CompareAndMerge(path), () => WorkspaceHelper.UpdateFromServer(projectPath), noRectangle);
            }

            return null;
        }

        private void CompareAndMerge(string path)
        {
            ClosePopupIfShown(path, false);
            var parameters = new ParameterList();
            parameters.AddParameter(Helpers.Consts.Commands.CompareModeParameter, Helpers.Consts.Commands.CompareWithLatestModeParameter);
            parameters.AddParameter(Helpers.Consts.Commands.CompareDocumentParameter, path);
            parameters.AddParameter(Helpers.Consts.Commands.CompareLaunchedFromParameter, "Popup");
            compareAndMergeCommand?.Invoke(GlobalVars.Client.GetCurrentView(), new StringBuilder(parameters.ToString()));
        }

        /// <summary>The popup kept for the document, or null.</summary>
        public BaseVcsPopupNotification GetNotification(string path)
        {
            return path != null && notifications.TryGetValue(path, out var notification) ? notification : null;
        }

        public bool IsShown(string path) => popupService.IsShown(GetNotification(path));

        /// <summary>Shows the document's popup over its view unless it is shown already.</summary>
        public void OpenPopupIfNotShown(IServerDocument document)
        {
            var notification = GetNotification(document?.GetFileName());
            if (notification == null || popupService.IsShown(notification))
            {
                return;
            }

            popupService.ShowPopup(notification, GlobalVars.Client.GetCurrentView() as IExternalForm);
        }

        /// <summary>Closes the document's popup; with remove, it is not shown again.</summary>
        public void ClosePopupIfShown(string path, bool remove)
        {
            var notification = GetNotification(path);
            if (notification == null)
            {
                return;
            }

            popupService.ClosePopup(notification);
            if (remove)
            {
                notifications.Remove(path);
                documentProjects.Remove(path);
            }
        }

        public void NotifyDocumentClosing(IServerDocument document)
        {
            ClosePopupIfShown(document?.GetFileName(), false);
        }

        /// <summary>Only the active document's popup stays shown.</summary>
        public void NotifyActiveDocumentChanged(IServerDocument document)
        {
            var path = document?.GetFileName();
            foreach (var other in notifications.Keys.Where(key => !string.Equals(key, path, StringComparison.OrdinalIgnoreCase)).ToList())
            {
                ClosePopupIfShown(other, false);
            }

            OpenPopupIfNotShown(document);
        }

        /// <summary>Drops the popups of the closing project's documents.</summary>
        public void NotifyProjectClosing(IProject project)
        {
            var projectPath = project?.DM_ProjectFullPath();
            if (projectPath == null)
            {
                return;
            }

            foreach (var path in documentProjects.Where(pair => string.Equals(pair.Value, projectPath, StringComparison.OrdinalIgnoreCase)).Select(pair => pair.Key).ToList())
            {
                ClosePopupIfShown(path, true);
            }
        }
    }
}
