using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using RT_Workspace;
using WS_BasicDeclarations;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// The project's life in the workspace that its workspace and adapter call and no file of the
    /// first commit held: becoming the current project, saving, renaming, closing, its navigation
    /// state, its default settings (error levels, comparison options, output path) and the
    /// statistics it reports. Written from the callers and from the fields the project holds
    /// for them.
    /// </summary>
    internal partial class Project
    {
        #region Current project

        /// <summary>The workspace made this project the current one.</summary>
        public bool IsCurrent { get; private set; }

        /// <summary>
        /// The project becomes the workspace's current (or right-click) project: its write access
        /// is asked for again when it is managed, so the panels show it for the project now used.
        /// </summary>
        public void Activate()
        {
            IsCurrent = true;
            if (IsManaged())
                GetHasWriteAccessAsync();
        }

        /// <summary>The project stops being the current one; a write access check still running is dropped.</summary>
        public void Deactivate()
        {
            IsCurrent = false;
            CancelCheckWriteAccessTask();
        }

        #endregion

        #region Save, rename, close

        /// <summary>The project file written to its path, and its server document no longer modified.</summary>
        public void Save()
        {
            string lPath = ProjectFullPath();
            if (string.IsNullOrEmpty(lPath))
                return;
            Export_ToFile(lPath);
            fModifiedInUpdate = false;
            ServerDocument()?.SetModified(false);
        }

        /// <summary>The project's path before a rename, so its owners can follow it (AfterRename).</summary>
        private string fPathBeforeRename;

        public void BeforeRename() => fPathBeforeRename = ProjectFullPath();

        /// <summary>
        /// After a rename, every open project that owns this one takes the new path, and the
        /// workspace shows the project again.
        /// </summary>
        public void AfterRename()
        {
            string lNewPath = ProjectFullPath();
            if (!string.IsNullOrEmpty(fPathBeforeRename) && !DXP.StringUtils.SameText(fPathBeforeRename, lNewPath))
            {
                var lWorkspace = BasicUtils.TheWorkspace;
                for (int i = 0, c = lWorkspace.OpenProjectList.Count; i < c; i++)
                {
                    if (lWorkspace.OpenProjectList[i] is Project lOwner && lOwner != this)
                        lOwner.UpdateOwnedProjectIfNeeded(fPathBeforeRename, lNewPath);
                }
            }
            fPathBeforeRename = null;
            BasicUtils.TheWorkspace.NotifyWorkspace(TWorkspaceNotification.ProjectUpdated, this);
        }

        /// <summary>
        /// The project is closing: the write access check is dropped, the notification channel
        /// left, online synchronization stopped and the variant library closed.
        /// </summary>
        public void OnClose()
        {
            CancelCheckWriteAccessTask();
            UnsubscribeFromNotificationService();
            FreeNotificationService();
            if (fISRClient != null)
            {
                try
                {
                    fISRClient.Deactivate();
                }
                finally
                {
                    fISRClient = null;
                }
            }
            Shutdown(ProjectFullPath());
        }

        /// <summary>
        /// The project's views cleared after the workspace removed it, and the projects it owns that
        /// are open (and owned by no other open project) closed with it.
        /// </summary>
        public void CloseProjectTree()
        {
            ClearView();
            var lWorkspace = BasicUtils.TheWorkspace;
            var lOwned = (DXP.TStrings)OwnedProjects;
            for (int i = 0; i < lOwned.Count; i++)
            {
                Project lChild = lWorkspace.GetProjectFromPath(lOwned[i]);
                if (lChild == null || lChild == this || IsOwnedByAnotherOpenProject(lChild))
                    continue;
                lWorkspace.RemoveProject(lChild);
                lChild.CloseProjectTree();
            }
        }

        private bool IsOwnedByAnotherOpenProject(Project aChild)
        {
            var lWorkspace = BasicUtils.TheWorkspace;
            for (int i = 0, c = lWorkspace.OpenProjectList.Count; i < c; i++)
            {
                if (lWorkspace.OpenProjectList[i] is Project lOther && lOther != this && lOther.OwnsProject(aChild))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The project's documents opened in the client (those present on disk and not yet open);
        /// unless asked to skip it, the user confirms first when there are many.
        /// </summary>
        public void OpenProjectDocuments(bool aSkipConfirm)
        {
            const int ConfirmAbove = 20;
            var lPaths = new List<string>();
            for (int i = 0, c = LogicalDocuments.Count; i < c; i++)
            {
                SourceDocument lDocument = LogicalDocuments[i];
                if (lDocument.ServerDocument() == null && File.Exists(lDocument.FullPath))
                    lPaths.Add(lDocument.FullPath);
            }
            if (lPaths.Count == 0)
                return;
            if (!aSkipConfirm && lPaths.Count > ConfirmAbove &&
                !DXP.Utils.ConfirmOKCancel(string.Format("Open {0} documents of project {1}?", lPaths.Count, ProjectFileName())))
                return;
            var lClient = DXP.GlobalVars.Client;
            foreach (string lPath in lPaths)
            {
                var lServerDocument = lClient.OpenDocument(lClient.GetDocumentKindFromDocumentPath(lPath), lPath);
                if (lServerDocument != null)
                    lClient.ShowDocument(lServerDocument);
            }
        }

        #endregion

        #region Solution

        /// <summary>A project is a solution when it owns other projects (a system design project does).</summary>
        public virtual bool IsSolution() => false;

        /// <summary>The project is owned by an open solution.</summary>
        public bool IsPartOfSolution()
        {
            var lWorkspace = BasicUtils.TheWorkspace;
            for (int i = 0, c = lWorkspace.OpenProjectList.Count; i < c; i++)
            {
                if (lWorkspace.OpenProjectList[i] is Project lOther && lOther != this && lOther.IsSolution() && lOther.OwnsProject(this))
                    return true;
            }
            return false;
        }

        #endregion

        #region Navigation

        /// <summary>The project and its documents can be navigated again (after a compile).</summary>
        public void ValidateForNavigation()
        {
            ValidForNavigation = true;
            LogicalDocuments.ForEach(item =>
            {
                if (item is Connective c)
                    c.ValidForNavigation = true;
            });
            PhysicalDocuments.ForEach(item =>
            {
                if (item is Connective c)
                    c.ValidForNavigation = true;
            });
        }

        /// <summary>The documents at the path (logical and physical) cannot be navigated until the next compile.</summary>
        public void InvalidateForNavigation(string aDocumentPath)
        {
            GetDocumentFromPath(aDocumentPath)?.InvalidateForNavigation();
            PhysicalDocuments.ForEach(item =>
            {
                if (item is SourceDocument d && DXP.StringUtils.SameText(d.FullPath, aDocumentPath))
                    d.InvalidateForNavigation();
            });
        }

        #endregion

        #region Defaults

        /// <summary>Every error kind reported at its default level.</summary>
        public void SetDefaultErrorLevels()
        {
            for (int i = 0; i < ErrorLevels.Length; i++)
                ErrorLevels[i] = WorkspaceUtils.GetViolationTypeDefaultLevel((TErrorKind)i);
        }

        /// <summary>The comparison options of the objects the component management compares.</summary>
        private void CreateComparisonOptions()
        {
            fComparisonOptions = new List<Comparators.Interfaces.IComparisonOption>();
            AddComparisonOptionsForCMRelatedObjects();
        }

        /// <summary>A write access check still running is cancelled and forgotten.</summary>
        private void CancelCheckWriteAccessTask()
        {
            CancellationTokenSource lSource = fCheckWriteAccessCancellationSource;
            fCheckWriteAccessCancellationSource = null;
            lSource?.Cancel();
            fCheckWriteAccessTask = null;
        }

        private string fRelativeOutputPath = string.Empty;

        /// <summary>The output folder relative to the project: the default one when none is set.</summary>
        private string GetRelativeOutputPath() =>
            string.IsNullOrEmpty(fRelativeOutputPath) ? RelativeOutputPathDefault() : fRelativeOutputPath;

        private void SetRelativeOutputPath(string aValue) => fRelativeOutputPath = CleanRelativePath(aValue ?? string.Empty);

        #endregion

        #region Statistics

        /// <summary>The project's opening reported to the client's analytics (when enabled).</summary>
        public void ReportProjectOpenStatistics(string aParameters)
        {
            var lMonitor = DXP.GlobalVars.ClientAPI.GetAnalyticsMonitor();
            if (lMonitor == null || !lMonitor.GetEnabled())
                return;
            lMonitor.TrackFeature("Project.Open", string.IsNullOrEmpty(aParameters) ? ObjectKind.ToString() : aParameters);
        }

        /// <summary>Whether the project uses the constraint manager flow, reported to the client's analytics.</summary>
        public void ReportConstraintManagerFlowLicense()
        {
            var lMonitor = DXP.GlobalVars.ClientAPI.GetAnalyticsMonitor();
            if (lMonitor == null || !lMonitor.GetEnabled())
                return;
            lMonitor.TrackFeature("ConstraintManager", IsConstraintManagerFlowEnabled ? "Enabled" : "Disabled");
        }

        /// <summary>
        /// A hash of the project's content as it is kept: its path and the paths of its documents,
        /// in order (the project's identity for caches that must notice a changed document list).
        /// </summary>
        public string GetHash()
        {
            var lText = new System.Text.StringBuilder(ProjectFullPath().ToUpperInvariant());
            for (int i = 0, c = LogicalDocuments.Count; i < c; i++)
                lText.Append('|').Append(LogicalDocuments[i].FullPath.ToUpperInvariant());
            using (var lSha = System.Security.Cryptography.SHA1.Create())
            {
                byte[] lHash = lSha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(lText.ToString()));
                return BitConverter.ToString(lHash).Replace("-", string.Empty);
            }
        }

        #endregion
    }
}
