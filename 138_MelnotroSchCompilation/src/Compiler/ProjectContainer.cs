/*
 * Serves one schematic project to the host through its ProjectAdapter, which is assigned by
 * SetProjectAdapter and must be set before most members run, because they call it without a null
 * check. Compile requests go to the background compiler or activate the project, then
 * WaitAndPopulate waits for compilation data and fills the messages panel under the compile lock.
 * projectState gates the background compiler and state setters: once it is eClosed, both setters
 * refuse. Net colors, project variants, compile notifications and unique id mappings live in owned
 * containers, and net color changes queue a cache refresh on the thread pool. The system design
 * model members download, compare, generate and upload models through the platform API service.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Edms.SessionManager;
using Melnotro.Dxp.Interfaces.Nexus;
using Melnotro.Dxp.Interfaces.Nexus.EDMSConnectors;
using Melnotro.Edp.Interfaces.Extenstions;
using Melnotro.Edp.Interfaces.SchematicInterfaces.ReferenceObjects;
using Melnotro.PlatformAPIClient;
using Melnotro.PlatformAPIClient.Clients;
using Melnotro.PlatformAPIClient.SessionManagement;
using Melnotro.Sch.Compilation.Adapters;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.Compiler.NetColors;
using Melnotro.Sch.Compilation.Compiler.PluginsUtils;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Compilation.Model.SystemDataModel;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Base.Cache;
using Melnotro.Sch.Core.Model.ConsistencyStrategy;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model.Harness;
using Melnotro.Sch.Data.Project.Model;
using Melnotro.Sch.DataModel.EngineObjects.Utils.TextReference;
using Melnotro.Sch.SignalCreator.ProjectUtils;
using Melnotro.Sch.Base.MessageBus;
using Melnotro.Sch.Base.MessageBus.Messages;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.Interfaces.Editor;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Base.Utils;
using RT_ClientServerInterface;
using RT_ProductFeatureInterfaces;
using RT_SafeInterfaceList;
using RT_Workspace;
using StrawberryShake;
// StrawberryShake has an IDocument of its own: the host's is meant.
using IDocument = RT_Workspace.IDocument;

namespace Melnotro.Sch.Compilation.Compiler
{
    /// <summary>
    /// Most overrides forward to ProjectAdapter, so its document, violation and compiled data are
    /// what callers see.
    /// </summary>
    public class ProjectContainer : ProjectContainerBase
    {
        /// <summary>
        /// Assigned in the static constructor, so it is set before any instance or static member
        /// runs.
        /// </summary>
        private static readonly NLog.Logger Logger;

        /// <summary>
        /// Holds unique id mappings registered per project version until TakeUniqueIdMappingsMap
        /// removes them for a version.
        /// </summary>
        private readonly CompilerPluginsDataStorage compilerPluginsDataStorage = new CompilerPluginsDataStorage();
        /// <summary>
        /// Backs Variants and CurrentProjectVariantId; SetProjectVariants and
        /// SetCurrentProjectVariant replace its contents.
        /// </summary>
        private readonly ProjectVariantsContainer projectVariantsContainer = new ProjectVariantsContainer();
        /// <summary>
        /// Pre-compile and post-compile actions start enabled or disabled from the constructor
        /// flag, and EnableCompileNotifications can switch both on later.
        /// </summary>
        private readonly CompileNotifications preCompileNotifications;
        private readonly CompileNotifications postCompileNotifications;
        /// <summary>
        /// Map of net names to colors, seeded by InitNetInfosContainer and read when the net color
        /// cache is refreshed.
        /// </summary>
        private readonly NetInfosContainer netInfosContainer = new NetInfosContainer();
        private readonly NetColorsCacheUpdater netColorsCacheUpdater = new NetColorsCacheUpdater();
        /// <summary>
        /// Built in the constructor with this container, so it can reach the project when harness
        /// definitions are refreshed or harness files removed.
        /// </summary>
        private readonly HarnessDefinitionsUpdater harnessDefinitionsUpdater;

        /// <summary>
        /// Created on the first ReferenceObjectManager call and reused after that.
        /// </summary>
        private IReferenceObjectManager referenceObjectManager;
        /// <summary>
        /// Null until TrySetBackgroundCompiler succeeds and again after Dispose, so every use goes
        /// through the null-conditional operator.
        /// </summary>
        private BackgroundCompiler backgroundCompiler;
        /// <summary>
        /// Once this becomes eClosed, neither TrySetBackgroundCompiler nor TryUpdateProjectState
        /// can change it again.
        /// </summary>
        private ProjectState projectState;
        private bool isDisposed;

        /// <summary>
        /// Shared by all instances and filled on the first read of SolutionModelCachePath.
        /// </summary>
        private static string solutionModelCachePath;
        private static string SolutionModelCachePath
        {
            // Resolves the all-users application data folder from global settings once and appends
            // SolutionModelCache; the system design model downloads are cached under that folder.
            get
            {
                if (string.IsNullOrEmpty(solutionModelCachePath))
                    solutionModelCachePath = Path.Combine(IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings.GetMelnotroAllUserApplicationDataPath(), "SolutionModelCache");
                return solutionModelCachePath;
            }
        }        

        public override IReadOnlyList<ProjectVariant> Variants => projectVariantsContainer.Variants;

        public override ProjectVariantId CurrentProjectVariantId => projectVariantsContainer.CurrentProjectVariantId;

        /// <summary>
        /// Only eLoaded counts as loaded; any other state, closed included, gives false.
        /// </summary>
        public override bool IsProjectLoaded => projectState == ProjectState.eLoaded;

        /// <summary>
        /// Can be null before a background compiler is set or after disposal.
        /// </summary>
        public override ICompiler Compiler => backgroundCompiler;

        public ProjectAdapter ProjectAdapter
        {
            get;
            private set;
        }

        public override ProjectState ProjectState => projectState;

        /// <summary>
        /// Only reported through ForceCompilationOnMainThread; nothing else in this class reads it.
        /// </summary>
        public bool ForceMainThreadCompilation
        {
            get;
            set;
        }

        static ProjectContainer()
        {
            Logger = NLog.LogManager.GetCurrentClassLogger();
        }

        /// <summary>
        /// Calling this static method makes the runtime run the static constructor, so the logger
        /// exists before any instance is built.
        /// </summary>
        public static void Init()
        {
        }

        /// <summary>
        /// Subscribes to document activation on the message bus; Dispose removes the handler,
        /// otherwise the bus would keep this instance reachable.
        /// </summary>
        public ProjectContainer(bool compileNotificationsEnabled)
        {
            preCompileNotifications = new CompileNotifications(compileNotificationsEnabled);
            postCompileNotifications = new CompileNotifications(compileNotificationsEnabled);
            harnessDefinitionsUpdater = new HarnessDefinitionsUpdater(this);
            MessageBus<DocumentActivated>.Instance.MessageReceived += DocumentActivated;
        }

        /// <summary>
        /// The finalizer passes false, so only the bus subscription is removed and the background
        /// compiler is left alone.
        /// </summary>
        ~ProjectContainer()
        {
            Dispose(isDisposing: false);
        }

        /// <summary>
        /// The isDisposed flag makes repeated calls do nothing after the first.
        /// </summary>
        protected override void Dispose(bool isDisposing)
        {
            if (isDisposed)
                return;

            // Unsubscribes even when called from the finalizer, because the bus handler would
            // otherwise keep firing into a dead container.
            MessageBus<DocumentActivated>.Instance.MessageReceived -= DocumentActivated;

            if (isDisposing)
            {
                // Clearing the field makes Compiler return null and turns later compiler calls
                // into no-ops.
                backgroundCompiler?.Dispose();
                backgroundCompiler = null;
            }

            isDisposed = true;
            base.Dispose(isDisposing);
        }

        /// <summary>
        /// Does nothing until a project adapter is set; otherwise the adapter gets the full path of
        /// the document that became active.
        /// </summary>
        private void DocumentActivated(object sender, DocumentActivated documentActivatedMsg)
        {
            ProjectAdapter?.DocumentActivated(documentActivatedMsg.DocumentFullPath);
        }

        /// <summary>
        /// Rejected with false once the project is closed, so a closed container never gets a new
        /// compiler.
        /// </summary>
        public bool TrySetBackgroundCompiler(BackgroundCompiler backgroundCompiler)
        {
            if (projectState != ProjectState.eClosed)
            {
                this.backgroundCompiler = backgroundCompiler;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false and keeps the state when the project is already closed. Moving to eLoaded
        /// first asks the project data for a forced content analysis, so the analysis is requested
        /// before IsProjectLoaded turns true.
        /// </summary>
        public bool TryUpdateProjectState(ProjectState newProjectState)
        {
            if (projectState != ProjectState.eClosed)
            {
                if (newProjectState == ProjectState.eLoaded)
                {
                    ProjectWatcher.GetProjectData().ProjectContentChanged(forceProjectContentAnalyze: true);
                }
                projectState = newProjectState;
                return true;
            }
            return false;
        }

        /// <summary>
        /// The project reference service keys its document getters by project file path. The
        /// previous adapter's provider is unregistered under its own path before the new adapter's
        /// logical, unique id, physical, flattened and system design getters are registered under
        /// the new path. The property is assigned last, so during registration ProjectAdapter still
        /// points to the old adapter.
        /// </summary>
        public void SetProjectAdapter(ProjectAdapter project)
        {
            IProjectReference projectReference = IoCProvider.Resolve<IProjectReference>();
            if (ProjectAdapter != null)
                projectReference.UnregisterDocumentsProvider(ProjectAdapter.ProjectData.ProjectFilePath);

            string projectFilePath = project.ProjectData.ProjectFilePath;
            projectReference.RegisterDocumentLogicalGetter(projectFilePath, project.GetDocumentLogicalAdapter);
            projectReference.RegisterDocumentLogicalByUniqueIdGetter(projectFilePath, project.GetDocumentLogicalAdapterByUniqueId);
            projectReference.RegisterDocumentPhysicalGetter(projectFilePath, project.GetDocumentPhysicalAdapter);
            projectReference.RegisterDocumentFlattenedGetter(projectFilePath, project.GetDocumentFlattened);
            projectReference.RegisterElectronicsSystemDesignDocumentGetter(projectFilePath, project.GetElectronicsSystemDesignDocumentAdapter);
            ProjectAdapter = project;
        }

        /// <summary>
        /// Turns on both pre-compile and post-compile notifications, whatever flag the constructor
        /// received.
        /// </summary>
        public void EnableCompileNotifications()
        {
            preCompileNotifications.Enable();
            postCompileNotifications.Enable();
        }

        public void InitNetInfosContainer(IReadOnlyDictionary<string, uint> netInfos)
        {
            netInfosContainer.Init(netInfos);
        }

        /// <summary>
        /// Needs a project adapter with compiled data. NetInfosContainerChanged runs it on the
        /// thread pool after color edits.
        /// </summary>
        public void UpdateNetColorsCacheIfRequired()
        {
            netColorsCacheUpdater.Execute(netInfosContainer.GetNetInfos(), ProjectAdapter.CompiledData, ProjectAdapter.ProjectData);
        }

        public void SetCurrentProjectVariant(IProjectVariant currentProjectVariant)
        {
            projectVariantsContainer.SetCurrentProjectVariant(currentProjectVariant);
        }

        /// <summary>
        /// Re-applies the current variants and requests a compile only when NeedsVariationUpdate
        /// finds a missing part definition. SetProjectVariants rebuilds part definitions for the
        /// variations.
        /// </summary>
        public void LibrarySourceChanged()
        {
            if (NeedsVariationUpdate())
                SetProjectVariants(Variants, requestCompilation: true);
        }

        /// <summary>
        /// Returns true at the first alternate variation whose library link is vault-linked but has
        /// no part definition yet; null or empty variants give false.
        /// </summary>
        private bool NeedsVariationUpdate()
        {
            var variants = Variants;
            if (variants != null)
            foreach (ProjectVariant projectVariant in variants)
                foreach (Variation variation in projectVariant.GetVariationsByKind(TVariationKind.eVariation_Alternate))
                    if (variation.AlternateLibraryLink.IsLinkedToVault() && variation.PartDefinition == null)
                        return true;

            return false;
        }

        public void StopBackgroundCompiler()
        {
            backgroundCompiler?.Stop();
        }

        /// <summary>
        /// Writes only once the project watcher has completed and the project is of the regular
        /// type; in every other case nothing is written.
        /// </summary>
        public void WriteProjectStructure()
        {
            if (ProjectWatcher.IsCompleted() && ProjectType == ProjectType.eRegular)
            {
                ProjectData projectData = ProjectAdapter.ProjectData;
                ProjectStructureWriter.Write(ProjectAdapter.ProjectStructure, projectData.Schematics, projectData.ProjectFilePath);
            }
        }

        /// <summary>
        /// This and the following document getters forward to the project adapter without a null
        /// check, so they need SetProjectAdapter to have run.
        /// </summary>
        public override IDocument GetDocumentByPath(string documentFilePath)
        {
            return ProjectAdapter.GetDocumentByPath(documentFilePath);
        }

        public override IDocument GetDocumentByName(string documentFileName)
        {
            return ProjectAdapter.GetDocumentByName(documentFileName);
        }

        public override IDocument GetDocumentByDocumentId(string documentUniqueId)
        {
            return ProjectAdapter.GetDocumentByDocumentId(documentUniqueId);
        }

        public override IDocument GetTopLevelLogicalDocument()
        {
            return ProjectAdapter.GetTopLevelLogicalDocument();
        }

        public override IDocument GetScrapDocument(string documentFilePath)
        {
            return ProjectAdapter.GetScrapDocument(documentFilePath);
        }

        public override IDocument GetPhysicalDocument(int index)
        {
            return ProjectAdapter.GetPhysicalDocument(index);
        }

        public override int GetPhysicalDocumentsCount()
        {
            return ProjectAdapter.GetPhysicalDocumentsCount();
        }

        public override IDocument GetTopLevelPhysicalDocument()
        {
            return ProjectAdapter.GetTopLevelPhysicalDocument();
        }

        public override IDocument GetDocumentFlattened()
        {
            return ProjectAdapter.GetDocumentFlattened();
        }

        /// <summary>
        /// Runs the private Compile without forcing, then waits for compilation data and populates
        /// messages if asked. The result comes from the private Compile.
        /// </summary>
        public override bool Compile(bool populateMessagesManager)
        {
            Logger.Trace($"(V{ProjectAdapter.ProjectData.Version}) ProjectContainer.Compile ({ProjectAdapter.ProjectData.ProjectFilePath} - PopulateMessagesManager:{populateMessagesManager})");
            bool compiled = Compile(populateMessagesManager, false, out bool shouldWaitAndPopulate);
            WaitAndPopulate(shouldWaitAndPopulate, populateMessagesManager);
            return compiled;
        }

        /// <summary>
        /// In document mode with a given document, only that document is compiled. A logical
        /// adapter compiles itself, and a flattened document is mapped to the logical adapter with
        /// the same full path. For example, a flattened document whose path has no logical adapter
        /// leaves result null, so the whole project compiles with the forceCompile flag. On the
        /// document path shouldWaitAndPopulate stays false: WaitAndPopulate still waits and
        /// refreshes the net color cache but skips the messages panel.
        /// </summary>
        public override bool MainCompile(TCompileMode compileMode, IDocument specificDocument, bool forceCompile, bool showMessagePanel)
        {
            Logger.Trace($"(V{ProjectAdapter.ProjectData.Version}) ProjectContainer.MainCompile ({ProjectAdapter.ProjectData.ProjectFilePath} - CompileMode:{compileMode}, SpecificDocument:{specificDocument}, ForceCompile:{forceCompile}, ShowMessagePanel:{showMessagePanel})");

            // A null result marks that no document-level compile happened yet.
            bool? result = null;
            bool shouldWaitAndPopulate = false;

            if (specificDocument != null && compileMode == TCompileMode.eCompile_Document)
            {
                if (specificDocument is DocumentLogicalAdapter)
                {
                    result = specificDocument.DM_Compile();
                }
                else if (specificDocument.DM_ObjectKind() == TWorkspaceObjectId.eIdDocumentFlattened)
                {
                    DocumentLogicalAdapter documentLogicalAdapter = ProjectAdapter.GetDocumentLogicalAdapter(specificDocument.DM_FullPath());
                    if (documentLogicalAdapter != null)
                        result = documentLogicalAdapter.DM_Compile();
                }
            }

            if (result == null)
                result = Compile(true, forceCompile, out shouldWaitAndPopulate);

            WaitAndPopulate(shouldWaitAndPopulate, populateMessagesManager: true, showMessagePanel);
            return result.Value;
        }

        public override bool NeedsCompile()
        {
            return ProjectAdapter.NeedsCompile();
        }

        public override bool IsInCompilationState()
        {
            return ProjectAdapter.IsInCompilationState();
        }

        /// <summary>
        /// Waits up to one minute for the first compilation data so validation does not run on an
        /// empty compile.
        /// </summary>
        public override void Validate()
        {
            EnsureFirstCompilationFinished();
            ProjectAdapter.Validate();
        }

        /// <summary>
        /// Violation queries wait the same way, so counts and indexes come from compiled data.
        /// </summary>
        public override int GetViolationsCount()
        {
            EnsureFirstCompilationFinished();
            return ProjectAdapter.GetViolationsCount();
        }

        public override IViolation GetViolation(int index)
        {
            EnsureFirstCompilationFinished();
            return ProjectAdapter.GetViolation(index);
        }

        /// <summary>
        /// Unlike the violation getters, clearing and error level changes do not wait for
        /// compilation.
        /// </summary>
        public override void ClearViolations()
        {
            ProjectAdapter.ClearViolations();
        }

        public override void SetErrorLevels(TErrorKind errorKind, TErrorLevel errorLevel)
        {
            ProjectAdapter.SetErrorLevels(errorKind, errorLevel);
        }

        /// <summary>
        /// Lazily builds the reference object manager around this container and returns the same
        /// instance afterwards.
        /// </summary>
        public override object ReferenceObjectManager()
        {
            return referenceObjectManager ?? (referenceObjectManager = new SchReferenceObjectManager(this));
        }

        /// <summary>
        /// Orders the logical document adapters by full path with AlphaNumericComparatorFast, so
        /// callers get a stable order rather than the adapter's own order.
        /// </summary>
        public override IEnumerable<IDDMDocument> GetDocuments()
        {
            return ProjectAdapter.GetDocumentLogicalAdapters().OrderBy(docLogicalAdapter => docLogicalAdapter.DM_FullPath(), AlphaNumericComparatorFast.Instance);
        }

        public override string GetProjectFullPath()
        {
            return ProjectAdapter.ProjectData.ProjectFilePath;
        }

        /// <summary>
        /// Nothing happens unless automatic cross references are enabled and the resolved external
        /// data access also implements the extended interface; then cross references are updated
        /// from the compiled data if needed.
        /// </summary>
        public override void AddMissingAutoCrossRefs()
        {
            Logger.Trace($"(V{ProjectAdapter.ProjectData.Version}) ProjectContainer.AddMissingAutoCrossRefs");
            if (IoCProvider.Resolve<ISchematicFeatures>().UseAutomaticCrossReferences())
            {
                if (IoCProvider.Resolve<IExternalDataAccess>() is IExternalDataAccessExt externalDataAccess)
                {
                    externalDataAccess.UpdateCrossReferencesIfRequired(ProjectAdapter.CompiledData);
                }
            }
        }

        public override TFlattenMode GetHierarchyModeForCompile()
        {
            return ProjectAdapter.GetHierarchyModeForCompile();
        }

        /// <summary>
        /// After recoloring the connected nets, a cache refresh is queued in the background so the
        /// call returns without waiting for it.
        /// </summary>
        public override void SetConnectedNetsColor(INet net, uint color)
        {
            ProjectAdapter.SetConnectedNetsColor(net, color);
            NetInfosContainerChanged();
        }

        public override void SetConnectedNetsColor(ISafeInterfaceList nets, uint color)
        {
            ProjectAdapter.SetConnectedNetsColor(nets, color);
            NetInfosContainerChanged();
        }

        public override void SetErrorLevelsForConnections(TConnectionCode row, TConnectionCode column, TErrorLevel errorLevel)
        {
            ProjectAdapter.SetErrorLevelsForConnections(row, column, errorLevel);
        }

        /// <summary>
        /// Suspend and resume go to the compilation controller, keyed by the project file path from
        /// the project watcher.
        /// </summary>
        public override bool SuspendContinuousCompilation()
        {
            return IoCProvider.Resolve<ICompilationController>().SuspendCompilation(ProjectWatcher.GetProjectData().ProjectFilePath);
        }

        public override bool ResumeContinuousCompilation()
        {
            return IoCProvider.Resolve<ICompilationController>().ResumeCompilation(ProjectWatcher.GetProjectData().ProjectFilePath);
        }

        #region Net color Methods

        public override uint GetNetColorByName(string netName)
        {
            return netInfosContainer.GetNetColorByName(netName);
        }

        /// <summary>
        /// Unlike ClearAllNetColors and SetConnectedNetsColor, setting a single color by name does
        /// not queue a cache refresh.
        /// </summary>
        public override void SetNetColorByName(string netName, uint color)
        {
            netInfosContainer.SetNetColorByName(netName, color);
        }

        public override void ClearAllNetColors()
        {
            netInfosContainer.ClearAllNetColors();
            NetInfosContainerChanged();
        }

        public override int GetNetInfosToExportCount()
        {
            return netInfosContainer.GetNetInfosToExportCount();
        }

        public override string GetNetInfoToExport(int index)
        {
            return netInfosContainer.GetNetInfoToExport(index);
        }
        #endregion

        /// <summary>
        /// Returns null when there is no project watcher.
        /// </summary>
        public override IVirtualParametersManager GetVirtualParametersManager()
        {
            return ProjectWatcher?.VirtualParametersManager;
        }
        
        /// <summary>
        /// The resolver takes the document order, a schematic id to file path map, the structure's
        /// schematic entries, top schematic id, ids off the main path and the per-sheet update
        /// predicate. The result combines its sheet numbering with the total sheet count.
        /// </summary>
        public override IAutomaticSheetsNumbers GetAutomaticSheetsNumbers()
        {
            ProjectData projectData = ProjectAdapter.ProjectData;
            ProjectStructure projectStructure = ProjectAdapter.ProjectStructure;
            SheetNumberingResolver sheetNumberingResolver = SheetNumberingResolver.CollectSheetNumbers(projectData.ProjectDocumentsOrder,
                ProjectUtils.GetSchematicIdToFilePath(projectData), projectStructure.SchematicEntries, projectStructure.TopSchematicId,
                projectStructure.NoMainPathSchematicsIds, projectData
                .SheetNumberCanBeUpdated);
            return new AutomaticSheetsNumbers(sheetNumberingResolver.GetSheetNumbering(), sheetNumberingResolver.GetTotalSheetsNumber());
        }

        public override bool ForceCompilationOnMainThread()
        {
            return ForceMainThreadCompilation;
        }

        #region Constraints
        /// <summary>
        /// Both properties are resolved again on each access, so they reflect the current server
        /// session.
        /// </summary>
        private static Rt_EDMS.IEDMS_DXPServerManager DxpServerManager => EDP.Utils.GetDXPServerManager();
        private static Rt_EDMS.IEDMS_DiscoveryServiceManager DiscoveryService => DxpServerManager.GetDiscoveryService();
        /// <summary>
        /// Sent with both the latest-version query and the creation of a new model version.
        /// </summary>
        private const string SupportedSdmSchemaVersion = "v1.1.0";
        /// <summary>
        /// Service name looked up through the discovery service to find the platform API base URL.
        /// </summary>
        private const string PlatformApiService = "PlatformAPI";

        private static async Task<string> UploadFileAsync(string fileName, string fileContent)
        {
            Rt_EDMS.IEDMS_DXPServerManager serverManager = DxpServerManager;
            if (serverManager == null)
                throw new Exception($"{nameof(serverManager)} is null");
            if (serverManager.GetEnterpriseVault() == null)
                throw new Exception("vault is null");

            using (HttpClient client = new HttpClient())
            {
                string sessionId = serverManager.GetSessionID();
                client.DefaultRequestHeaders.Add("token", sessionId);

                using (MultipartFormDataContent content = new MultipartFormDataContent())
                {
                    content.Add(new StringContent(fileContent), "file", fileName);
                    Uri serviceUrl = new Uri(DiscoveryService?.GetServiceURL(PlatformApiService));
                    Uri serviceUri = new Uri(serviceUrl.Scheme + "://" + serviceUrl.Host + "/napi/files/File/Upload?isUrl=false");
                    using (HttpResponseMessage response = await client.PostAsync(serviceUri, content).ConfigureAwait(false))
                    {
                        // A non-success status throws HttpRequestException, so the caller gets no
                        // version id.
                        response.EnsureSuccessStatusCode();

                        return response.Content.ReadAsStringAsync().Result;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null unless cloud login by JWT is enabled and the discovery service gives a
        /// non-empty platform API URL. The client is built with the current session id and a
        /// keep-alive manager.
        /// </summary>
        private static PlatformAPIClientSM TryToCreatePlatformApiClient()
        {
            if (!DxpServerManager.GetIsCloudLoginByJWTEnabled())
                return null;

            string platformApiServiceUrl = DiscoveryService?.GetServiceURL(PlatformApiService);
            if (string.IsNullOrEmpty(platformApiServiceUrl))
                return null;

            string sessionId = DxpServerManager.GetSessionID();
            ISessionKeepAliveManager sessionKeepAliveManager = new PlatformApiSessionKeepAliveManager();

            return new PlatformAPIClientSM(platformApiServiceUrl, sessionId, sessionKeepAliveManager);
        }

        /// <summary>
        /// Returns an empty id when the query has no data or no solutions. It walks up the parent
        /// projects to the first solution and takes its managed GUID; if that is empty or there is
        /// none, it uses the first queried solution id. Each platform:solution in the id is then
        /// replaced, so platform:solution:X becomes system-design:sdm:X.
        /// </summary>
        private static string ConstructSystemModelId(IOperationResult<IGetSolutionsResult> solutions, IProject originalProject)
        {
            if (solutions.Data == null || solutions.Data.SolSolutions.IsEmpty())
                return string.Empty;

            string projectManagedGuid = string.Empty;

            IProject parentProject = originalProject?.DM_ParentProject();
            while (parentProject != null)
            {
                if (parentProject.DM_IsSolution())
                {
                    projectManagedGuid = parentProject.DM_ManagedProjectGUID();
                    break;
                }
                parentProject = parentProject.DM_ParentProject();
            }

            if (projectManagedGuid.Length == 0)
                projectManagedGuid = solutions.Data.SolSolutions[0].Id;

            return projectManagedGuid.Replace("platform:solution", "system-design:sdm");
        }

        /// <summary>
        /// Queries the latest model version for the supported schema and returns version 0 with an
        /// empty path when there is no data or a GraphQL client error. Otherwise the file is
        /// downloaded into a cache folder named after the model. An empty path tells ReadSdmContent
        /// there is no model.
        /// </summary>
        private static async Task<(int Version, string FilePath)> DownloadLatestSdmAsync(PlatformAPIClientSM platformApiClientSm, string systemModelId)
        {
            try
            {
                IOperationResult<ILatestSdmVersionResult> latestSdm = AsyncHelper.RunSync(
                    () => platformApiClientSm.LatestSdmVersionAsync(systemModelId, SupportedSdmSchemaVersion));
                if (latestSdm.Data == null)
                    return (default, string.Empty);

                string solutionModelCacheDirectoryName = Path.Combine(SolutionModelCachePath, latestSdm.Data.SysSdmSystemModelById.Name);
                string destinationFile = Path.Combine(solutionModelCacheDirectoryName, "SDM.LatestVersion.json");
                // The folder is created before EnsureNoErrors, so an error response still leaves
                // the folder in place.
                Directory.CreateDirectory(solutionModelCacheDirectoryName);
                // Throws GraphQLClientException on query errors, and the catch below turns that
                // into the empty result.
                latestSdm.EnsureNoErrors();

                // Removes the previous cached copy before downloading, so the file only ever holds
                // the latest download.
                if (File.Exists(destinationFile))
                    File.Delete(destinationFile);

                HttpClient client = new HttpClient();
                byte[] compressedContentBytes = await client.GetByteArrayAsync(latestSdm.Data.SysSdmSystemModelById.LatestVersion.DownloadUrl);

                // Writes the downloaded bytes unchanged on the thread pool under a fixed file
                // name.
                await Task.Run(() => File.WriteAllBytes(destinationFile, compressedContentBytes));
                return (latestSdm.Data.SysSdmSystemModelById.LatestVersion.Version, destinationFile);
            }
            catch (GraphQLClientException)
            {
                return (default, string.Empty);
            }
        }
        #endregion

        /// <summary>
        /// Generates the project's system design model, merged into the latest version of the
        /// solution's model, and uploads it as the model's next version. Nothing is done without
        /// a platform API session, a compiled project or a solution.
        /// </summary>
        public override void GenerateSystemDataModel()
        {
            PlatformAPIClientSM platformApiClient = TryToCreatePlatformApiClient();
            if (platformApiClient == null || ProjectAdapter == null)
                return;

            // An empty id means no solution was found, and the method stops before any download.
            string systemModelId = ConstructSystemModelId(AsyncHelper.RunSync(() => platformApiClient.QuerySolutionsAsync()), OriginalProject);
            if (systemModelId.Length == 0)
                return;

            // With no earlier model the path is empty, so the generator gets null as its base
            // content.
            var latestSdm = AsyncHelper.RunSync(() => DownloadLatestSdmAsync(platformApiClient, systemModelId));
            SdmContent sdmContent = SdmGeneratorFromPcbProject.Generate(ProjectAdapter, ReadSdmContent(latestSdm.FilePath));
            // The serialized content is uploaded first, because the new version is registered with
            // the id the upload returns.
            string versionId = AsyncHelper.RunSync(() => UploadFileAsync("SDM.json", System.Text.Json.JsonSerializer.Serialize(sdmContent)));
            // Registers the uploaded file as a new model version under the schema version;
            // EnsureNoErrors throws if the server reports errors.
            AsyncHelper.RunSync(() => platformApiClient.CreateSdmVersionAsync(systemModelId, versionId, sdmContent.Version, SupportedSdmSchemaVersion)).EnsureNoErrors();
        }

        /// <summary>
        /// Compares the latest system design model of the solution with the compiled project and
        /// shows the resulting changes in the system design ECO dialog, which executes the accepted ones.
        /// </summary>
        public override void ApplyChangesFromSystemDataModel()
        {
            PlatformAPIClientSM platformApiClient = TryToCreatePlatformApiClient();
            // Stops unless a platform API client exists and the flattened document is a
            // DocumentFlattenedAdapter, which the comparison requires.
            if (platformApiClient == null || ProjectAdapter?.GetDocumentFlattened() is not DocumentFlattenedAdapter documentFlattened)
                return;

            string systemModelId = ConstructSystemModelId(AsyncHelper.RunSync(() => platformApiClient.QuerySolutionsAsync()), OriginalProject);
            if (systemModelId.Length == 0)
                return;

            var latestSdm = AsyncHelper.RunSync(() => DownloadLatestSdmAsync(platformApiClient, systemModelId));
            // No downloaded model means no content, and the method ends without a dialog.
            SdmContent sdmContent = ReadSdmContent(latestSdm.FilePath);
            if (sdmContent == null)
                return;

            // The downloaded model is loaded into a system document under a new Layer3Id. It is
            // compared with the flattened design, and the differences are wrapped with cache data
            // taken from the flattened document.
            var systemDocument = new Adapters.System.SystemDocumentAdapter(SignalCreator.Model.Layer3Id.Create(), systemModelId, latestSdm.FilePath, ProjectAdapter);
            new AdaptersUtils.System.SystemDataModelUDMModelBuilder(sdmContent, systemDocument).Build();
            var modifications = new Synchronization.Comparators.System.SdmComparatorsManager(systemDocument, documentFlattened).CompareAndCreateModifications();
            var modificationsManager = new Synchronization.Modifications.System.SdmModificationsManager(ProjectWatcher.GetProjectData().ProjectFilePath,
                modifications, new Synchronization.Modifications.System.SdmCacheData(documentFlattened));
            // The dialog manager is optional; without one the computed modifications are not
            // shown.
            IoCProvider.ResolveOptional<Melnotro.Edp.Interfaces.DialogManagerInterfaces.IWsmDialogManager>()?.ShowSdmEcoDialog(modificationsManager);
        }

        /// <summary>
        /// Null or empty paths give null instead of a file read; otherwise the JSON file is
        /// deserialized.
        /// </summary>
        private static SdmContent ReadSdmContent(string filePath)
        {
            return string.IsNullOrEmpty(filePath) ? null : System.Text.Json.JsonSerializer.Deserialize<SdmContent>(File.ReadAllText(filePath));
        }

        /// <summary>
        /// Blocks up to one minute for compilation data on the watcher's project data.
        /// </summary>
        private void EnsureFirstCompilationFinished()
        {
            ProjectData projectData = ProjectWatcher.GetProjectData();
            projectData.Synchronization.WaitForCompilationData(TimeSpan.FromMinutes(1));
        }

        /// <summary>
        /// shouldPopulate is always set to true here. With forceCompile, the background compiler
        /// compiles if needed and gets populateMessagesManager for both of its flags. A project
        /// that is not yet loaded is activated through the dynamic compilator instead.
        /// </summary>
        private bool Compile(bool populateMessagesManager, bool forceCompile, out bool shouldPopulate)
        {
            Logger.Info($"(V{ProjectAdapter.ProjectData.Version}) ProjectContainer.Compile ({ProjectAdapter.ProjectData.ProjectFilePath} - PopulateMessagesManager:{populateMessagesManager}, ForceCompile:{forceCompile})");
            shouldPopulate = true;
            if (forceCompile)
                backgroundCompiler?.CompileIfNeeded(populateMessagesManager, populateMessagesManager);

            if (projectState != ProjectState.eLoaded)
            {
                IoCProvider.Resolve<ISchDynamicCompilatorExt>().ProjectActivate(ProjectAdapter.ProjectData.ProjectFilePath);
            }

            return true;
        }

        /// <summary>
        /// Waits up to one minute for compilation data, then holds the compile lock while messages
        /// are populated and the net color cache is updated. The finally block releases the lock
        /// even if population throws.
        /// </summary>
        private void WaitAndPopulate(bool shouldPopulate, bool populateMessagesManager = true, bool showMessagePanel = true)
        {
            ProjectData projectData = ProjectWatcher.GetProjectData();
            projectData.Synchronization.WaitForCompilationData(TimeSpan.FromMinutes(1));
            projectData.Synchronization.GetCompileLock("Project.Compile");
            try
            {
                // Messages are written only when the compile path asked for it and the caller
                // wants the messages manager filled.
                if (shouldPopulate && populateMessagesManager)
                {
                    ProjectAdapter.PopulateMessagesManager(showMessagePanel);
                }
                netColorsCacheUpdater.UpdateCache();
            }
            finally
            {
                projectData.Synchronization.ReleaseCompileLock();
            }
        }

        /// <summary>
        /// Fire-and-forget: the caller does not wait, and an exception in the refresh stays in the
        /// unobserved task.
        /// </summary>
        private void NetInfosContainerChanged()
        {
            Task.Run(() => UpdateNetColorsCacheIfRequired());
        }

        /// <summary>
        /// The type must be exactly ePreCompile or ePostCompile; a combined flag throws
        /// ArgumentOutOfRangeException from GetCompileNotificationsByType.
        /// </summary>
        public override void RegisterCompilationNotification(Action action, int projectVersion, CompileNotificationType type, ActionId actionId = 0)
        {
            Logger.Info($"(V{projectVersion}) {type} notification register: {actionId}");
            GetCompileNotificationsByType(type).Add(action, projectVersion, actionId);
        }

        /// <summary>
        /// An actionId of 0 is rejected. Otherwise Update is used instead of Add, keyed by the
        /// action id.
        /// </summary>
        public void RegisterUniqueCompilationNotification(Action action, int projectVersion, CompileNotificationType type, ActionId actionId)
        {
            if (actionId == 0)
                throw new ArgumentException("Illegal ActionID");
            Logger.Info($"(V{projectVersion}) Unique {type} notification register: {actionId}");
            GetCompileNotificationsByType(type).Update(action, projectVersion, actionId);
        }

        /// <summary>
        /// Combined flags are allowed here, and either list having actions for the version gives
        /// true.
        /// </summary>
        public bool HasAnyCompilationNotification(int projectVersion, CompileNotificationType type)
        {
            return type.HasFlag(CompileNotificationType.ePreCompile) && preCompileNotifications.HasAny(projectVersion)
                || type.HasFlag(CompileNotificationType.ePostCompile) && postCompileNotifications.HasAny(projectVersion);
        }

        /// <summary>
        /// With both flags, pre-compile actions come before post-compile ones in the result.
        /// </summary>
        public IEnumerable<Action> TakeCompilationNotifications(int projectVersion, CompileNotificationType type)
        {
            IEnumerable<Action> res = Enumerable.Empty<Action>();
            if (type.HasFlag(CompileNotificationType.ePreCompile))
            {
                res = res.Concat(preCompileNotifications.Take(projectVersion));
            }
            if (type.HasFlag(CompileNotificationType.ePostCompile))
            {
                res = res.Concat(postCompileNotifications.Take(projectVersion));
            }
            return res;
        }

        /// <summary>
        /// Stored per version and project path until TakeUniqueIdMappingsMap takes the mappings for
        /// one version.
        /// </summary>
        public override void RegisterUniqueIdMappings(IEnumerable<(int version, string projectFilePath, IReadOnlyList<UniqueIdMappingInfo> mappings)> uniqueIdMappings)
        {
            compilerPluginsDataStorage.AddUniqueIdMappings(uniqueIdMappings);
        }

        public IReadOnlyDictionary<string, IReadOnlyList<UniqueIdMappingInfo>> TakeUniqueIdMappingsMap(int projectVersion)
        {
            return compilerPluginsDataStorage.TakeUniqueIdMappings(projectVersion);
        }

        public override void ExecuteUsingSchematicBuilder(string schematicFilePath, Action<SchematicBuilder> action)
        {
            ProjectWatcher.ExecuteUsingSchematicBuilder(schematicFilePath, action);
        }

        public override IGetObjectsByPhysicalName GetObjectsByPhysicalNameProvider()
        {
            return ProjectAdapter;
        }

        /// <summary>
        /// Keeps the current variant by looking its description up among the new variants.
        /// </summary>
        public override void SetProjectVariants(IReadOnlyList<ProjectVariant> variants, bool requestCompilation)
        {
            SetProjectVariants(variants, CurrentProjectVariantId.Description, null, requestCompilation);
        }

        /// <summary>
        /// True only when constraint data maps flattened net names and the background compiler has
        /// the ConstraintNetsAutoRenamer post-compile plugin; with no compiler the answer is false.
        /// </summary>
        public override bool NeedsFullCompilationBeforeClosure()
        {
            if (ConstraintsData.FlattenedNetName2ConstraintNetId.Any())
            {
                return backgroundCompiler?.ContainsPostCompilerPlugin("ConstraintNetsAutoRenamer") ?? false;
            }
            return false;
        }

        /// <summary>
        /// The current variant is matched by description, ignoring case, so "assembly a" selects
        /// "Assembly A". A match sets its id and sends ProjectVariantChanged with the given path or
        /// the watcher's path. No match or an empty name gives NoVariations and no message. Part
        /// definitions are then built for the variations, and a compile is requested only if asked.
        /// </summary>
        public void SetProjectVariants(IReadOnlyList<ProjectVariant> variants, string currentProjectVariant, string projectPath, bool requestCompilation)
        {
            ProjectVariantId projectVariantId = ProjectVariantId.NoVariations;

            if (!string.IsNullOrEmpty(currentProjectVariant))
            {
                ProjectVariant projectVariant = variants.FirstOrDefault(v => v.Description.Equals(currentProjectVariant, StringComparison.OrdinalIgnoreCase));
                if (projectVariant != null)
                {
                    projectVariantId = projectVariant.Id;
                    Base.MessageBus.Messages.ProjectVariantChanged.Trigger(this, projectPath ?? ProjectWatcher.GetProjectData().ProjectFilePath, projectVariant.UniqueId, projectVariant.Description);
                }
            }
            projectVariantsContainer.SetProjectVariants(variants, projectVariantId);
            ProjectVariantUtils.CreatePartDefinitionsForVariations(variants, LibraryCache);
            if (requestCompilation)
            {
                backgroundCompiler?.RequestCompilation("PC.ProjectVariantsChanged");
            }
        }

        /// <summary>
        /// Maps a single notification type to its list; anything else, combined flags included,
        /// throws.
        /// </summary>
        private CompileNotifications GetCompileNotificationsByType(CompileNotificationType type)
        {
            switch (type)
            {
                case CompileNotificationType.ePreCompile:
                    return preCompileNotifications;
                case CompileNotificationType.ePostCompile:
                    return postCompileNotifications;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Harness refreshes and file removals are handed to the harness definitions updater built
        /// in the constructor.
        /// </summary>
        public override void NotifyAboutHarnessDefinitionsRefresh()
        {
            harnessDefinitionsUpdater.RefreshHarnessDefinitions();
        }

        public override void NotifyAboutHarnessFileRemoval(string harnessFilePath)
        {
            harnessDefinitionsUpdater.AddHarnessFileToRemove(harnessFilePath);
        }
    }
}
