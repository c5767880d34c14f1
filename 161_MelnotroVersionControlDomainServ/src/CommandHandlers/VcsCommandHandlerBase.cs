/*
 * Shared base for version-control command handlers. It holds the background status service,
 * notification service, client, UI service and file-system service passed in by the subclass, and
 * resolves the version-control manager from the container on first use. Its helpers list a
 * project's documents (the project file first, then each logical document) and then act on the
 * documents the client has open: they release and later re-acquire data file handles, close shown
 * or vanished documents, and filter documents by their background VCS status. Notifications are
 * built by the notification service and broadcast through the client.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.VersionControl.Contracts.IoC;
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Interfaces.Background;
using Melnotro.VersionControl.Contracts.Interfaces.Notification;
using RT_ClientServerInterface;
using RT_VCSFileNames;
using RT_VcsInterfaces;
using Basic;
using Melnotro.VersionControl.DomainServices.Helpers;
using Melnotro.VersionControl.DomainServices.Constants;
using Melnotro.VersionControl.Contracts.Models;
using Melnotro.Controls.Wpf;
using System.Windows;
using System.Windows.Input;

namespace Melnotro.VersionControl.DomainServices.CommandHandlers
{
    public abstract class VcsCommandHandlerBase
    {
        /// <summary>
        /// Guards the one-time resolve in VcsManager so concurrent first reads do not each call the
        /// container.
        /// </summary>
        private readonly object vcsManagerResolveLock = new object();
        private IVcsManager vcsManager;

        public VcsCommandHandlerBase(IVcsBackgroundService backgroundService, INotificationService notificationService,
            IClient client, IUIService uiService, IFileSystemService fileSystemService)
        {
            this.BackgroundService = backgroundService;
            this.NotificationService = notificationService;
            this.Client = client;
            this.FileSystemService = fileSystemService;
            this.UIService = uiService;
        }

        public IVcsManager VcsManager
        {
            get
            {
                lock (vcsManagerResolveLock)
                {
                    // The container is asked only while the cached value is null, so a null result
                    // is retried on the next read.
                    vcsManager ??= Container.Resolve<IVcsManager>();
                }

                return vcsManager;
            }
        }

        protected IVcsBackgroundService BackgroundService { get; private set; }

        protected INotificationService NotificationService { get; private set; }

        protected IClient Client { get; private set; }

        protected IFileSystemService FileSystemService { get; private set; }

        protected IUIService UIService { get; private set; }

        /// <summary>
        /// A null project is ignored; otherwise the background service is told to invalidate the
        /// given files of that project.
        /// </summary>
        public void Refresh(IVcsProject vcsProject, IVcsFileNames fileNames)
        {
            if (vcsProject != null)
            {
                BackgroundService.Invalidate(vcsProject, fileNames);
            }
        }

        /// <summary>
        /// Every SendNotification overload builds the notification through NotificationService and
        /// broadcasts it via InternalSendNotification; the overloads differ only in the shape of
        /// the file list and the second list they pass.
        /// </summary>
        protected void SendNotification(int code, IVcsFileNames fileNames, string projectGuid = "")
        {
            InternalSendNotification(NotificationService.CreateVcsNotification(code, fileNames, null, projectGuid));
        }

        protected void SendNotification(int code, IVcsFileNames fileNames, IVcsFileNames fileNamesEx,
            string projectGuid = "")
        {
            InternalSendNotification(NotificationService.CreateVcsNotification(code, fileNames, fileNamesEx,
                projectGuid));
        }

        /// <summary>
        /// The single-string overload passes string.Empty as the second list, where the other
        /// overloads pass null.
        /// </summary>
        protected void SendNotification(int code, string fileNames, string projectGuid = "")
        {
            InternalSendNotification(NotificationService.CreateVcsNotification(code, fileNames, string.Empty,
                projectGuid));
        }

        protected void SendNotification(int code, IEnumerable<string> fileNames, string projectGuid = "")
        {
            InternalSendNotification(NotificationService.CreateVcsNotification(code, fileNames, null, projectGuid));
        }

        /// <summary>
        /// Returns true when neither Shift key is down, or when the project has no options for the
        /// command. Example: Shift held and options set gives false. Because of the short-circuit,
        /// project is only read while a Shift key is down.
        /// </summary>
        protected bool CanExecuteCommand(IVcsProject project, TVcsCommand command)
        {
            return (!Keyboard.IsKeyDown(Key.LeftShift) && !Keyboard.IsKeyDown(Key.RightShift)) ||
                   project.GetCommandOptions(command) == TVcsCommandOption.VcsCommand_None;
        }

        protected bool CheckUsingEditorLicense()
        {
            return DXP.Utils.CheckUsingEditorLicense(Container.Resolve<IServerSecurity>());
        }

        /// <summary>
        /// Only the no-access write state asks the user; confirming with OK returns true, Cancel
        /// returns false, and every other state returns true without a prompt.
        /// </summary>
        protected bool CheckWriteAccessRights(IVcsProject vcsProject)
        {
            if (vcsProject.GetProject().DM_WriteAccessState() == TWriteAccessState.WASTATE_NOACCESS)
            {
                var dialogResult = Melnotro.Controls.Wpf.MessageBox.Show(
                    "Only local commit can be performed, but data will not be sent to the server and become available to others. Are you sure you want to proceed?",
                    "Warning",
                    MessageBoxButton.OKCancel, MessageBoxImage.Warning);
                return dialogResult == MessageBoxResult.OK;
            }

            return true;
        }

        private void InternalSendNotification(INotification notification)
        {
            Client.BroadcastNotification(notification);
        }

        /// <summary>
        /// Lazy sequence: a null project yields nothing, otherwise the project file path comes
        /// first (unless addProjectFile is false), followed by each logical document in index
        /// order. Callers that enumerate more than once re-query the project.
        /// </summary>
        protected IEnumerable<string> GetProjectDocuments(IDXPProject project, bool addProjectFile = true)
        {
            if (project == null)
            {
                yield break;
            }

            if (addProjectFile)
            {
                yield return project.DM_ProjectFullPath();
            }

            var documentCount = project.DM_LogicalDocumentCount();
            for (var i = 0; i < documentCount; i++)
            {
                yield return project.DM_LogicalDocuments(i).DM_FullPath();
            }
        }

        /// <summary>
        /// Must be paired with AcquireDataFileHandles(releasedFiles) once the caller has finished
        /// with the files on disk; only paths whose server document was found are added to
        /// releasedFiles.
        /// </summary>
        protected bool ReleaseDataFileHandles(IDXPProject project, List<string> releasedFiles)
        {
            var documents = GetProjectDocuments(project).ToList();
            var initialSize = documents.Count;
            // The ownership check removes entries from the list; when the workspace or its
            // preferences are unavailable, the message warning level is used.
            DXP.Utils.FileOwnershipRemoveFilesOwnedByOther(documents, DXP.GlobalVars.DXPWorkSpace?.DM_Preferences()?.GetFileOwnership_WarningLevelSave() ?? TFileOwnershipWarningLevel.eFileOwnershipWarningLevel_Message);

            // If any document was dropped by the ownership check, the method returns false before
            // releasing any handle, so releasedFiles is left unchanged.
            if (initialSize != documents.Count)
            {
                return false;
            }

            foreach (var document in documents)
            {
                var serverDocument = Client.GetDocumentByPath(document);
                if (serverDocument != null)
                {
                    serverDocument.ReleaseDataFileHandle();
                    releasedFiles.Add(document);
                }
            }

            return true;
        }

        /// <summary>
        /// Paths with no matching server document are skipped.
        /// </summary>
        protected void AcquireDataFileHandles(IEnumerable<string> documentPaths)
        {
            foreach (var documentPath in documentPaths)
            {
                var serverDocument = Client.GetDocumentByPath(documentPath);
                serverDocument?.AcquireDataFileHandle();
            }
        }

        /// <summary>
        /// Works only for IVcsProject6 projects; anything else, a null list or an empty list gives
        /// null. The path match ignores case, and the first matching conflict wins.
        /// </summary>
        protected IVcsConflictData FindLocalConflictByFilePath(IVcsProject vcsProject, string filePath)
        {
            if (!(vcsProject is IVcsProject6 vcsProject6))
                return null;

            var conflicts = vcsProject6.GetLocalConflictsData();
            if (conflicts is null || conflicts.GetCount() == 0)
                return null;

            return conflicts.ToEnumerable()
                .Where(c => string.Equals(c.GetFilePath(), filePath, StringComparison.OrdinalIgnoreCase))
                .FirstOrDefault();
        }

        /// <summary>
        /// A document counts only when the client knows it and it is both shown and modified; a
        /// null project or one without a DXP project gives false.
        /// </summary>
        protected bool ProjectHasOpenModifiedDocuments(IVcsProject vcsProject)
        {
            var vcsProjectFocused = vcsProject?.GetProject();
            if (vcsProjectFocused == null) return false;

            var projectDocuments = GetProjectDocuments(vcsProjectFocused).ToList();
            foreach (var projectDocument in projectDocuments)
            {
                var foundDocument = Client.GetDocumentByPath(projectDocument);
                if (foundDocument != null &&
                    foundDocument.GetIsShown() &&
                    foundDocument.GetModified())
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Closes every shown document of the project, including the project file itself, without
        /// checking whether it is modified.
        /// </summary>
        protected void CloseAllProjectDocuments(IVcsProject vcsProject)
        {
            var vcsProjectFocused = vcsProject?.GetProject();
            if (vcsProjectFocused == null) return;

            var projectDocuments = GetProjectDocuments(vcsProjectFocused).ToList();
            foreach (var projectDocument in projectDocuments)
            {
                var foundDocument = Client.GetDocumentByPath(projectDocument);
                if (foundDocument != null &&
                    foundDocument.GetIsShown())
                {
                    Client.CloseDocument(foundDocument);
                }
            }
        }

        /// <summary>
        /// Acts only on rooted paths that no longer exist on disk; relative paths are never treated
        /// as missing.
        /// </summary>
        protected void CloseRenamedOrDeletedDocuments(IVcsProject vcsProject, bool removeFromProject)
        {
            var vcsProjectFocused = vcsProject?.GetProject();
            if (vcsProjectFocused == null) return;

            var projectDocuments = GetProjectDocuments(vcsProjectFocused).ToList();
            foreach (var projectDocument in projectDocuments)
            {
                var isRooted = Path.IsPathRooted(projectDocument);
                if (isRooted && !File.Exists(projectDocument))
                {
                    if (removeFromProject)
                    {
                        // The workspace form is refreshed after each removal, once per missing
                        // document.
                        vcsProjectFocused.DM_RemoveSourceDocument(projectDocument);
                        vcsProjectFocused.DM_RefreshInWorkspaceForm();
                    }

                    var foundDocument = Client.GetDocumentByPath(projectDocument);
                    if (foundDocument != null &&
                        foundDocument.GetIsShown())
                    {
                        // The modified flag is cleared before closing, so the document is closed
                        // as unmodified.
                        foundDocument.SetModified(false);
                        Client.CloseDocument(foundDocument);
                    }
                }
            }
        }

        /// <summary>
        /// Sends the workspace manager's save command for the focused project and its documents,
        /// limited to modified objects.
        /// </summary>
        protected void SaveProject()
        {
            var Command = "WorkspaceManager:SaveObject";
            var lParameters = new DXP.ParameterList();
            lParameters.AddParameter("Result", false, true);
            lParameters.AddParameter("ObjectKind", "FocusedProjectAndDocuments");
            lParameters.AddParameter("ModifiedOnly", true, true);
            DXP.Utils.MessageRouterSendCommandToModule(Command, lParameters.ToString(), null);
        }

        /// <summary>
        /// Includes a document, the project file among them, when its background status shares at
        /// least one value with statuses. Example: statuses {Modified, Missing} and a file status
        /// of {Modified, OldRev} includes the file; an empty statuses array gives an empty result.
        /// </summary>
        protected IVcsFileNames GetFilesWithAnyStatus(IVcsProject vcsProject, TVCSStatus[] statuses)
        {
            var filteredFileNames = new VcsFileNames();

            var project = vcsProject.GetProject();

            foreach (var document in GetProjectDocuments(project))
            {
                var currentFileStatus = BackgroundService.BackgroundGetStatus(vcsProject, document);
                if (currentFileStatus.GetValues().Intersect(statuses).Any())
                {
                    filteredFileNames.Add(document);
                }
            }

            return filteredFileNames;
        }

        /// <summary>
        /// The project file is checked as well as the logical documents.
        /// </summary>
        protected IVcsFileNames GetTrackedFiles(IVcsProject vcsProject)
        {
            // Files whose status does not include not-controlled are tracked.
            var trackedFileNames = new VcsFileNames();
            foreach (var document in GetProjectDocuments(vcsProject.GetProject()))
            {
                var currentFileStatus = BackgroundService.BackgroundGetStatus(vcsProject, document);
                if (!currentFileStatus.GetValues().Contains(TVCSStatus.VCSStatus_NotControlled))
                {
                    trackedFileNames.Add(document);
                }
            }

            return trackedFileNames;
        }

        /// <summary>
        /// Non-IVcsProject6 projects are ignored, and a null fileNames yields no iterations;
        /// passing null to SetIsMerged marks each file as not merged.
        /// </summary>
        public void SetNotMerged(IVcsProject vcsProject, IVcsFileNames fileNames)
        {
            if (!(vcsProject is IVcsProject6 project6))
                return;

            foreach (var filePath in fileNames.ToEnumerable())
            {
                project6.SetIsMerged(filePath, null);
            }
        }
    }
}
