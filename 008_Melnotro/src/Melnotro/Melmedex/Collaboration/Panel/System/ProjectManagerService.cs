/*
 * Tracks which design project the user is working in and keeps it in step with host notifications,
 * and runs version-control actions on that project or on any project given by path.
 * ProcessNotification and RefreshState turn a host document into a ManageProjectInfo snapshot. The
 * snapshot is stored in currentProjectInfo and serves every Current* property. It is always
 * replaced through the private SetCurrentDocument, which raises ProjectChanged only when the GUID
 * or path differs, and ActiveDocumentChanged when asked. The VCS methods look up the workspace
 * project by path and act only when a current project exists and that project has a VCS project.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using Melnotro.Melmedex.Collaboration.Common;
using Melnotro.Melmedex.Collaboration.Common.Enums;
using Melnotro.Melmedex.Collaboration.Common.Extensions;
using Melnotro.Melmedex.Collaboration.Common.Model;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.UI;
using Melnotro.Designer.Mechatronic.Contracts.Utilities;
using Melnotro.Designer.Mechatronic.Platform;
using Melnotro.Designer.Mechatronic.Utils;
using DXP;
using EDP;
using IServerConnectionService = Melnotro.Melmedex.Collaboration.Common.IServerConnectionService;

namespace Melnotro.Melmedex.Collaboration.Panel.System
{
    /// <summary>
    /// Exported to the composition container as the single IProjectManagerService; the constructor
    /// receives the platform and connection services, and the three [Import] fields are filled by
    /// the container after construction, so they can be null when used during construction.
    /// </summary>
    [Export(typeof(IProjectManagerService))]
    public class ProjectManagerService : IProjectManagerService
    {
        public event EventHandler<ProjectChangedArgs> ProjectChanged;

        public event EventHandler<ProjectChangedArgs> ProjectClosing;

        public event EventHandler<ActiveDocumentChangedArgs> ActiveDocumentChanged;

        /// <summary>
        /// Snapshot of the active project and document. It is null when no PCB or multiboard
        /// document has been resolved, and every Current* member reads from it.
        /// </summary>
        private ManageProjectInfo currentProjectInfo;

        private readonly IPlatformProjectService platformProjectService;
        private readonly IServerConnectionService serverConnectionService;

        private const int VCSProjectCommited = 14;

        [Import] private IChangeIndicationService changeIndicationService;

        [Import] private IErrorHandlingService errorHandlingService;

        [Import] private ICollaborationCommandsService collaborationCommandsService;

        [ImportingConstructor]
        public ProjectManagerService(IPlatformProjectService platformProjectService,
            IServerConnectionService serverConnectionService)
        {
            this.platformProjectService = platformProjectService;
            this.serverConnectionService = serverConnectionService;
        }

        protected virtual void OnProjectChanged(ProjectChangedArgs args)
        {
            this.ProjectChanged?.Invoke(this, args);
        }

        protected virtual void OnProjectClosing(ProjectChangedArgs args)
        {
            this.ProjectClosing?.Invoke(this, args);
        }

        protected virtual void OnActiveDocumentChanged(ActiveDocumentChangedArgs args)
        {
            this.ActiveDocumentChanged?.Invoke(this, args);
        }

        /// <summary>
        /// Resolved once when the type is initialised. If the client or its product info is null,
        /// the kind falls back to "PCB", and all PCB kind checks compare against it ignoring case.
        /// </summary>
        private static readonly string DocKindPcb = DXP.GlobalVars.Client?.ProductInfo()?.GetPCBDocumentKind() ?? "PCB";

        /// <summary>
        /// Every notification, of any type, first refreshes the login state when the user is not
        /// logged in, before the type-specific handling below.
        /// </summary>
        public void ProcessNotification(INotification notification)
        {
            int notificationCode = ((ITypedNotification)notification).GetNotificationCode();
            string notificationType = ((ITypedNotification)notification).GetNotificationType();
            if (!serverConnectionService.IsLoggedIn)
            {
                this.serverConnectionService.RefreshLoggedState();
            }

            if (notificationType == "melnotro.dxp.vcs")
            {
                // After code 14 from the VCS channel, the current project is pushed only when the
                // focused view's document is a PCB, HostUtils.IsCMFree() is true and the legacy
                // personal UX setting is off; any other case does nothing.
                if (notificationCode == VCSProjectCommited)
                {
                    var currentDoc = DXP.GlobalVars.Client.GetCurrentView()?.GetOwnerDocument();
                    if (currentDoc != null)
                    {
                        if (currentDoc.GetKind().Equals(DocKindPcb, StringComparison.OrdinalIgnoreCase))
                        {
                            if (HostUtils.IsCMFree())
                            {
                                if (!LocalSettingsUtils.LegacyPersonalUX)
                                {
                                    this.collaborationCommandsService.PushCurrentProject("");
                                }
                            }
                        }
                    }
                }

                // VCS notifications end here whatever their code, so they never reach the document
                // handling.
                return;
            }

            if (notificationType == "melnotro.dxp.document")
            {
                // The payload is not always document data; a failed cast yields null and the
                // notification is ignored.
                IDataForDocumentNotification documentNotification = ((ITypedNotification)notification).GetNotificationData() as IDataForDocumentNotification;

                if (documentNotification == null)
                {
                    return;
                }

                IServerDocument serverDocument = documentNotification.GetServerDocument();

                if (serverDocument == null)
                {
                    return;
                }

                switch (notificationCode)
                {
                    // For code 54 the project is taken from the document that owns the current
                    // view, not from the notification's own document.
                    case 54:
                        {
                            IServerDocument currentViewDocument = DXP.GlobalVars.Client.GetCurrentView()?.GetOwnerDocument();
                            SetCurrentDocument(currentViewDocument);
                            break;
                        }
                    // Codes 3, 40 and 42 take the notification's document directly;
                    // SetCurrentDocument ignores any kind other than PCB or MultiBoardAssembly.
                    case 3:
                    case 40:
                    case 42:
                        SetCurrentDocument(serverDocument);
                        break;
                    // Code 29 only cancels change previews, and only for a PCB document; the
                    // current project is left unchanged.
                    case 29:
                        {
                            if (!serverDocument.GetKind().Equals(DocKindPcb, StringComparison.OrdinalIgnoreCase))
                            {
                                break;
                            }

                            this.changeIndicationService?.CancelAllChangePreviews();
                            break;
                        }
                    // Code 19 may clear the project for a multiboard or PCB document, but the
                    // clear only takes effect when nothing is focused. It then rebinds to whatever
                    // view is still active; if there is none, the next activated document does the
                    // binding.
                    case 19:
                        {
                            if (serverDocument.GetKind()
                                .Equals("MultiBoardAssembly", StringComparison.OrdinalIgnoreCase))
                            {
                                ClearCurrentDocument();
                            }

                            if (serverDocument.GetKind().Equals(DocKindPcb, StringComparison.OrdinalIgnoreCase))
                            {
                                this.changeIndicationService?.CancelAllChangePreviews();
                                ClearCurrentDocument();
                            }

                            IServerDocument activeDocument = DXP.GlobalVars.Client.GetCurrentView()?.GetOwnerDocument();

                            if (activeDocument == null)
                            {
                                initialiseProjectByNextActivatedDocument = true;
                            }
                            else
                            {
                                SetCurrentDocument(activeDocument);
                            }

                            break;
                        }
                }
            }

            // Runs only while code 19 has left no active view behind. The flag stays set until a
            // form notification with code 0 finds a PCB or multiboard document; any other kind
            // keeps waiting.
            if (notificationType == "melnotro.dxp.documentform" && (initialiseProjectByNextActivatedDocument))
            {
                IServerDocument activeDocument = DXP.GlobalVars.Client.GetCurrentView()?.GetOwnerDocument();

                if (activeDocument == null)
                {
                    return;
                }

                if (notificationCode == 0)
                {
                    if (activeDocument.GetKind().Equals(DocKindPcb, StringComparison.OrdinalIgnoreCase))
                    {
                        initialiseProjectByNextActivatedDocument = false;
                        SetInfoByCurrentDocument(activeDocument);
                    }

                    if (activeDocument.GetKind().Equals("MultiBoardAssembly", StringComparison.OrdinalIgnoreCase))
                    {
                        initialiseProjectByNextActivatedDocument = false;
                        SetInfoByCurrentDocument(activeDocument, true);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the snapshot from the workspace's focused document, which it maps to a server
        /// document by full path. Unlike the public SetCurrentDocument it does not filter by kind.
        /// A focused document whose project is not an IProject therefore gives a null snapshot,
        /// which clears the current project.
        /// </summary>
        public void RefreshState(bool raiseEventDocumentChanged)
        {
            using var _ = new ScopesLogger(errorHandlingService, true);

            var docsService = DXP.GlobalVars.Client?.GetDXPWorkspace();
            IDXPDocument doc = docsService?.DM_FocusedDocument();
            if (doc != null)
            {
                var serverDoc = DXP.GlobalVars.Client.GetDocumentByPath(doc.DM_FullPath());

                if (serverDoc != null)
                {
                    SetCurrentDocument(
                        GetProjectInfoByCurrentDocument(serverDoc,
                            serverDoc.GetKind().Equals("MultiBoardAssembly", StringComparison.OrdinalIgnoreCase)),
                        raiseEventDocumentChanged);
                }
            }
        }

        public string CurrentProjectGuid => currentProjectInfo?.ProjectGuid;

        public string CurrentProjectFullPath => currentProjectInfo?.ProjectFullPath;

        public string CurrentDomain => currentProjectInfo?.CurrentDomain;

        public string CurrentDocumentKind => currentProjectInfo?.CurrentDocumentKind;

        public string CurrentDocumentName => currentProjectInfo?.CurrentDocumentName;

        /// <summary>
        /// A project counts as managed only when it has a non-empty GUID; for a GUID of "" or null
        /// this is false.
        /// </summary>
        public bool CurrentProjectIsManaged => !string.IsNullOrEmpty(CurrentProjectGuid);

        /// <summary>
        /// Regular means the current project has no VCS project; with no current project this is
        /// false rather than true.
        /// </summary>
        public bool CurrentProjectIsRegular
        {
            get
            {
                if (currentProjectInfo == null)
                {
                    return false;
                }

                return !currentProjectInfo.IsVcsProject;
            }
        }

        public bool CurrentProjectIsWipShared
        {
            get
            {
                if (currentProjectInfo == null)
                {
                    return false;
                }

                return currentProjectInfo.IsWipShared;
            }
        }

        public string CurrentProjectKind => currentProjectInfo?.ProjectKind;

        /// <summary>
        /// These Current* shortcuts require a current project: with currentProjectInfo null,
        /// reading ProjectFullPath throws NullReferenceException.
        /// </summary>
        public void CurrentProjectAddFilesToVcs(IList<string> newFiles) =>
            ProjectAddFilesToVcs(currentProjectInfo.ProjectFullPath, newFiles);

        public bool CurrentProjectVcsCommit(IList<string> fileNames, string comment) =>
            ProjectVcsCommit(currentProjectInfo.ProjectFullPath, fileNames, comment);

        public void CurrentProjectVcsUpdate() => ProjectVcsUpdate(currentProjectInfo.ProjectFullPath);

        public IList<string> CurrentProjectGetFiles() => ProjectGetFiles(currentProjectInfo.ProjectFullPath);

        public RevisionInfo CurrentProjectGetLastVcsRevision() =>
            ProjectGetLastVcsRevision(currentProjectInfo.ProjectFullPath);

        /// <summary>
        /// Updates every VCS-listed file under the project folder and its subfolders, then
        /// refreshes the VCS manager's state for the same list. If there is no VCS project, nothing
        /// happens.
        /// </summary>
        public void ProjectVcsUpdate(string projectFullPath)
        {
            using var _ = new ScopesLogger(errorHandlingService, true);
            if (TryGetVcsProject(projectFullPath, out IVcsProject vcsProj))
            {
                var projFiles = GetVcsProjectFiles(vcsProj);
                vcsProj.Update(projFiles, true);
                CommonUtils.VcsManager.Refresh(projFiles);
            }
        }

        /// <summary>
        /// Converts plain file names into the VCS file-name list and adds them with empty text, the
        /// Zero callback and default flags.
        /// </summary>
        public void ProjectAddFilesToVcs(string projectFullPath, IList<string> newFiles)
        {
            using var _ = new ScopesLogger(errorHandlingService, true);
            if (TryGetVcsProject(projectFullPath, out IVcsProject vcsProj))
            {
                var vcsFilesToAdd =
                    Helper.CreateFromFileNames(
                        Helper.GetVcsFileNamesFactory(CommonUtils.VcsManager), newFiles);
                vcsProj.Add(vcsFilesToAdd, string.Empty, TAddedFileCallBackMethod.Zero, new TVcsAddFlags());
            }
        }

        /// <summary>
        /// Returns true only when Commit returns 0. A Git project is also pushed after the commit,
        /// whatever Commit returned. The VCS state of the committed files is refreshed either way.
        /// </summary>
        public bool ProjectVcsCommit(string projectFullPath, IList<string> fileNames, string comment)
        {
            using var _ = new ScopesLogger(errorHandlingService, true);
            if (TryGetVcsProject(projectFullPath, out IVcsProject vcsProj))
            {
                var vcsFileNames =
                    Helper.CreateFromFileNames(
                        Helper.GetVcsFileNamesFactory(CommonUtils.VcsManager), fileNames);
                var result = vcsProj.Commit(vcsFileNames, comment);
                ((vcsProj) as IGitVcsProject)?.Push();
                CommonUtils.VcsManager.Refresh(vcsFileNames);
                return result == 0;
            }

            return false;
        }

        /// <summary>
        /// The list starts with the project file itself, followed by each logical document's full
        /// path. The project must be open in the workspace, because a path that does not resolve to
        /// an IProject throws here.
        /// </summary>
        public IList<string> ProjectGetFiles(string projectFullPath)
        {
            using var _ = new ScopesLogger(errorHandlingService, true);
            List<string> projFiles = new List<string>();

            var project = DXP.GlobalVars.Client.GetDXPWorkspace().DM_GetProjectFromPath(projectFullPath) as IProject;
            projFiles.Add(project.DM_ProjectFullPath());
            var nCount = project.DM_LogicalDocumentCount();
            for (var i = 0; i < nCount; i++)
            {
                projFiles.Add(project.DM_LogicalDocuments(i).DM_FullPath());
            }

            return projFiles;
        }

        /// <summary>
        /// Returns null when no current project exists, the project has no VCS project or the
        /// folder has no revisions; otherwise item 0 is taken as the latest revision.
        /// </summary>
        public RevisionInfo ProjectGetLastVcsRevision(string projectFullPath)
        {
            using var _ = new ScopesLogger(errorHandlingService, true);
            if (!TryGetVcsProject(projectFullPath, out IVcsProject vcsProj))
            {
                return null;
            }

            var projFolder = Path.GetDirectoryName(projectFullPath);
            IVcsRevisions revisions = vcsProj.GetRevisions(projFolder, null);
            if (revisions.GetCount() == 0)
            {
                return null;
            }

            var lastRevInfo = revisions.GetItems(0);

            return new RevisionInfo(lastRevInfo.GetRevision(), lastRevInfo.GetComment());
        }

        /// <summary>
        /// Lazy filter: each path is checked only as the caller enumerates. A path passes when the
        /// file exists and its extension equals ".PRJPCB" ignoring case, so "Board.PrjPcb" is
        /// yielded and a missing file is skipped.
        /// </summary>
        public IEnumerable<string> GetProjects(IList<string> projectFiles)
        {
            foreach (var p in projectFiles)
            {
                if (File.Exists(p)
                    && string.Equals(Path.GetExtension(p), ".PRJPCB", StringComparison.OrdinalIgnoreCase))
                {
                    yield return p;
                }
            }
        }

        /// <summary>
        /// GUID sent with the most recent ProjectChanged event; null after the project is cleared.
        /// </summary>
        private string activeProjectGuid;

        /// <summary>
        /// All VCS operations are gated by this lookup. It fails whenever no current project is
        /// set, even if projectFullPath names a valid open VCS project.
        /// </summary>
        private bool TryGetVcsProject(string projectFullPath, out IVcsProject vcsProj)
        {
            vcsProj = null;

            if (this.currentProjectInfo == null)
            {
                return false;
            }

            var docsService = DXP.GlobalVars.Client.GetDXPWorkspace();

            if (docsService == null)
            {
                return false;
            }

            if (!(docsService.DM_GetProjectFromPath(projectFullPath) is IProject prj))
            {
                return false;
            }

            vcsProj = ((IDMObject)prj).DM_GetVCSProject() as IVcsProject;
            if (vcsProj == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only PCB and MultiBoardAssembly documents change the current project. For a null
        /// document or any other kind, the current state is left untouched.
        /// </summary>
        public void SetCurrentDocument(IServerDocument doc)
        {
            if (doc == null)
            {
                return;
            }

            if (doc.GetKind().Equals(DocKindPcb, StringComparison.OrdinalIgnoreCase))
            {
                SetInfoByCurrentDocument(doc);
            }

            if (doc.GetKind().Equals("MultiBoardAssembly", StringComparison.OrdinalIgnoreCase))
            {
                SetInfoByCurrentDocument(doc, true);
            }
        }

        /// <summary>
        /// If the document's project is not an IProject, the current project is cleared instead,
        /// and the clear only applies when nothing is focused.
        /// </summary>
        private void SetInfoByCurrentDocument(IServerDocument doc, bool isMultiboard = false)
        {
            using var _ = new ScopesLogger(errorHandlingService, false);

            ManageProjectInfo projInfo = GetProjectInfoByCurrentDocument(doc, isMultiboard);
            if (projInfo == null)
            {
                ClearCurrentDocument();
                return;
            }

            SetCurrentDocument(projInfo, true);
        }

        /// <summary>
        /// Clears only when the workspace has no focused document, so closing one document while
        /// another is focused keeps the current project.
        /// </summary>
        private void ClearCurrentDocument()
        {
            using var _ = new ScopesLogger(errorHandlingService, true);
            if (DXP.GlobalVars.Client.GetDXPWorkspace()?.DM_FocusedDocument() == null)
            {
                SetCurrentDocument(null, true);
            }
        }

        /// <summary>
        /// Central state change for the snapshot. The comparison uses the old snapshot before it is
        /// overwritten, so switching from A.PcbDoc to B.PcbDoc in the same project raises no
        /// ProjectChanged. It still informs the platform and can raise ActiveDocumentChanged.
        /// </summary>
        private void SetCurrentDocument(ManageProjectInfo projInfo, bool raiseEventDocumentChanged)
        {
            using var _ = new ScopesLogger(errorHandlingService, false);
            // Two null snapshots count as equal, so clearing an already empty state raises no
            // ProjectChanged.
            var sameProject = ManageProjectInfo.Equals(this.currentProjectInfo, projInfo);
            currentProjectInfo = projInfo;

            if (!sameProject)
            {
                activeProjectGuid = projInfo?.ProjectGuid;
                OnProjectChanged(new ProjectChangedArgs(activeProjectGuid));
            }

            // A null snapshot still raises ProjectChanged, with a null GUID, when a project was
            // set before. It skips the platform update, the log line and ActiveDocumentChanged.
            if (projInfo != null)
            {
                platformProjectService.SetCurrentDocument(projInfo.CurrentDocumentName);
                errorHandlingService?.Logger?.Info($" Setting project {projInfo.ProjectFullPath} ({projInfo.ProjectGuid})");

                if (raiseEventDocumentChanged)
                {
                    OnActiveDocumentChanged(new ActiveDocumentChangedArgs());
                }
            }
        }

        /// <summary>
        /// Returns null for a null name or a missing workspace. A document the workspace cannot
        /// find by path is attributed to the workspace's free-documents project.
        /// </summary>
        private IDXPProject GetDxpProjectByDocumentNameInternal(string documentName)
        {
            if (documentName == null)
            {
                return null;
            }

            var workspace = DXP.GlobalVars.Client.GetDXPWorkspace();
            if (workspace == null)
            {
                return null;
            }

            IDXPDocument doc = workspace.DM_GetDocumentFromPath(documentName);
            if (doc == null)
            {
                return workspace.DM_FreeDocumentsProject();
            }

            return doc.DM_Project();
        }

        /// <summary>
        /// IsVcsProject is true whenever the project reports a VCS project. Only an IProject yields
        /// a snapshot; any other project type gives null, which the callers treat as "clear".
        /// </summary>
        private ManageProjectInfo GetProjectInfoByCurrentDocument(IServerDocument doc, bool isMultiboard)
        {
            var prj = GetDxpProjectByDocumentNameInternal(doc.GetFileName());
            var vcsProj = prj.DM_GetVCSProject();

            var isShared = prj.DM_IsSharedWithMe();

            if (prj is IProject eprj)
            {
                return new ManageProjectInfo(eprj.DM_ManagedProjectGUID(),
                    doc.GetKind(), eprj.DM_ProjectFullPath(), doc.GetFileName(),
                    vcsProj != null,
                    isShared,
                    isMultiboard
                );
            }

            return null;
        }

        /// <summary>
        /// Gathers VCS file names recursively: the project folder is listed first, then every
        /// subdirectory at any depth, and all results go into one list. A null VCS project yields
        /// null.
        /// </summary>
        private IVcsFileNames GetVcsProjectFiles(IVcsProject vcsProj)
        {
            using var _ = new ScopesLogger(errorHandlingService, true);

            if (vcsProj == null)
            {
                return null;
            }

            var files = Helper.GetVcsFileNamesFactory(CommonUtils.VcsManager).GetEmptyList();
            string folder = Path.GetDirectoryName(((IProject)vcsProj.GetProject()).DM_ProjectFullPath());
            vcsProj.List(folder, files);
            var surplus = Directory.GetDirectories(folder, "*", SearchOption.AllDirectories);
            foreach (string dir in surplus)
            {
                vcsProj.List(dir, files);
            }

            return files;
        }

        /// <summary>
        /// Null or empty paths and a missing workspace give null. A path that does not resolve to
        /// an IProject also gives null instead of throwing.
        /// </summary>
        public string GetManagedProjectGuidByFullPath(string projectFullPath)
        {
            if (string.IsNullOrEmpty(projectFullPath))
            {
                return null;
            }

            var docsService = DXP.GlobalVars.Client.GetDXPWorkspace();
            if (docsService == null)
            {
                return null;
            }

            return ((docsService.DM_GetProjectFromPath(projectFullPath) as IProject))?.DM_ManagedProjectGUID();
        }
        
        /// <summary>
        /// Set by code 19 when no view remains, and cleared once a form activation supplies a PCB
        /// or multiboard document.
        /// </summary>
        private bool initialiseProjectByNextActivatedDocument;

        /// <summary>
        /// Immutable snapshot built only by GetProjectInfoByCurrentDocument. ProjectKind is the
        /// extension of the project path, for example ".PrjPcb" for "C:\\work\\Board.PrjPcb".
        /// </summary>
        private class ManageProjectInfo
        {
            public ManageProjectInfo(string projectGuid, string currentDocumentKind, string projectFullPath,
                string currentDocumentName, bool isVcsProject, bool isWipShared, bool isMultiboard)
            {
                ProjectGuid = projectGuid;
                CurrentDocumentKind = currentDocumentKind;
                CurrentDomain = GetDomainKind(CurrentDocumentKind);
                ProjectFullPath = projectFullPath;
                CurrentDocumentName = currentDocumentName;
                IsVcsProject = isVcsProject;
                ProjectKind = Path.GetExtension(projectFullPath);
                IsWipShared = isWipShared;
                IsMultiboard = isMultiboard;
            }

            public bool IsMultiboard { get; }
            public string ProjectFullPath { get; }
            public string ProjectGuid { get; }
            public string ProjectKind { get; }
            public bool IsVcsProject { get; }
            public bool IsWipShared { get; }
            public string CurrentDomain { get; }
            public string CurrentDocumentKind { get; }
            public string CurrentDocumentName { get; }

            /// <summary>
            /// Identity counts only GUID and path, both compared ignoring case, so snapshots that
            /// differ only in document name or kind are equal.
            /// </summary>
            public static bool Equals(ManageProjectInfo one, ManageProjectInfo other)
            {
                if (one == null && other == null)
                {
                    return true;
                }

                if (one == null || other == null)
                {
                    return false;
                }

                return string.Equals(one.ProjectGuid, other.ProjectGuid, StringComparison.OrdinalIgnoreCase) &&
                       string.Equals(one.ProjectFullPath, other.ProjectFullPath, StringComparison.OrdinalIgnoreCase);
            }

            private string GetDomainKind(string docKind)
            {
                return "PcbEdb";
            }
        }

    }
}
