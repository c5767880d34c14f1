/*
 * Hosts the project history pages inside the designer and registers the commands that open them,
 * both from menus and from URL-style calls. Commands copy their parsed parameters into the shared
 * X2Interactor and then run the workspace open command, and NewDocumentInstance reads those values
 * back to create a page or refocus an existing one. Open pages are tracked in a dictionary keyed
 * by display name plus project GUID or path, and entries are removed when a page is destroyed.
 * Client notifications queue background dispatcher work: reinitializing the interactor when a
 * connection changes, syncing the focused project, and closing pages whose projects are no longer
 * open. GetState_ShowProjectHistory decides visibility, enabled state and icon for the main
 * command, with stricter checks depending on an internal option.
 */
using Melnotro.Controls.Wpf;
using DXP;
using ProjectHistory.Commands;
using ProjectHistory.Connection;
using ProjectHistory.Hosting;
using ProjectHistory.Utility;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Threading;

namespace ProjectHistory
{
    /// <summary>
    /// Melnotro Designer plugin provides API interface to control the functions of the plugin.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]  //  Necessary for IDispatch interface.
    internal class PluginServerModule : ServerModule
    {
        /// <summary>
        /// Internal option name read by HideNonAvailableServerActions; the result decides which set
        /// of checks GetState_ShowProjectHistory and Command_ShowProjectHistory apply.
        /// </summary>
        private const string OptionNameHideNonAvailableServerActions = "HideNonAvailableServerActions";

        /// <summary>
        /// Image names that GetState_ShowProjectHistory writes into argImageFile. The cloud pair is
        /// picked by whether the project's vault is the connected one.
        /// </summary>
        private const string ImageNameShowProjectHistory = "ShowProjectHistory";
        private const string ImageNameShowCloudProjectHistoryConnected = "ShowCloudProjectHistory";
        private const string ImageNameShowCloudProjectHistoryDisconnected = "ShowCloudProjectHistory-Disconnected";

        /// <summary>
        /// Shared state for the whole module: commands set request values on it, and
        /// NewDocumentInstance and the document views read them.
        /// </summary>
        private readonly X2Interactor interactor;
        /// <summary>
        /// Open history pages keyed by GetDocumentId, so a second request for the same page
        /// refocuses it instead of creating a duplicate.
        /// </summary>
        private readonly Dictionary<string, ProjectHistoryServerDocument> documentPerId = new Dictionary<string, ProjectHistoryServerDocument>();
        /// <summary>
        /// Pending background operations are kept so that a newer notification can abort one that
        /// has not started yet.
        /// </summary>
        private DispatcherOperation initializeOperation;
        private DispatcherOperation switchFocusedProjectOperation;
        /// <summary>
        /// Null until first read; after that the option value stays cached for the module's
        /// lifetime.
        /// </summary>
        private bool? hideNonAvailableServerActions;

