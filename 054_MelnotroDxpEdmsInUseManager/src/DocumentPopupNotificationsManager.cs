/*
 * Keeps one in-use popup per document key, built from project GUID and relative path, and shows,
 * re-shows, repositions or closes it as editing, user and VCS events arrive. The show methods find
 * the open document among the client's server modules and take its first non-panel view. They
 * build a notification whose placement callback asks the GUI manager for the editor's in-use
 * rectangle, replace any earlier notice under the same key, and hand the new one to the popup
 * service. The dictionary is the shared state: entries leave it on ClosePopup, on a VCS code 1
 * event, or when a successfully shown popup raises CloseRequested. Active-document changes re-show
 * a stored popup after a short delay, marshalled onto the UI dispatcher.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;
using Melnotro.Controls.Wpf.WindowPlacement;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Edms.InUseManager.Interfaces;
using Melnotro.Dxp.Edms.InUseManager.Model;
using Melnotro.Dxp.Edms.InUseManager.PopupNotifications;
using Melnotro.Dxp.Edms.InUseManager.Services;
using Melnotro.Dxp.Edms.PopupNotifications;
using RT_ClientServerInterface;
using rt_basic;
using System;
using System.Collections.Generic;
using Rt_EDMS;
using RT_VcsInterfaces;

namespace Melnotro.Dxp.Edms.InUseManager
{
    /// <summary>
    /// Holds no locks, so callers must touch the dictionary from a single thread; the delayed
    /// active-document path returns to the UI dispatcher for this.
    /// </summary>
    public class DocumentPopupNotificationsManager : IDisposable
    {
        private readonly IPopupNotificationsService popupNotificationsService = PopupNotificationsServiceFactory.Create();
        private readonly string currentUserGuid;
        private readonly UsersService usersService;
        private readonly Dispatcher uiDispatcher;
        private readonly Logger log = new Logger();
        /// <summary>
        /// Keys look like "P1_Sheets/A.txt" and use the default case-sensitive string comparer, so
        /// the same path in another letter case gets a separate entry.
        /// </summary>
        private readonly IDictionary<string, PopupNotification> notifications = new Dictionary<string, PopupNotification>();
        /// <summary>
        /// Set before the delay and read after it, so if several changes arrive within the delay,
        /// every pending continuation sees the latest document.
        /// </summary>
        private IServerDocument activeDocument;
        /// <summary>
        /// Milliseconds passed to Task.Delay.
        /// </summary>
        private const int ActiveDocumentChangedDelay = 100;

        public DocumentPopupNotificationsManager(string currentUserGuid, UsersService usersService, Dispatcher uiDispatcher)
        {
            this.currentUserGuid = currentUserGuid;
            this.usersService = usersService;
            this.uiDispatcher = uiDispatcher;
        }

        /// <summary>
        /// Returns early when a being-edited notice already exists for the key, so that notice is
        /// never replaced by an editing-started one; a notice of any other kind under the key is
        /// replaced.
        /// </summary>
        public void ShowDocumentEditingStarted(RemoteDocumentState remoteDocumentState, DocumentEventArgs documentArgs)
        {
            var key = GetKey(documentArgs);
            if (notifications.TryGetValue(key, out var n) && n is DocumentBeingEditedNotification)
            {
                return;
            }

            // The open document is later matched by this bare file name, so a same-named file in
            // another folder can match; the first match wins.
            var docName = Path.GetFileName(documentArgs.DocumentRelativePath);
            // Takes the first Edit usage by a user other than the current one; a null state or no
            // such usage ends with the error log.
            var editUsage = remoteDocumentState?.Usages.FirstOrDefault(u => u.Action == RemoteUserAction.Edit && u.UserGuid != currentUserGuid);
            if (editUsage == null)
            {
                log.Error($"Attempt to send document in use notification. Empty other editor name. ProjectGuid: {documentArgs.ProjectGuid}, DocumentRelativePath: {documentArgs.DocumentRelativePath}");
                return;
            }
            // A user missing from the cache ends the call silently, because the placement callback
            // needs the user's FullName.
            var remoteUserInfo = usersService.GetUserFromCache(editUsage.UserGuid);
            if (remoteUserInfo == null)
            {
                return;
            }

            var document = GetOpenDocuments()
                .FirstOrDefault(x =>
                {
                    var fileName = x.GetFileName();
                    // Skips empty names because a null name would make Path.GetFileName return
                    // null and the Equals call throw.
                    if (string.IsNullOrEmpty(fileName)) return false;
                    return Path.GetFileName(fileName).Equals(docName, StringComparison.OrdinalIgnoreCase);
                });
            if (document == null)
            {
                return;
            }

            var documentView = GetDocumentEditorView(document);
            if (documentView == null)
            {
                return;
            }

            // Passed as a delegate, so the rectangle is computed whenever the notification asks
            // for it rather than once here.
            Rect GetEditorPlacement() => GetInUseUserRect(documentView, remoteUserInfo.FullName);
            // Given to the notification as the second placement value, next to the callback.
            var noPlacement = PopupNotificationPlacement.LowerCenter;

            var notification = new DocumentEditingStartedNotification(remoteUserInfo, RemoteUserAction.Edit, document.GetKind(), GetEditorPlacement, noPlacement);
            // Closes and replaces any earlier notice for this key.
            if (notifications.TryGetValue(key, out var previous))
            {
                previous.CloseCommand.Execute(null);
                previous.CloseRequested -= NotificationCloseRequested;
            }
            notifications[key] = notification;
            ShowPopup(notification, documentView);
        }

        /// <summary>
        /// Returns the first view whose GetIsPanel is false, or null when the document has no views
        /// or only panel views.
        /// </summary>
        private IServerDocumentView GetDocumentEditorView(IServerDocument document)
        {
            for (var i = 0; i < document.GetCount(); i++)
            {
                var documentView = document.GetView(i);
                if (!documentView.GetIsPanel())
                {
                    return documentView;
                }
            }

            return null;
        }

        private void OpenActiveDocumentPopupIfNeed()
        {
            if (activeDocument != null)
            {
                // Fire and forget: the task is discarded, so exceptions from it are not observed
                // here.
                _ = OpenPopupIfNotShownAsync(activeDocument);
            }
        }

        private Rect GetInUseUserRect(IServerDocumentView view, string otherEditorName)
        {
            TRect info = DXP.GlobalVars.Client.GetGUIManager().GetInUseUserRect(view, otherEditorName);

            // Copies the four edges of the client TRect in Left, Top, Right, Bottom order.
            return new Rect(info.Left, info.Top, info.Right, info.Bottom);
        }

        private void ShowPopup(PopupNotification notification, IServerDocumentView docView)
        {
            // The close handler is attached only when the service reports the popup was shown, so
            // a notice that failed to show stays stored without it.
            if (popupNotificationsService.ShowPopup(notification, docView))
            {
                notification.CloseRequested += NotificationCloseRequested;
            }
        }

        private void NotificationCloseRequested(PopupNotification notification)
        {
            // The handler receives only the notification, so its key is found by reference; when
            // nothing matches, the default pair has a null Key and nothing changes.
            var kvp = notifications.FirstOrDefault(x => ReferenceEquals(x.Value, notification));
            if (kvp.Key != null)
            {
                notification.CloseRequested -= NotificationCloseRequested;
                notifications.Remove(kvp.Key);
            }
        }

        /// <summary>
        /// Ignores calls with a null state. Removing the key after closing is harmless if the close
        /// handler has already removed it.
        /// </summary>
        public void ClosePopup(LocalProjectState localProjectState, RemoteDocumentState remoteDocumentState, IDocumentNotification documentNotification)
        {
            if (localProjectState == null || remoteDocumentState == null)
            {
                return;
            }

            var key = GetKey(localProjectState, remoteDocumentState);
            if (notifications.TryGetValue(key, out var notification))
            {
                notification.CloseCommand.Execute(null);
                notifications.Remove(key);
            }
        }

        /// <summary>
        /// Builds the key from the project found for the document's file and the relative path
        /// under its folder, and returns without effect when there is no editor view, no project
        /// state or no relative path.
        /// </summary>
        public async Task OpenPopupIfNotShownAsync(IServerDocument document)
        {
            var docView = GetDocumentEditorView(document);
            if (docView == null)
            {
                return;
            }

            var dxpHelper = new DxpHelper();
            var projectState = await dxpHelper.GetProjectStateByDocumentAsync(document.GetFileName());
            if (projectState == null)
            {
                return;
            }

            if (Utility.TryGetDocumentRelativePath(document.GetFileName(), projectState.ProjectFolder, out var relativePath, out var _))
            {
                var key = GetKey(projectState, relativePath);
                if (notifications.TryGetValue(key, out var notification))
                {
                    // Only stored notices are re-shown, and only if the service says they are not
                    // currently visible.
                    if (!popupNotificationsService.IsShown(notification))
                    {
                        ShowPopup(notification, docView);
                    }
                }
            }
        }

        public void ShowDocumentBeingEdited(LocalProjectState localProjectState, RemoteDocumentState remoteDocumentState, LocalDocumentState localDocumentState, RemoteUsageInfo otherEditor)
        {
            if (localProjectState == null || remoteDocumentState == null || localDocumentState == null)
            {
                return;
            }

            // The user may be missing from the cache, in which case no notice is shown, since the
            // placement callback reads its FullName.
            var remoteUserInfo = usersService.GetUserFromCache(otherEditor.UserGuid);
            if (remoteUserInfo == null)
            {
                return;
            }

            // Matches the full path ignoring case, unlike ShowDocumentEditingStarted, which
            // matches only the file name.
            var document = GetOpenDocuments()
                .FirstOrDefault(x => string.Equals(x.GetFileName(), localDocumentState.FullPath, StringComparison.OrdinalIgnoreCase));
            if (document == null)
            {
                return;
            }

            var documentView = GetDocumentEditorView(document);
            if (documentView == null)
            {
                return;
            }

            Rect GetEditorPlacement() => GetInUseUserRect(documentView, remoteUserInfo.FullName);
            var noPlacement = PopupNotificationPlacement.LowerCenter;

            var kind = document.GetKind();
            // Stores the full path so NotifyDocumentVcsStatusChanged can find this notice by path.
            var notification = new DocumentBeingEditedNotification(remoteUserInfo, RemoteUserAction.Edit, kind, localDocumentState.FullPath, GetEditorPlacement, noPlacement);
            var key = GetKey(localProjectState, remoteDocumentState);
            if (notifications.TryGetValue(key, out var previous))
            {
                previous.CloseCommand.Execute(null);
                previous.CloseRequested -= NotificationCloseRequested;
            }
            notifications[key] = notification;
            ShowPopup(notification, documentView);
        }

        /// <summary>
        /// Being async void, no caller can await it or catch its exceptions. When nothing is stored
        /// it returns before recording the document, so no delay or re-show happens.
        /// </summary>
        public async void NotifyActiveDocumentChanged(IServerDocument serverDocument)
        {
            if (!notifications.Any())
            {
                return;
            }

            activeDocument = serverDocument;
            await Task.Delay(ActiveDocumentChangedDelay);
            // Invoke runs the re-show synchronously on the UI thread after the delay.
            uiDispatcher.Invoke(OpenActiveDocumentPopupIfNeed);
        }

        internal void NotifyDocumentUserChanged(string projectGuid, string documentRelativePath,
            IEDMS_InUseDocumentState inUseState)
        {
            var key = GetKey(projectGuid, documentRelativePath);
            // Only stored notices that implement IDocumentPopupNotification are updated or closed.
            if (!notifications.TryGetValue(key, out var notification) ||
                notification is not IDocumentPopupNotification documentNotification)
            {
                return;
            }

            var states = inUseState?.GetUserStates();
            var userStates = states?.GetCount().GetEnumerable(i => (IEDMS_InUseUserState)states.GetItem(i));
            // Counts as removed unless some state has both the notice's email and its action,
            // compared as ints; a matching email with a different action, or a null state list,
            // closes the notice.
            var isUserRemoved = userStates is null || userStates.All(x =>
                x.GetEmail() != documentNotification.RemoteUserInfo.EMail ||
                (int)x.GetAction() != (int)documentNotification.RemoteAction);
            if (isUserRemoved)
            {
                notification.CloseCommand.Execute(null);
                return;
            }
            // The remote user is still present, so only the popup's position is refreshed.
            popupNotificationsService.UpdatePosition(notification);
        }

        public void NotifyDocumentVcsStatusChanged(string documentPath, INotification documentNotification)
        {
            // Only VCS notifications with code 1 act; the first being-edited notice whose stored
            // path matches, ignoring case, is closed and removed.
            if (documentNotification is IVCSNotification vcsNotification && vcsNotification.GetCode() == 1)
            {
                var kvp = notifications.FirstOrDefault(x => x.Value is DocumentBeingEditedNotification n &&
                                                            n.DocumentPath.Equals(documentPath, StringComparison.OrdinalIgnoreCase));
                var key = kvp.Key;
                if (key != null)
                {
                    kvp.Value.CloseCommand.Execute(null);
                    notifications.Remove(key);
                }
            }
        }

        /// <summary>
        /// Yields lazily over every document of every server module, so callers using
        /// FirstOrDefault stop at the first match.
        /// </summary>
        private IEnumerable<IServerDocument> GetOpenDocuments()
        {
            var client = DXP.GlobalVars.Client;
            for (var i = 0; i < client.GetCount(); i++)
            {
                var serverModule = client.GetServerModule(i);
                for (var j = 0; j < serverModule.GetDocumentCount(); j++)
                {
                    var document = serverModule.GetDocuments(j);
                    yield return document;
                }
            }
        }

        /// <summary>
        /// All GetKey overloads must build the same "guid_path" format, or lookups across the show,
        /// close and update paths miss.
        /// </summary>
        private string GetKey(DocumentEventArgs documentEventArgs)
        {
            return $"{documentEventArgs.ProjectGuid}_{documentEventArgs.DocumentRelativePath}";
        }

        private string GetKey(LocalProjectState localProjectState, RemoteDocumentState remoteDocumentState)
        {
            return $"{localProjectState.ProjectGuid}_{remoteDocumentState.RelativePath}";
        }

        private string GetKey(LocalProjectState localProjectState, string relativePath)
        {
            return $"{localProjectState.ProjectGuid}_{relativePath}";
        }

        private string GetKey(string projectGuid, string relativePath)
        {
            return $"{projectGuid}_{relativePath}";
        }

        /// <summary>
        /// Only resets the popup service; the dictionary and its close handlers are left as they
        /// are.
        /// </summary>
        public void Dispose()
        {
            popupNotificationsService.Reset();
        }
    }
}
