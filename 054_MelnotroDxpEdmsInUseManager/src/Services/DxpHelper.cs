/*
 * Builds snapshots of local edit state and version-control state for the vault-linked projects
 * open in the design workspace. It also forwards refresh, revert and update requests to version
 * control. Every public lookup walks the workspace project list through one shared filter, which
 * keeps only visible managed projects linked to the current enterprise vault. One routine gathers
 * each project's state: it lists the existing documents inside the project folder, asks the VCS
 * for all their old paths in a single batch on a worker thread, then reads each file's status.
 * Statuses are held briefly in the process-wide memory cache, and all calls share one timestamp
 * that throttles path warnings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Caching;
using System.Threading.Tasks;
using Melnotro.Dxp.Edms.InUseManager.Interfaces;
using Melnotro.Dxp.Edms.InUseManager.Model;
using Melnotro.Dxp.Classes;

namespace Melnotro.Dxp.Edms.InUseManager.Services
{
    using RT_ClientServerInterface;
    using RT_VcsInterfaces;
    using RT_VCSFileNames;
    using Rt_EDMS;

    public class DxpHelper : IDxpHelper
    {
        #region Constants

        /// <summary>
        /// Format arguments are the skipped path, then the reason text returned by the
        /// relative-path check.
        /// </summary>
        private const string WrongDocumentPathMessageFormat =
            "Skipping '{0}' when getting project sate. Reason: {1}.";
        /// <summary>
        /// Variant used for the project file itself, which also shows the old path that was
        /// checked.
        /// </summary>
        private const string WrongDocumentPathMessageFormatEx =
            "Skipping '{0}' when getting project sate. Old path: {1}. Reason: {2}.";

        /// <summary>
        /// After a call logs any path warning, later calls stay silent for this long, so a
        /// persistent bad path reaches the log at most once per ten-minute window.
        /// </summary>
        private static readonly TimeSpan GetStatusIssuesLoggingPeriodicity = TimeSpan.FromMinutes(10);
        /// <summary>
        /// A status holding either flag marks a file as modified; vcsOutOfDate is tracked
        /// separately as out of date.
        /// </summary>
        private static readonly TVCSStatus[] ModifiedVcsStatusFlags = new[] { TVCSStatus.vcsModified, TVCSStatus.vcsAdded };
        /// <summary>
        /// A cached status is kept for 10 seconds after it was last set. It is only read back when
        /// a fresh query returns an unknown status.
        /// </summary>
        private static readonly TimeSpan ExpireCacheTime = TimeSpan.FromSeconds(10);

        #endregion // Constants


        #region Fields

        private readonly IDXPWorkSpace dxpWorkspace;
        private readonly IVcsManager vcsManager;
        private readonly IEDMS_DXPServerManager dxpServerManager;
        /// <summary>
        /// The process-wide default cache, keyed by a file's full path, so its entries share one
        /// store with any other user of MemoryCache.Default in the process.
        /// </summary>
        private readonly MemoryCache vcsStateCache = MemoryCache.Default;

        /// <summary>
        /// Filled lazily by CurrentVaultGuid; while no vault GUID can be obtained it stays empty
        /// and is fetched again on each read.
        /// </summary>
        private string currentVaultGuid;

        private readonly Logger log = new Logger();
        /// <summary>
        /// Starts a day in the past so the first call to GetProjectStateAsync may log; it moves
        /// forward only when a call has actually logged.
        /// </summary>
        private DateTime timeOfLastWarningInGetStatus = DateTime.Now.AddDays(-1);

        #endregion // Fields


        #region Constructors

        /// <summary>
        /// Captures the workspace, VCS manager and server manager once; later lookups use these
        /// instances, while the vault GUID is fetched lazily.
        /// </summary>
        public DxpHelper()
        {
            this.dxpWorkspace = DXP.GlobalVars.Client.GetDXPWorkspace();
            this.vcsManager = VCS.GlobalVars.VcsManager;
            this.dxpServerManager = DXP.Edms.GetDxpServerManager();
        }

        #endregion // Constructors


        #region Properties

        private string CurrentVaultGuid
        {
            get
            {
                // A null or empty result is not kept, so the server lookup repeats on every read
                // until a GUID is returned.
                if (String.IsNullOrEmpty(this.currentVaultGuid))
                {
                    this.currentVaultGuid = DXP.Edms.GetDxpServerManager()?.GetEnterpriseVault()?.GetVaultGUID();
                }

                return this.currentVaultGuid;
            }
        }

        #endregion // Properties

        #region IDxpHelper

        /// <summary>
        /// Returns null when no included project contains the document; when several do, the first
        /// one in workspace order is used.
        /// </summary>
        public async Task<LocalProjectState> GetProjectStateByDocumentAsync(string documentFileName)
        {
            var dxpProject = this.FindManagedProjectForDocument(documentFileName);
            if (dxpProject == null)
            {
                return null;
            }

            return await this.GetProjectStateAsync(dxpProject);
        }

        /// <summary>
        /// Unlike the document lookup, the path is resolved directly by the workspace and only then
        /// checked against the vault filter.
        /// </summary>
        public async Task<LocalProjectState> GetProjectStateByProjectFileAsync(string projectFileName, bool projectDocumentChanged = false)
        {
            var dxpProject = this.dxpWorkspace.DM_GetProjectFromPath(projectFileName);
            if (!this.ShouldIncludeProject(dxpProject))
            {
                return null;
            }

            return await this.GetProjectStateAsync(dxpProject);
        }

        /// <summary>
        /// Projects are processed one after another in workspace order, each awaited before the
        /// next starts.
        /// </summary>
        public async Task<LocalProjectState[]> GetOpenedProjectStatesAsync()
        {
            var outList = new List<LocalProjectState>();
            for (int i = 0; i < this.dxpWorkspace.DM_ProjectCount(); ++i)
            {
                var dxpProject = this.dxpWorkspace.DM_Projects(i);
                if (!this.ShouldIncludeProject(dxpProject))
                {
                    continue;
                }

                outList.Add(await this.GetProjectStateAsync(dxpProject));
            }

            return outList.ToArray();
        }

        /// <summary>
        /// A null sequence throws from the HashSet constructor. Guids not found among included
        /// projects are simply absent, so the result can be shorter than the input. A second
        /// project with an already processed guid is logged and skipped, so the first one is kept.
        /// </summary>
        public async Task<LocalProjectState[]> GetProjectStatesAsync(IEnumerable<string> projectGuids)
        {
            var guidSet = new HashSet<string>(projectGuids);
            var processedGuids = new HashSet<string>();
            var results = new List<LocalProjectState>();
            for (int i = 0; i < this.dxpWorkspace.DM_ProjectCount(); ++i)
            {
                var dxpProject = this.dxpWorkspace.DM_Projects(i);
                if (!this.ShouldIncludeProject(dxpProject))
                {
                    continue;
                }

                string projectGuid = dxpProject.DM_ManagedProjectGUID();
                if (!guidSet.Contains(projectGuid))
                {
                    continue;
                }

                if (processedGuids.Contains(projectGuid))
                {
                    log.Error($"There is odd project with same guid ({projectGuid}) in workspace: " +
                        dxpProject.DM_ProjectFullPath());
                    continue;
                }

                results.Add(await this.GetProjectStateAsync(dxpProject));
                processedGuids.Add(projectGuid);
            }

            return results.ToArray();
        }

        /// <summary>
        /// Does nothing when the guid matches no included project; otherwise asks the VCS manager
        /// to refresh only the project file itself.
        /// </summary>
        public void RefreshProjectVcsStatus(string projectGuid)
        {
            var dxpProject = this.FindManagedProjectByGuid(projectGuid);
            if (dxpProject == null)
            {
                return;
            }

            var vcsFileNames = this.vcsManager.GetVcsFileNamesFactory()
                .CreateFromSingleFileName(dxpProject.DM_ProjectFullPath());
            this.vcsManager.Refresh(vcsFileNames);
        }

        /// <summary>
        /// Runs the revision query on a worker thread and returns the revision string of the first
        /// item. It returns null when the project is not found or no revisions come back.
        /// </summary>
        public async Task<string> GetLatestKnownVcsRevisionAsync(string projectGuid)
        {
            var dxpProject = this.FindManagedProjectByGuid(projectGuid);
            if (dxpProject == null)
            {
                return null;
            }

            var vcsProject = (IVcsProject)dxpProject.DM_GetVCSProject();
            string projPath = Path.GetDirectoryName(dxpProject.DM_ProjectFullPath());
            var vcsRevisions = await this.GetLocalRevisions(vcsProject, projPath);

            if (vcsRevisions != null && vcsRevisions.GetCount() > 0)
            {
                var item = vcsRevisions.GetItems(0);
                return item?.GetRevision();
            }

            return null;
        }

        /// <summary>
        /// Marks the project's VCS revision cache as needing an update when its VCS project
        /// implements ILastRevisionsCache; otherwise nothing happens.
        /// </summary>
        public void ResetProjectVcsCache(string projectGuid)
        {
            var dxpProject = this.FindManagedProjectByGuid(projectGuid);
            if (dxpProject == null)
            {
                return;
            }

            var vcsCache = (IVcsProject)dxpProject.DM_GetVCSProject() as ILastRevisionsCache;
            vcsCache?.SetNeedsUpdate(true);
        }

        /// <summary>
        /// Task.Run keeps the revision query off the calling thread.
        /// </summary>
        private async Task<IVcsRevisions> GetLocalRevisions(IVcsProject vcsProject, string projPath)
        {
            return await Task.Run(() =>
            {
                return vcsManager.GetRevisions(vcsProject, projPath);
            });
        }


        public string GetManagedProjectGuidByProjectFileName(string projectFileName)
        {
            return this.dxpWorkspace.DM_GetProjectFromPath(projectFileName)?.DM_ManagedProjectGUID();
        }
        
        public string GetManagedProjectGuidByDocumentFileName(string documentFileName)
        {
            return this.FindManagedProjectForDocument(documentFileName)?.DM_ManagedProjectGUID();
        }

        /// <summary>
        /// A document that supports reload is re-read from disk directly. Any other document gets a
        /// revert command routed to the version control module, with SilentMode=True appended in
        /// silent mode.
        /// </summary>
        public void RevertChangesInDocument(string documentFullPath, bool silentMode)
        {
            var document = DXP.GlobalVars.Client.GetDocumentByPath(documentFullPath);
            if (document == null)
            {
                log.Error($"There is not client document for {documentFullPath}. Cannot revert changes.");

                return;
            }

            if (document.SupportsReload())
            {
                document.DoFileLoad();
            }
            else
            {
                if (silentMode)
                {
                    string silentCommand = $"ObjectKind=Document|DocumentPath={documentFullPath}|Action=Revert|SilentMode=True";
                    DXP.Utils.MessageRouterSendCommandToModule("VersionControl:VersionControl", ref silentCommand, null);
                }
                else
                {
                    string command = $"ObjectKind=Document|DocumentPath={documentFullPath}|Action=Revert";
                    DXP.Utils.MessageRouterSendCommandToModule("VersionControl:VersionControl", ref command, null);
                }
            }
        }

        public void UpdateFocusedProjectFromServer()
        {
            // Acts on whichever project has focus in the client, not on a project chosen by this
            // class.
            string command = "ObjectKind=FocusedProject|Action=UpdateProject";
            DXP.Utils.MessageRouterSendCommandToModule("VersionControl:VersionControl", ref command, null);
        }

        #endregion // IDxpHelper


        #region Private members

        /// <summary>
        /// Matches by membership, so a document belonging to several included projects resolves to
        /// the first one in workspace order.
        /// </summary>
        private IDXPProject FindManagedProjectForDocument(string documentPath)
        {
            return this.FindManagedProject((dxpProject) => (dxpProject.DM_GetDocumentFromPath(documentPath) != null));
        }

        private IDXPProject FindManagedProjectByGuid(string managedProjectGuid)
        {
            return this.FindManagedProject((dxpProject) => (dxpProject.DM_ManagedProjectGUID() == managedProjectGuid));
        }

        /// <summary>
        /// Shared scan for both lookups: the vault filter runs before the criterion, so excluded
        /// projects are never passed to it.
        /// </summary>
        private IDXPProject FindManagedProject(Func<IDXPProject, bool> criterion)
        {
            for (int i = 0; i < this.dxpWorkspace.DM_ProjectCount(); ++i)
            {
                var dxpProject = this.dxpWorkspace.DM_Projects(i);
                if (!this.ShouldIncludeProject(dxpProject))
                {
                    continue;
                }

                if (!criterion(dxpProject))
                {
                    continue;
                }

                return dxpProject;
            }

            return null;
        }

        /// <summary>
        /// Absolute expiry: each Set replaces the entry and restarts its ten-second lifetime.
        /// </summary>
        private void SetVcsCache(string key, TVCSStatusSet value)
        {
            var expirationTime = DateTime.Now + ExpireCacheTime;
            this.vcsStateCache.Set(key, value, expirationTime);
        }

        /// <summary>
        /// A status containing an unknown one is replaced by the last cached status for the path, if
        /// one has not expired. This stops a transient unknown from overwriting a recent known
        /// state. With no cached value, the unknown result itself is cached and returned.
        /// </summary>
        private TVCSStatusSet GetVcsState(IVcsProject vcsProject, string fullPath)
        {
            // Example: a file read as modified at t=0 and as unknown at t=4 is reported as
            // modified. An unknown read at t=12 finds the entry expired, so that unknown result is
            // cached and returned as is.
            var result = vcsManager.BackgroundGetStatus(vcsProject, fullPath);
            if (result.ContainsValue(TVCSStatus.ePROP_Unknown))
            {
                var previouslyCachedValue = this.vcsStateCache.Get(fullPath);
                if (previouslyCachedValue != null)
                {
                    return (TVCSStatusSet)previouslyCachedValue;
                }
            }

            this.SetVcsCache(key: fullPath, value: result);

            return result;
        }

        /// <summary>
        /// Builds one VCS file-name list from all paths so the old paths come back in a single
        /// call, then copies the result into a plain list in the order the VCS returns it.
        /// </summary>
        private async Task<List<string>> GetOldFileNamesAsync(List<string> documentsPaths, IVcsProject vcsProject)
        {
            IVcsFileNames fileNames = this.vcsManager.GetVcsFileNamesFactory()
                .CreateFromFileNames(documentsPaths);
            var oldFileNames = await this.GetOldPathsAsync(vcsProject, fileNames);
            var oldPaths = new List<string>();
            for (int i = 0; i < oldFileNames.GetCount(); ++i)
            {
                oldPaths.Add(oldFileNames.GetItems(i));
            }

            return oldPaths;
        }

        private async Task<IVcsFileNames> GetOldPathsAsync(IVcsProject vcsProject, IVcsFileNames fileNames)
        {
            IVcsFileNames oldFileNames = null;
            // Runs on a worker thread; the lambda writes the out value into the captured variable,
            // which is read after the await completes.
            await Task.Run(() => ((IGitVcsProject)vcsProject).GetOldPaths(fileNames, out oldFileNames));

            return oldFileNames;
        }

        /// <summary>
        /// Works in two passes. The first pass filters the documents. The second needs the batched
        /// old-path result, which covers every kept document plus the project file appended at the
        /// end.
        /// </summary>
        private async Task<LocalProjectState> GetProjectStateAsync(IDXPProject dxpProject)
        {
            List<string> oldFileNames;
            var projectState = new LocalProjectState
            {
                ProjectGuid = dxpProject.DM_ManagedProjectGUID(),
                ProjectFullPath = dxpProject.DM_ProjectFullPath(),
                IsReadOnly = dxpProject.DM_WriteAccessState() == TWriteAccessState.WASTATE_NOACCESS,
            };
            projectState.ProjectFolder = Path.GetDirectoryName(projectState.ProjectFullPath);

            // Evaluated once per call, so either every path problem found in this call is logged
            // or none are.
            bool canLogIssues = DateTime.Now - this.timeOfLastWarningInGetStatus > GetStatusIssuesLoggingPeriodicity;

            bool loggedIssues = false;
            var vcsProject = (IVcsProject)dxpProject.DM_GetVCSProject();

            var projectDocuments = new List<Tuple<string, IDXPDocument>>();
            for (int i = 0; i < dxpProject.DM_LogicalDocumentCount(); ++i)
            {
                IDXPDocument dxpDocument = dxpProject.DM_LogicalDocuments(i);
                string filePath = dxpDocument.DM_FullPath();
                string fileRelativePath;
                string reason;
                // A document whose path cannot be made relative to the project folder is dropped,
                // with a warning only when logging is allowed.
                if (!Utility.TryGetDocumentRelativePath(filePath, projectState.ProjectFolder, out fileRelativePath, out reason))
                {
                    if (canLogIssues)
                    {
                        log.Warn(String.Format(WrongDocumentPathMessageFormat, filePath, reason));
                        loggedIssues = true;
                    }
                    continue;
                }
                // Files missing on disk are dropped silently before the old-path query, so they
                // never get an entry.
                if (!File.Exists(filePath))
                {
                    continue;
                }

                projectDocuments.Add(new Tuple<string, IDXPDocument>(fileRelativePath, dxpDocument));
            }

            // Document paths come first and the project file last; the second loop reads item i
            // for document i and the last item for the project.
            var fullPaths = projectDocuments.Select(x => x.Item2.DM_FullPath()).ToList();
            fullPaths.Add(dxpProject.DM_ProjectFullPath());

            if (vcsProject != null)
            {
                oldFileNames = await this.GetOldFileNamesAsync(fullPaths, vcsProject);
            }
            else
            {
                oldFileNames = null;
            }

            for (int i = 0; i < projectDocuments.Count; i++)
            {
                string fileRelativePath = projectDocuments[i].Item1;
                IDXPDocument dxpDocument = projectDocuments[i].Item2;

                string filePath = dxpDocument.DM_FullPath();
                // Without a VCS project the current path is used as the old path, so the document
                // counts as not renamed.
                var oldPath = oldFileNames?[i] ?? filePath;

                string oldFileRelativePath;
                string reason;
                // A document whose old path lies outside the project folder is skipped entirely,
                // even though its current path passed the first check.
                if (!Utility.TryGetDocumentRelativePath(oldPath, projectState.ProjectFolder, out oldFileRelativePath, out reason))
                {
                    if (canLogIssues)
                    {
                        log.Warn(String.Format(WrongDocumentPathMessageFormat, oldPath, reason));
                        loggedIssues = true;
                    }
                    continue;
                }

                var documentState = new LocalDocumentState
                {
                    FullPath = filePath,
                    RelativePath = fileRelativePath,
                    OriginalRelativePath = oldFileRelativePath,
                };

                // Without a VCS project the default status set is used, and the Allocated checks
                // below stop its flags from being read.
                var vcsStatus = vcsProject == null 
                    ? default 
                    : this.GetVcsState(vcsProject, filePath);
                documentState.VcsOutDated = vcsStatus.Allocated && vcsStatus.ContainsValue(TVCSStatus.vcsOutOfDate);

                // Modified means renamed or carrying vcsModified or vcsAdded. For example, an old
                // path that differs from the current path gives true even with no status flags
                // set.
                var isModified = oldPath != filePath ||
                    (vcsStatus.Allocated && ModifiedVcsStatusFlags.Any(f => vcsStatus.ContainsValue(f)));
                documentState.VcsModified = isModified;
                // A loaded document also counts unsaved editor changes: it gets 2 when modified
                // either way, else 1. An unloaded document gets 2 only when isModified, else 0.
                if (dxpDocument.DM_DocumentIsLoaded())
                {
                    var document = DXP.GlobalVars.Client.GetDocumentByPath(dxpDocument.DM_FullPath());
                    documentState.UserAction = (LocalDocumentAction)((document.GetModified() || isModified) ? 2 : 1);
                }
                else
                {
                    documentState.UserAction = (LocalDocumentAction)((isModified) ? 2 : 0);
                }

                if (projectState.IsReadOnly && documentState.UserAction == LocalDocumentAction.Edit)
                {
                    // Actually, project with in read-only state should not has any editable documents,
                    // but just in case.
                    documentState.UserAction = LocalDocumentAction.EditReadOnly;
                }

                projectState.DocumentStates.Add(documentState);
            }

            // Include project into a list.
            {
                string projectPath = dxpProject.DM_ProjectFullPath();
                // Takes the last old path, which belongs to the project file appended at the end
                // of the batch.
                var oldPath = oldFileNames?.LastOrDefault() ?? projectPath;
                
                // A null client document means the project file is not open, which gives 0 or 2
                // below instead of 1 or 2.
                var document = DXP.GlobalVars.Client.GetDocumentByPath(projectPath);

                var vcsStatus = vcsProject == null 
                    ? default 
                    : this.GetVcsState(vcsProject, projectPath);
                var isModified = oldPath != projectPath ||
                    (vcsStatus.Allocated && ModifiedVcsStatusFlags.Any(f => vcsStatus.ContainsValue(f)));
                var vcsOutDated = vcsStatus.Allocated && vcsStatus.ContainsValue(TVCSStatus.vcsOutOfDate);

                string relativePath, error;
                // Both the current and the old project path must be relative to the project
                // folder. When either check fails, the project file gets no entry, and the failing
                // check's error is logged only if logging is allowed.
                if (Utility.TryGetDocumentRelativePath(projectPath, projectState.ProjectFolder, out relativePath, out error) && 
                    Utility.TryGetDocumentRelativePath(oldPath, projectState.ProjectFolder, out var originalRelativePath, out error))
                {
                    var documentState = new LocalDocumentState
                    {
                        FullPath = projectPath,
                        RelativePath = relativePath,
                        OriginalRelativePath = originalRelativePath,
                        UserAction = (LocalDocumentAction)((document == null) ? (isModified ? 2 : 0) : document.GetModified() || isModified ? 2 : 1),
                        VcsModified = isModified,
                        VcsOutDated = vcsOutDated
                    };

                    if (projectState.IsReadOnly && documentState.UserAction == LocalDocumentAction.Edit)
                    {
                        // Actually, project with in read-only state should not has any editable documents,
                        // but just in case.
                        documentState.UserAction = LocalDocumentAction.EditReadOnly;
                    }

                    projectState.DocumentStates.Add(documentState);
                }
                else if (canLogIssues)
                {
                    log.Error(String.Format(WrongDocumentPathMessageFormatEx, projectPath, oldPath, error));
                    loggedIssues = true;
                }
            }


            // Restarts the ten-minute silence only when this call actually wrote a warning or
            // error.
            if (loggedIssues)
            {
                this.timeOfLastWarningInGetStatus = DateTime.Now;
            }

            return projectState;
        }

        /// <summary>
        /// Reading CurrentVaultGuid first fills currentVaultGuid, which the comparison below then
        /// reads directly. A project also needs a managed GUID and a link to that same vault, and
        /// it must not be hidden.
        /// </summary>
        private bool ShouldIncludeProject(IDXPProject project)
        {
            return project != null &&
                !String.IsNullOrEmpty(CurrentVaultGuid) &&
                !String.IsNullOrEmpty(project.DM_ManagedProjectGUID()) &&
                project.DM_IsLinkedToVault() &&
                (project.DM_VaultGUID() == this.currentVaultGuid) &&
                !project.DM_IsHidden();
        }

        #endregion // Private members
    }
}