        public bool HideNonAvailableServerActions
        {
            get
            {
                // Reads the internal option only on first access.
                if (!this.hideNonAvailableServerActions.HasValue)
                {
                    var internalOptions = IClientHelper.GetInternalOptions(GlobalVars.Client);
                    if (!internalOptions.OptionExists(OptionNameHideNonAvailableServerActions))
                    {
                        this.hideNonAvailableServerActions = false;
                    }
                    this.hideNonAvailableServerActions = internalOptions.ReadBoolean(OptionNameHideNonAvailableServerActions);
                }
                return this.hideNonAvailableServerActions.Value;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="argClient">Reference to the client object.</param>
        public PluginServerModule(IClient argClient, string argModuleName)
            : base(argClient, argModuleName)
        {
            // Data initialization is queued at background priority so that construction returns
            // without waiting for it.
            interactor = new X2Interactor();
            Dispatcher.CurrentDispatcher.
                InvokeAsync(() => interactor.InitializeData(), DispatcherPriority.Background);
        }

        #region IServerModule Members

        /// <summary>
        /// Returns early while the client is quitting. Otherwise it only schedules work on the
        /// dispatcher and never runs it inline.
        /// </summary>
        protected override void ReceiveNotificationImpl(INotification argNotification)
        {
            if (GlobalVars.Client.IsQuitting())
            {
                return;
            }

            // Notifications that are not ITypedNotification get code 0 and an empty type, which
            // matches none of the branches below.
            int notificationCode = (argNotification as ITypedNotification)?.GetNotificationCode() ?? 0;
            string notificationType = (argNotification as ITypedNotification)?.GetNotificationType() ?? string.Empty;

            if (notificationType.Equals("melnotro.dxp.system"))
            {
                if (notificationCode == 24 ||
                    notificationCode == 25)
                {
                    ReinitOnConnectionChanged();
                }
            }
            else if (notificationType.Equals("melnotro.dxp.portal"))
            {
                if (notificationCode == 0 ||
                        notificationCode == 1)
                {
                    ReinitOnConnectionChanged();
                }
            }
            else if (notificationType.Equals("melnotro.dxp.edm"))
            {
                if (notificationCode == 9)
                {
                    ReinitOnConnectionChanged();
                }
            }
            else if (notificationType.Equals("melnotro.dxp.document"))
            {
                if (notificationCode == 3 ||
                    notificationCode == 19)
                {
                    // Aborts any switch still queued, so a burst of focus notifications leads to a
                    // single SwitchFocusedProject run.
                    switchFocusedProjectOperation?.Abort();
                    switchFocusedProjectOperation = Dispatcher.CurrentDispatcher
                        .InvokeAsync(SwitchFocusedProject, DispatcherPriority.Background);
                }
                else if (notificationCode == 18 ||
                    notificationCode == 4)
                {
                    // Queued at background priority rather than run inline, so the open-project
                    // list is read after the client has handled the notification.
                    Dispatcher.CurrentDispatcher.InvokeAsync(CloseHistoryPagesForClosedProjects, DispatcherPriority.Background);
                }
            }
        }

        /// <summary>
        /// Aborts any reinit still pending and queues a new one, so only the latest connection
        /// change reinitializes the interactor. When it completes, every open history view is told
        /// the connection changed.
        /// </summary>
        private void ReinitOnConnectionChanged()
        {
            void reinitialize()
            {
                // Finalize comes before initialize so that state from the previous connection is
                // released before it is rebuilt.
                interactor.FinalizeData();
                interactor.InitializeData();
            }

            initializeOperation?.Abort();
            initializeOperation = Dispatcher.CurrentDispatcher.InvokeAsync(reinitialize, DispatcherPriority.Background);
            initializeOperation.Completed += (sender, args) =>
            {
                // Views are looked up when the operation completes, not when it is queued, so
                // pages opened in the meantime are included.
                var views = this.GetViews().OfType<ProjectHistoryServerDocumentView>();
                foreach (var serverView in views)
                {
                    serverView.BrowserViewModel.OnConnectionChanged();
                }
            };
        }

        /// <summary>
        /// Only ShowProjectHistory has a state callback. The URL-style commands are registered
        /// without one.
        /// </summary>
        protected override void InitializeCommands()
        {
            this.CommandLauncher.RegisterCommand(ImageNameShowProjectHistory, Command_ShowProjectHistory, GetState_ShowProjectHistory);
            this.CommandLauncher.RegisterCommand("ShowProjectHistory_URL", Command_ShowProjectHistoryURL);
            this.CommandLauncher.RegisterCommand("OpenProjectRevision_URL", Command_OpenProjectRevision);
            this.CommandLauncher.RegisterCommand("OpenProjectCopy_URL", Command_OpenProjectCopy);
            this.CommandLauncher.RegisterCommand("CompareLocalSCH_URL", Command_CompareLocalSCH);
            this.CommandLauncher.RegisterCommand("CompareLocalPCB_URL", Command_CompareLocalPCB);
            this.CommandLauncher.RegisterCommand("CompareLocalBOM_URL", Command_CompareLocalBOM);
        }

        /// <summary>
        /// Returns null when the interactor has no project. Otherwise the page is keyed by display
        /// name plus project identity, for example name "N" and GUID "g" give "N_g". An existing
        /// page is refocused and updated with the current path, compare settings and ForceRefresh
        /// flag; a new page is created, keyed and registered.
        /// </summary>
        protected override IServerDocument NewDocumentInstance(string kind, string fileName)
        {
            var projectInfo = this.interactor.GetProjectInfo();

            if (projectInfo == null)
            {
                return null;
            }

            string documentName = FormatDocumentName(projectInfo.FileName, this.interactor.ActiveDocumentPath);
            string id = GetDocumentId(documentName, projectInfo);
            if (this.documentPerId.TryGetValue(id, out var document))
            {
                // ForceRefresh=True in the stored parameters makes ApplySettings reload the
                // existing page.
                bool forceRefresh = this.IsForceRefresh(this.interactor.Parameters);
                document.Focus();
                document.SetFileName(documentName);
                document.DocumentFullPath = this.interactor.ActiveDocumentFullPath;
                document.View.BrowserViewModel.ApplySettings(this.interactor.ActiveDocumentPath, this.interactor.CompareMode, this.interactor.CompareType, forceRefresh);
                return document;
            }

            document = new ProjectHistoryServerDocument(
                this,
                kind,
                projectInfo,
                this.interactor.ActiveDocumentPath,
                this.interactor.ActiveDocumentFullPath,
                this.interactor.CompareMode,
                this.interactor.CompareType,
                documentName,
                this.interactor);

            document.Focus();
            // The key is stored on the document so that DestroyDocumentImpl can remove the same
            // dictionary entry.
            document.Key = id;
            this.documentPerId.Add(id, document);
            Logger.Info($"Opening history page for '{this.interactor.ActiveDocumentPath ?? projectInfo.FileName ?? string.Empty}'.");
            return document;
        }

        /// <summary>
        /// Drops the page from documentPerId before the base teardown, so a later request builds a
        /// new page instead of reusing a destroyed one.
        /// </summary>
        public override void DestroyDocumentImpl(IServerDocument argDocument)
        {
            var document = (ProjectHistoryServerDocument)argDocument;
            this.documentPerId.Remove(document.Key);
            base.DestroyDocumentImpl(argDocument);
        }

        #endregion

        /// <summary>
        /// When the current view is a history page whose project differs from the interactor's
        /// focused project (by managed GUID or by Id), that page's project becomes the focused one.
        /// </summary>
        private void SwitchFocusedProject()
        {
            if (IClientHelper.GetCurrentView(GlobalVars.Client) is ProjectHistoryServerDocumentView serverView)
            {
                var focusedProject = this.interactor.GetTargetProjectInfo(null);
                var currentProject = serverView.Document.ProjectInfo;
                if (focusedProject.ManagedProjectGuid != currentProject.ManagedProjectGuid ||
                    !string.Equals(focusedProject.Id, currentProject.Id))
                {
                    this.interactor.SetFocusedProject(serverView.Document.ProjectInfo);
                }
            }
        }

        private void CloseHistoryPagesForClosedProjects()
        {
            // Only pages whose project is marked active are checked. A page closes when its
            // project Id is missing from the list of open project paths.
            var openedProjectPaths = this.interactor.GetOpenedProjectPaths();
            // The matches are copied into a list before any page is closed, because closing can
            // remove entries from documentPerId, which is being enumerated here.
            var documents = this.documentPerId.Values.Where(doc => doc.ProjectInfo.IsActive && !openedProjectPaths.Contains(doc.ProjectInfo.Id)).ToList();
            foreach (var document in documents)
            {
                Logger.Info($"Closing history page for '{document.ProjectInfo.FileName}' as the project has been closed or renamed.");
                GlobalVars.Client.CloseDocument(document);
            }
        }

        /// <summary>
        /// Each check below overwrites argVisible and returns as soon as it is false, so later
        /// checks apply only to projects that passed the earlier ones. argEnabled is only changed
        /// for the VirtualBOM case.
        /// </summary>
        private void GetState_ShowProjectHistory(IServerDocumentView argContext, System.Text.StringBuilder argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, System.Text.StringBuilder argCaption, System.Text.StringBuilder argImageFile)
        {
            var workspace = this.interactor.GetWorkspace();
            string focusedDocumentKind = workspace?.DM_FocusedDocument()?.DM_DocumentKind();
            // When a VirtualBOM document has focus, the command stays visible but is disabled.
            if (focusedDocumentKind == "VirtualBOM")
            {
                argEnabled = false;
                argVisible = true;
                return;
            }

            var projectInfo = this.interactor.GetTargetProjectInfo(argParameters.ToString());
            // Solutions and calls with no resolvable target project hide the command.
            if (projectInfo == null || projectInfo.IsSolution)
            {
                argVisible = false;
                return;
            }

            if (!this.HideNonAvailableServerActions)
            {
                // This branch requires both a vault GUID and a managed project GUID.
                argVisible = !string.IsNullOrEmpty(projectInfo.VaultGuid) && !string.IsNullOrEmpty(projectInfo.ManagedProjectGuid);
                if (!argVisible)
                {
                    return;
                }

                bool isServerConnected = this.CheckTargetServerConnected(projectInfo.VaultGuid);
                var portal = IClientHelper.GetDXPPortal(GlobalVars.Client);
                // Visible when the portal is logged in, or when the project's vault is connected
                // and Edms reports no workspace connection.
                argVisible = (portal != null && portal.LoggedIn()) || (isServerConnected && !Edms.IsConnectedToWorkspace());
                if (!argVisible)
                {
                    return;
                }

                // A disconnected project stays visible here and later gets the disconnected icon.
                // A connected one needs the interactor enabled, plus file-history support when a
                // single document is requested.
                argVisible = !isServerConnected ||
                    (this.interactor.IsEnabled && (!this.IsSingleDocumentHistory(argParameters.ToString()) || this.interactor.IsServerSupportsFileHistory));
                if (!argVisible)
                {
                    return;
                }

                // Hidden when a CompareMode parameter is given that the server does not support.
                argVisible = this.CheckCompareMode(argParameters.ToString());
                if (!argVisible)
                {
                    return;
                }

                // In compare mode the result depends only on PCB collaboration comparison support,
                // and the icon is left unchanged.
                if (this.IsCompareMode(argParameters.ToString()))
                {
                    argVisible = this.interactor.IsProjectSupportsPCBCollaborationComparison(projectInfo.ManagedProjectGuid);
                    return;
                }

                // Projects shared with the user are hidden in this branch.
                argVisible = !projectInfo.IsSharedWithMe;
                if (!argVisible)
                {
                    return;
                }

                argImageFile.Clear().Append(isServerConnected ? ImageNameShowCloudProjectHistoryConnected : ImageNameShowCloudProjectHistoryDisconnected);
                return;
            }

            // With the option on, the command needs the interactor enabled, a non-empty history
            // URL, and any requested compare mode supported.
            if (this.interactor.IsEnabled &&
                (!this.IsSingleDocumentHistory(argParameters.ToString()) || this.interactor.IsServerSupportsFileHistory))
            {
                argVisible = !string.IsNullOrEmpty(projectInfo.ProjectHistoryUrl) && this.CheckCompareMode(argParameters.ToString());
                if (!argVisible)
                {
                    return;
                }

                if (this.IsCompareMode(argParameters.ToString()))
                {
                    argVisible = this.interactor.IsProjectSupportsComparison(projectInfo.ManagedProjectGuid);
                    return;
                }

                argImageFile.Clear().Append(ImageNameShowProjectHistory);
                return;
            }

            // Reached only when the option is on and the interactor or file-history checks fail.
            argVisible = false;
        }

        /// <summary>
        /// The project must have both a managed GUID and a vault GUID. With the option on, only the
        /// interactor's enabled flag is checked; with it off, the server connection is ensured,
        /// possibly with a login prompt, and project and file history support are checked with
        /// error messages.
        /// </summary>
        private void Command_ShowProjectHistory(IServerDocumentView argView, System.Text.StringBuilder argParameters)
        {
            var projectInfo = this.interactor.GetTargetProjectInfo(argParameters.ToString());
            if (projectInfo == null || string.IsNullOrEmpty(projectInfo.ManagedProjectGuid) || string.IsNullOrEmpty(projectInfo.VaultGuid))
            {
                return;
            }

            if (this.HideNonAvailableServerActions)
            {
                if (!this.interactor.IsEnabled)
                {
                    return;
                }
            }
            else
            {
                if (!this.CheckServerConnection(projectInfo.VaultGuid))
                {
                    return;
                }

                if (!this.interactor.IsServerSupportsProjectHistory)
                {
                    Melnotro.Controls.Wpf.MessageBox.ShowError("Project server does not support project history", "Error");
                    return;
                }

                if (this.IsSingleDocumentHistory(argParameters.ToString()) && !this.interactor.IsServerSupportsFileHistory)
                {
                    Melnotro.Controls.Wpf.MessageBox.ShowError("Project server does not support single file history", "Error");
                    return;
                }
            }

            // For a single-document request, a document outside the project folder yields no
            // relative path and the command does nothing.
            if (this.IsSingleDocumentHistory(argParameters.ToString()))
            {
                string documentPath = this.GetDocumentRelativePath(argParameters.ToString());
                if (string.IsNullOrEmpty(documentPath))
                {
                    return;
                }

                this.interactor.ActiveDocumentPath = documentPath;
            }

            string compareMode = this.GetCompareMode(argParameters.ToString());
            if (!string.IsNullOrEmpty(compareMode))
            {
                this.interactor.CompareMode = compareMode;
            }

            string compareType = this.GetCompareType(argParameters.ToString());
            if (!string.IsNullOrEmpty(compareType))
            {
                this.interactor.CompareType = compareType;
            }

            // The full path is always assigned, even when it is null, unlike the optional compare
            // values above.
            this.interactor.ActiveDocumentFullPath = this.GetDocumentFullPath(argParameters.ToString());
            this.interactor.Parameters = argParameters.ToString();
            // The values set above live on the shared interactor only while the open command runs,
            // for NewDocumentInstance to read. The finally block clears them so a later open does
            // not inherit them.
            try
            {
                Utils.RunCommand("WorkspaceManager:OpenObject", "ObjectKind=NewAnything|Kind=ProjectHistory");
            }
            finally
            {
                this.interactor.ActiveDocumentPath = null;
                this.interactor.ActiveDocumentFullPath = null;
                this.interactor.CompareMode = null;
                this.interactor.CompareType = null;
                this.interactor.Parameters = null;
            }
        }

        /// <summary>
        /// Needs both VaultGUID and ProjectGUID; if either is missing, it returns silently. The
        /// interactor is initialized on demand if the background initialization has not run yet.
        /// </summary>
        private void Command_ShowProjectHistoryURL(IServerDocumentView argView, System.Text.StringBuilder argParameters)
        {
            var parameters = UrlCommandHelper.ParseParameters(argParameters.ToString());
            if (!parameters.TryGetValue("VaultGUID", out var vaultGuid) || !parameters.TryGetValue("ProjectGUID", out var projectGuid))
            {
                return;
            }

            if (!this.interactor.IsInitialized)
            {
                this.interactor.InitializeData();
            }

            if (!this.interactor.IsEnabled)
            {
                return;
            }

            // The active server project is set only for the open command and reset in finally,
            // even if the command throws.
            this.interactor.SetActiveServerProject(vaultGuid, projectGuid);
            try
            {
                Utils.RunCommand("WorkspaceManager:OpenObject", "ObjectKind=NewAnything|Kind=ProjectHistory");
            }
            finally
            {
                this.interactor.ResetActiveServerProject();
            }
        }

        /// <summary>
        /// Missing parameters throw before the enabled check, so a malformed URL fails even when
        /// the interactor is disabled. The revision is opened asynchronously and not awaited.
        /// </summary>
        private void Command_OpenProjectRevision(IServerDocumentView argView, System.Text.StringBuilder argParameters)
        {
            var parameters = UrlCommandHelper.ParseParameters(argParameters.ToString());
            if (!parameters.TryGetValue("ProjectGUID", out var projectGuid))
            {
                throw new ArgumentException("ProjectGUID parameter is not provider or the syntax is incorrect.");
            }

            if (!parameters.TryGetValue("vcsRevision", out var vcsRevision))
            {
                throw new ArgumentException("vcsRevision parameter is not provider or the syntax is incorrect.");
            }

            if (!this.interactor.IsEnabled)
            {
                return;
            }

            TaskHelper.FireAndForget(ProjectCommands.OpenProjectRevisionAsync(this.interactor.GetSessionId(), projectGuid, vcsRevision), false);
        }

        private void Command_OpenProjectCopy(IServerDocumentView argView, System.Text.StringBuilder argParameters)
        {
            var parameters = UrlCommandHelper.ParseParameters(argParameters.ToString());
            if (!parameters.TryGetValue("revisionGuids", out var revisionGuids))
            {
                throw new ArgumentException("revisionGuids parameter is not provider or the syntax is incorrect.");
            }

            // revName is optional and is passed as null when absent.
            string revisionName = parameters.TryGetValue("revName", out var name) ? name : null;
            if (!this.interactor.IsEnabled)
            {
                return;
            }

            TaskHelper.FireAndForget(ProjectCommands.OpenProjectCopyAsync(this.interactor.GetSessionId(), revisionGuids, revisionName), false);
        }

        private void Command_CompareLocalSCH(IServerDocumentView argView, System.Text.StringBuilder argParameters)
        {
            CompareLocalProjectDocuments(argView, argParameters.ToString(), TLocalComparisonDocumentType.eSchematic);
        }

        private void Command_CompareLocalPCB(IServerDocumentView argView, System.Text.StringBuilder argParameters)
        {
            CompareLocalProjectDocuments(argView, argParameters.ToString(), TLocalComparisonDocumentType.ePCB);
        }

        private void Command_CompareLocalBOM(IServerDocumentView argView, System.Text.StringBuilder argParameters)
        {
            CompareLocalProjectDocuments(argView, argParameters.ToString(), TLocalComparisonDocumentType.eBillOfMaterials);
        }

        /// <summary>
        /// Resolves the local project by ProjectGUID, then picks the comparison from
        /// BaseRevisionType, compared case-insensitively. LastCommit and LastRelease compare
        /// against the latest revision; TargetCommit and TargetRelease also need RevisionId; any
        /// other value throws. The interactor must be enabled and the WorkspaceManager module must
        /// expose IDXPWorkspaceHelper, otherwise nothing happens.
        /// </summary>
        private void CompareLocalProjectDocuments(IServerDocumentView argView, string argParameters, TLocalComparisonDocumentType documentType)
        {
            if (!this.interactor.IsEnabled) {
                return;
            }

            if (!(IClientHelper.GetServerModuleByName(GlobalVars.Client, "WorkspaceManager") is IDXPWorkspaceHelper workspaceHelper))
            {
                return;
            }

            var parameters = UrlCommandHelper.ParseParameters(argParameters);
            if (!parameters.TryGetValue("ProjectGUID", out var projectGuid) || string.IsNullOrEmpty(projectGuid))
            {
                throw new ArgumentException("ProjectGUID parameter is not provider or the syntax is incorrect.");
            }

            var project = this.interactor.GetProjectByGuid(projectGuid);
            var projectPath = project?.DM_ProjectFullPath();

            // A GUID that matches no loaded project, or a project without a path, ends the command
            // silently rather than throwing.
            if (string.IsNullOrEmpty(projectPath))
            {
                return;
            }

            var projectInfo = this.interactor.GetProjectInfo();
            if (projectInfo == null)
            {
                return;
            }

            if (!parameters.TryGetValue("BaseRevisionType", out var baseRevisionType) || string.IsNullOrEmpty(baseRevisionType))
            {
                throw new ArgumentException($"BaseRevisionType parameter is not provider or the syntax is incorrect.");
            }

            bool compareWithHead = baseRevisionType.Equals("TargetCommit", StringComparison.OrdinalIgnoreCase);
            bool compareWithPublished = baseRevisionType.Equals("TargetRelease", StringComparison.OrdinalIgnoreCase);
            bool compareWithLastCommit = baseRevisionType.Equals("LastCommit", StringComparison.OrdinalIgnoreCase);
            bool compareWithLastRelease = baseRevisionType.Equals("LastRelease", StringComparison.OrdinalIgnoreCase);
            if (compareWithLastCommit || compareWithLastRelease)
            {
                workspaceHelper.CompareLocalProjectWithLastRevision(
                    projectPath,
                    compareWithLastCommit ? TLocalComparisonRevisionType.eLastCommit : TLocalComparisonRevisionType.eLastRelease,
                    documentType,
                    true);
            }
            else if (compareWithHead || compareWithPublished)
            {
                if (!parameters.TryGetValue("RevisionId", out var revisionId) || string.IsNullOrEmpty(revisionId))
                {
                    throw new ArgumentException($"RevisionId parameter is not provider or the syntax is incorrect.");
                }

                // A PCB comparison against a specific revision goes through collaborative editing
                // when it is available. Otherwise the workspace helper compares against the given
                // revision.
                if (documentType == TLocalComparisonDocumentType.ePCB && this.IsCollaborativeEditingAvailable())
                {
                    var serverDoc = IServerDocumentViewHelper.GetOwnerDocument(argView) as ProjectHistoryServerDocument;
                    // Prefers the history page that owns the view. If there is none, it uses any
                    // open page for the interactor's current project. With neither, it returns.
                    if (serverDoc == null && (serverDoc = this.documentPerId.Values.FirstOrDefault(doc => string.Equals(doc.ProjectInfo.Id, projectInfo.Id))) == null)
                    {
                        return;
                    }

                    // The command parameters below are separated by '|', so a revision id
                    // containing '|' would split into extra parameters; such ids are not sent.
                    if (revisionId.IndexOf('|') >= 0)
                    {
                        return;
                    }

                    Utils.RunCommand(
                        "CollaborativeEditing:Compare",
                        $"Mode=Base|Revision={revisionId}|DocumentPath={serverDoc.DocumentFullPath}");
                }
                else
                {
                    workspaceHelper.CompareLocalProjectWithSpecificRevision(
                        projectPath,
                        compareWithHead ? TLocalComparisonRevisionType.eHead : TLocalComparisonRevisionType.ePublished,
                        revisionId,
                        documentType,
                        true);
                }
            }
            else
            {
                throw new ArgumentException($"BaseRevisionType parameter has incorrect value {baseRevisionType}.");
            }
        }

        /// <summary>
        /// All of the following must hold: the internal option PCB.CollaborativeEditing exists and
        /// is true, the server manager is connected, and the user info allows the collaborative
        /// edit feature. Any null along the way gives false.
        /// </summary>
        private bool IsCollaborativeEditingAvailable()
        {
            var internalOptions = GlobalVars.Client == null ? null : IClientHelper.GetInternalOptions(GlobalVars.Client);
            if (internalOptions == null)
                return false;

            if (!internalOptions.OptionExists("PCB.CollaborativeEditing") ||
                !internalOptions.ReadBoolean("PCB.CollaborativeEditing"))
            {
                return false;
            }

            var serverManager = EDP.Utils.GetDXPServerManager();
            if ((serverManager == null) || !serverManager.IsConnected())
                return false;

            var serverIserInfo = serverManager.GetUserInfo();
            if (serverIserInfo == null)
                return false;

            return serverIserInfo.SuffixedFeatureAllowed("Melnotro_AFS_CollaborativeEdit");
        }

        /// <summary>
        /// Lazily yields every view of every document this module owns. Each view is cast to
        /// IServerView, so a view of another type throws when it is reached.
        /// </summary>
        private IEnumerable<IServerView> GetViews()
        {
            for (int i = 0; i < this.DocumentCount; i++)
            {
                IServerDocument document = this.GetDocuments(i);
                for (int j = 0; j < document.GetCount(); j++)
                {
                    IServerView serverView = (IServerView)document.GetView(j);
                    yield return serverView;
                }
            }
        }

        /// <summary>
        /// Tries in order: already connected, automatic login from stored connection info, then a
        /// user prompt followed by a workspace login. The final result is a fresh connection check.
        /// </summary>
        private bool CheckServerConnection(string serverGuid)
        {
            var serverManager = Edms.GetDxpServerManager();
            if (serverManager == null)
                return false;

            if (this.CheckTargetServerConnected(serverGuid))
                return true;

            if (this.TryAutologinToServer(serverGuid))
                return true;

            if (this.AskUserToServerLogin())
            {
                serverManager.LoginWithWorkspace(string.Empty);
            }

            return this.CheckTargetServerConnected(serverGuid);
        }

        /// <summary>
        /// False when no stored connection info exists for the GUID. Only Cloud and Afs connection
        /// types trigger a login; other types go straight to the connection check.
        /// </summary>
        private bool TryAutologinToServer(string serverGuid)
        {
            if (!DxpHelper.Instance.TryGetServerConnectionInfo(serverGuid, out var serverInfo))
                return false;

            switch (serverInfo.Type)
            {
                case WorkspaceConnectionType.Cloud:
                    DxpHelper.Instance.LoginToWorkspace(serverInfo);
                    break;
                case WorkspaceConnectionType.Afs:
                    DxpHelper.Instance.LoginOnPremServer(serverInfo.Id, serverInfo.Name);
                    break;
            }

            return this.CheckTargetServerConnected(serverGuid);
        }

        private bool AskUserToServerLogin()
        {
            var msgLines = new List<string>
            {
                "Login to Target Server",
                "Cancel"
            };

            var serverConnectionResult = Utils.RunTaskDialog(
                "Project history",
                "Target server specified in current project is not connected.",
                commandButtons: msgLines, icon: TaskDialogIcon.Warning);

            // The result is compared with TaskDialogResult.Second to decide whether to log in.
            return serverConnectionResult == TaskDialogResult.Second;
        }

        /// <summary>
        /// GUIDs are compared case-insensitively. Returns false when no enterprise vault is
        /// connected.
        /// </summary>
        private bool CheckTargetServerConnected(string serverGuid)
        {
            var connectedVault = Edms.GetDxpServerManager().GetEnterpriseVault();
            return connectedVault != null && string.Equals(connectedVault.GetVaultGUID(), serverGuid, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Uses DocumentPath when ObjectKind=Document, otherwise the focused document, and strips
        /// the project folder plus one separator. Example: project C:\P\Proj.PrjPcb and document
        /// C:\P\Sub\A.SchDoc give root C:\P of length 4, so Substring(5) returns Sub\A.SchDoc. A
        /// document outside the folder gives null.
        /// </summary>
        private string GetDocumentRelativePath(string parameters)
        {
            // paramValue first holds ObjectKind and is then reused for DocumentPath.
            string paramValue = string.Empty;
            IDXPDocument doc;
            if (!string.IsNullOrEmpty(parameters) && Utils.GetParamterValue(parameters, "ObjectKind", ref paramValue) &&
                !string.IsNullOrEmpty(paramValue) && paramValue.Equals("Document", StringComparison.OrdinalIgnoreCase) &&
                Utils.GetParamterValue(parameters, "DocumentPath", ref paramValue) && !string.IsNullOrEmpty(paramValue))
            {
                doc = IClientHelper.GetDXPWorkspace(GlobalVars.Client)?.DM_GetDocumentFromPath(paramValue);
            }
            else
            {
                doc = IClientHelper.GetDXPWorkspace(GlobalVars.Client)?.DM_FocusedDocument();
            }

            var projectPath = doc?.DM_FullPath();
            var rootFolderPath = doc?.DM_Project()?.DM_ProjectFullPath();
            if (string.IsNullOrEmpty(projectPath) || string.IsNullOrEmpty(rootFolderPath))
            {
                return null;
            }

            rootFolderPath = Path.GetDirectoryName(rootFolderPath);
            // The length check rejects a path equal to the folder itself or only one character
            // longer, which would leave nothing after the separator.
            if (string.IsNullOrEmpty(rootFolderPath) || !projectPath.StartsWith(rootFolderPath, StringComparison.OrdinalIgnoreCase) || projectPath.Length <= rootFolderPath.Length + 1)
            {
                return null;
            }

            return projectPath.Substring(rootFolderPath.Length + 1);
        }

        /// <summary>
        /// Chooses the document the same way as GetDocumentRelativePath but returns its unchanged
        /// full path, or null if none is found.
        /// </summary>
        private string GetDocumentFullPath(string parameters)
        {
            string paramValue = string.Empty;
            IDXPDocument doc;
            if (!string.IsNullOrEmpty(parameters) && Utils.GetParamterValue(parameters, "ObjectKind", ref paramValue) &&
                !string.IsNullOrEmpty(paramValue) && paramValue.Equals("Document", StringComparison.OrdinalIgnoreCase) &&
                Utils.GetParamterValue(parameters, "DocumentPath", ref paramValue) && !string.IsNullOrEmpty(paramValue))
            {
                doc = IClientHelper.GetDXPWorkspace(GlobalVars.Client)?.DM_GetDocumentFromPath(paramValue);
            }
            else
            {
                doc = IClientHelper.GetDXPWorkspace(GlobalVars.Client)?.DM_FocusedDocument();
            }

            return doc?.DM_FullPath();
        }

        /// <summary>
        /// Returns null instead of an empty string, so callers can leave the interactor's compare
        /// settings unset.
        /// </summary>
        private string GetCompareMode(string parameters)
        {
            string compareMode = string.Empty;
            if (!string.IsNullOrEmpty(parameters) && Utils.GetParamterValue(parameters, "CompareMode", ref compareMode) && !string.IsNullOrEmpty(compareMode))
            {
                return compareMode;
            }

            return null;
        }

        private string GetCompareType(string parameters)
        {
            string compareType = string.Empty;
            if (!string.IsNullOrEmpty(parameters) && Utils.GetParamterValue(parameters, "CompareType", ref compareType) && !string.IsNullOrEmpty(compareType))
            {
                return compareType;
            }

            return null;
        }

        private bool IsSingleDocumentHistory(string parameters)
        {
            string objectKind = string.Empty;
            // True only for ObjectKind equal to FocusedDocument or Document, compared
            // case-insensitively.
            return Utils.GetParamterValue(parameters, "ObjectKind", ref objectKind) && !string.IsNullOrEmpty(objectKind) &&
                (objectKind.Equals("FocusedDocument", StringComparison.OrdinalIgnoreCase) || objectKind.Equals("Document", StringComparison.OrdinalIgnoreCase));
        }

        private bool IsForceRefresh(string parameters)
        {
            string forceRefresh = string.Empty;
            return Utils.GetParamterValue(parameters, "ForceRefresh", ref forceRefresh) && !string.IsNullOrEmpty(forceRefresh) && forceRefresh.Equals("True", StringComparison.OrdinalIgnoreCase);
        }

        private bool IsCompareMode(string parameters)
        {
            string compareMode = string.Empty;
            return Utils.GetParamterValue(parameters, "CompareMode", ref compareMode) && !string.IsNullOrEmpty(compareMode);
        }

        /// <summary>
        /// True when no CompareMode parameter is present. When it is present, even as an empty
        /// value, the server decides.
        /// </summary>
        private bool CheckCompareMode(string parameters)
        {
            string compareMode = string.Empty;
            return !Utils.GetParamterValue(parameters, "CompareMode", ref compareMode) || this.interactor.IsServerSupportsCompare(compareMode);
        }

        /// <summary>
        /// Prefers the document file name with its extension, then the project name without its
        /// extension, then an empty string. For example, C:\P\Board.PcbDoc gives Board.PcbDoc and
        /// C:\P\Proj.PrjPcb gives Proj, each then inserted into the localized caption format.
        /// </summary>
        private string FormatDocumentName(string projectFileName, string documentFileName)
        {
            string name = string.Empty;
            if (!string.IsNullOrEmpty(documentFileName))
            {
                name = Path.GetFileName(documentFileName);
            }
            else if (!string.IsNullOrEmpty(projectFileName))
            {
                name = Path.GetFileNameWithoutExtension(projectFileName);
            }

            return string.Format(LocalizedStrings.PanelCaptionFormat, name);
        }

        /// <summary>
        /// Falls back to the project path when there is no managed GUID. For example, name "N" with
        /// GUID "g" gives "N_g", and with an empty GUID and path "C:\P\Proj.PrjPcb" gives
        /// "N_C:\P\Proj.PrjPcb".
        /// </summary>
        private string GetDocumentId(string documentName, ProjectInfo projectInfo)
        {
            return documentName + "_" + (string.IsNullOrEmpty(projectInfo.ManagedProjectGuid) ? projectInfo.Path : projectInfo.ManagedProjectGuid);
        }
    }
}
