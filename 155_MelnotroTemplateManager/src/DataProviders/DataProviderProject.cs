using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using DXP;
using EDP;
using RT_Workspace;
using RT_CommonInterfaces;
using Rt_EDMS;
using Melnotro.Dxp.Classes;
using Melnotro.TemplateManager.DataInfo;
using Melnotro.TemplateManager.Common;
using Utils = Melnotro.TemplateManager.Common.Utils;
using RT_ProductFeatureInterfaces;
using static System.Collections.Specialized.BitVector32;

namespace Melnotro.TemplateManager.DataProviders
{
    /// <summary>
    /// Client server project data provider
    /// </summary>
    public partial class DataProviderProject : DataProviderBase
	{
        #region Constants
        /// <summary>
        /// Revision parameter holding the project's main file name; it is also added to the item
        /// URL under this name.
        /// </summary>
        private const String ParameterNameMainFilename = "MainFilename";

        #endregion

        #region Fields
        private List<ITemplateInfo> localTemplateList = new List<ITemplateInfo>();
        private List<ITemplateInfo> serverTemplateList = new List<ITemplateInfo>();

        private String localTemplatesPath;
        /// <summary>
        /// Set while the GUID load task is pending; cleared on cancel or once the UI thread takes
        /// over.
        /// </summary>
        private CancellationTokenSource loadServerTemplateGUIDsTokenSource;
        /// <summary>
        /// Pending revision info request; cleared by its callback or on cancel.
        /// </summary>
        private Rt_EDMS.IULB_ItemRevisionsResult loadServerTemplatesInfoTask;

        #endregion

        #region Constructors
        #endregion

        #region Properties
        /// <summary>
        /// Gets the kind.
        /// </summary>
        public override TTemplateKind Kind
        {
            get { return TTemplateKind.tkProject; }
        }
        /// <summary>
        /// Gets the content type unique identifier
        /// </summary>
        public override String ContentTypeGuid
        {
            get { return "FC1A77C8-015E-41BE-8C61-DDB93FE93299"; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Handles the client connects to the server in order to compute the server
        /// cache
        /// </summary>
        public override void HandleConnectToServer()
        {
            // The old server list is dropped at once; the new one fills in later on the UI thread.
            serverTemplateList.Clear();
            AsyncLoadServerTemplateGUIDs();
        }
        /// <summary>
        /// Handles disconnect from server in order to reset the server cache
        /// </summary>
        public override void HandleDisconnectFromServer()
        {
            // Cancels before clearing so a late callback cannot refill the list after disconnect.
            CancelServerTemplatesTasks();
            serverTemplateList.Clear();
        }

        /// <summary>
        /// Handles the server cache changed due to a release operation
        /// </summary>
        /// <param name="contentTypeGUID">The vault item content type unique identifier</param>
        public override void HandleReleaseCommited(String contentTypeGUID)
        {
            // Only project releases trigger a refresh; the match ignores case.
            if (!String.Equals(contentTypeGUID, "FC1A77C8-015E-41BE-8C61-DDB93FE93299", StringComparison.OrdinalIgnoreCase))
                return;

            AsyncRefreshTemplates();
        }

        /// <summary>
        /// Fill the local template list
        /// </summary>
        /// <param name="forceRefresh">Refresh the local cache</param>
        /// <param name="list">The list with templates</param>
        protected override void FillLocalTemplateList(Boolean forceRefresh, IInterfaces list)
        {
            // Rescans only when the template folder preference has changed since the last scan;
            // forceRefresh is not used here.
            LoadLocalTemplateList();

            localTemplateList.ForEach(i => list.Add(i));
        }
        /// <summary>
        /// Fills the server template list
        /// </summary>
        /// <param name="forceRefresh">Refresh the server cache</param>
        /// <param name="list">The list with templates</param>
        protected override void FillServerTemplateList(Boolean forceRefresh, IInterfaces list)
        {
            // Forced refresh loads the GUIDs and revision info here, on the calling thread.
            // Without it the cached list is returned, which may still be empty while the
            // background load runs.
            if (forceRefresh)
            {
                CancelServerTemplatesTasks();
                InvalidateServerConfigurationItemList(TConfigItemType.EDMS_CT_CM_PROJECT_BASIC);

                serverTemplateList.Clear();
                var guids = GetServerTemplateGuids();
                LoadServerTemplatesInfo(guids, false);
            }

            serverTemplateList.ForEach(i => list.Add(i));
        }

        /// <summary>
        /// Invalidates the server cache
        /// </summary>
        protected override void InvalidateServerCache()
        {
            AsyncRefreshTemplates();
        }
        /// <summary>
        /// Invalidates the local cache
        /// </summary>
        protected override void InvalidateLocalCache()
        {
            localTemplatesPath = null;
        }

        /// <summary>
        /// Invalidates the server cache according the vault item GUIDs
        /// </summary>
        /// <param name="itemGUIDs">The vault item GUIDs</param>
        public override Boolean InvalidateByItemGUIDs(String[] itemGUIDs)
        {
            // Refreshes only when a cached template's item GUID is in the given list, compared
            // ignoring case. A null itemGUIDs array throws.
            var isItemListContainsItemGUID = serverTemplateList.Any(template => itemGUIDs.Any(guid => guid.Equals(template.ItemGUID(), StringComparison.OrdinalIgnoreCase)));
            if (isItemListContainsItemGUID)
                AsyncRefreshTemplates();

            return isItemListContainsItemGUID;
        }

        /// <summary>
        /// Gets the supported project type list
        /// </summary>
        /// <returns>The supported project type list</returns>
        private List<ProjectTypeInfo> GetSupportedProjectTypeList()
        {
            // PCB projects are always offered; system and harness projects only when the product
            // features allow them.
            var projectTypeList = new List<ProjectTypeInfo>()
            {
                new ProjectTypeInfo("PCBPROJECT", ".PrjPCB")
            };

            var systemFeatures = EDP.GlobalVars.ProductFeatures?.GetSystemFeatures();
            if (systemFeatures?.IsSystemLevelDesign() ?? false)
                projectTypeList.Add(new ProjectTypeInfo("SystemDesign", ".PrjMbd"));

            if(systemFeatures?.HarnessDesignAvailable() ?? false)
                projectTypeList.Add(new ProjectTypeInfo("HarnessDesign", ".PrjHar"));

            return projectTypeList;
        }

        /// <summary>
        /// Determines if a local template list refresh is required
        /// </summary>
        /// <param name="path">The template path</param>
        /// <returns>True if a refresh is required, otherwise false.</returns>
        private Boolean IsRefreshLocalTemplateListRequired(String path)
        {
            // A null path means never scanned or invalidated; the comparison ignores case.
            return localTemplatesPath == null || !localTemplatesPath.Equals(path, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Loads the local template list
        /// </summary>
        private void LoadLocalTemplateList()
        {
            var path = EDP.GlobalVars.EDPWorkspace?.DM_Preferences()?.GetTemplatePath_Sch() ?? String.Empty;
            if (!IsRefreshLocalTemplateListRequired(path))
                return;

            // The path is recorded before validation, so an invalid folder is not checked again
            // until the preference changes.
            localTemplateList.Clear();
            localTemplatesPath = path;
            if (!Utils.IsValidDirectoryPath(localTemplatesPath))
                return;

            foreach (var projectType in GetSupportedProjectTypeList())
            {
                // Searches subfolders too, unlike the manager's editing scan, and checks the
                // suffix again because "*.ext" can match longer extensions.
                foreach (var filename in Directory.GetFiles(localTemplatesPath, "*" + projectType.FileExtension, SearchOption.AllDirectories).Where(i => i.EndsWith(projectType.FileExtension, StringComparison.OrdinalIgnoreCase)))
                {
                    localTemplateList.Add(TemplateInfo.CreateLocal(Kind, projectType.Kind, filename, filename));
                }
            }
        }

        /// <summary>
        /// Loads the server template list
        /// </summary>
        private void AsyncLoadServerTemplateGUIDs()
        {
            // A new source replaces the old one without cancelling it; callers cancel first
            // through CancelServerTemplatesTasks.
            loadServerTemplateGUIDsTokenSource = new CancellationTokenSource();
            var token = loadServerTemplateGUIDsTokenSource.Token;
            var task = new Task(() => GetServerTemplateGuidsMethod(token));
            task.Start();
        }
        /// <summary>
        /// Gets the server template GUIDs method
        /// </summary>
        /// <param name="cancellationToken">The cancellation token</param>
        private void GetServerTemplateGuidsMethod(CancellationToken cancellationToken)
        {
            if (cancellationToken.IsCancellationRequested)
                return;

            var guids = String.Empty;

            // Any failure is swallowed, leaving an empty GUID string for the load below.
            try
            {
                guids = GetServerTemplateGuids();
            }
            catch
            {
            }

            if (cancellationToken.IsCancellationRequested)
                return;

            var dispatcher = System.Windows.Application.Current?.Dispatcher;
            if (dispatcher is null)
                return;

            // Cancellation is checked again on the UI thread because a cancel can arrive after
            // BeginInvoke is queued.
            Action<String, CancellationToken> action = new Action<String, CancellationToken>((argGuids, argCancellationToken) =>
            {
                if (argCancellationToken.IsCancellationRequested)
                    return;

                loadServerTemplateGUIDsTokenSource = null;
                loadServerTemplatesInfoTask = LoadServerTemplatesInfo(argGuids, true);
            });
            dispatcher.BeginInvoke(action, guids, cancellationToken);
        }
        /// <summary>
        /// Gets the server template GUIDs
        /// </summary>
        /// <returns>The GUIDs text, separated by | character</returns>
        private String GetServerTemplateGuids()
        {
            // Example: revisions "A", "a" and "B" give "A|B"; duplicates are removed ignoring
            // case, keeping the first spelling.
            var configurationItemList = GetServerConfigurationItemList(TConfigItemType.EDMS_CT_CM_PROJECT_BASIC);
            if (configurationItemList != null)
                return String.Join("|", configurationItemList.Select(i => i.RevisionGUID()).Distinct(StringComparer.OrdinalIgnoreCase));

            return String.Empty;
        }

        /// <summary>
        /// Reads the project templates' revisions (GUIDs separated by "|") from the logged-in vault:
        /// in the background, answered through HandleLoadServerTemplatesInfoCallback, or waited for
        /// on the calling thread (a forced refresh), then null is returned.
        /// </summary>
        private Rt_EDMS.IULB_ItemRevisionsResult LoadServerTemplatesInfo(String guids, Boolean isAsync)
        {
            var vault = Utils.GetLoggedinVault();
            if (vault == null || String.IsNullOrEmpty(guids))
                return null;

            if (!isAsync)
            {
                HandleLoadServerTemplatesInfoCallback(vault.GetItemRevisionsByGUID(guids, new TEDMS_VaultFlags(new[] { TEDMS_VaultFlag.edmsWait }), null, null));
                return null;
            }

            return vault.GetItemRevisionsByGUID(guids, default(TEDMS_VaultFlags), new Melnotro.Edp.Classes.Utils.AsyncCallbackDxp(HandleLoadServerTemplatesInfoCallback), vault.CreateAsyncContext());
        }

        /// <summary>
        /// Handles the load server templates information callback method
        /// </summary>
        /// <param name="result">The asynchronous callback result</param>
        private void HandleLoadServerTemplatesInfoCallback(Object result)
        {
            // Cleared first so a later cancel does not call back into a finished request. A failed
            // result leaves the existing list as it is.
            loadServerTemplatesInfoTask = null;
            var revisionsResult = result as IULB_ItemRevisionsResult;
            if (revisionsResult is null)
                return;

            if (!revisionsResult.GetOutput().GetSuccess())
                return;

            var dispatcher = System.Windows.Application.Current?.Dispatcher;
            if (dispatcher is null)
                return;

            Action<Rt_EDMS.IULB_ItemRevisionsResult> action = new Action<IULB_ItemRevisionsResult>((argAsyncResult) =>
            {
                // The list is rebuilt on the UI thread, the same thread that reads it for the
                // template list.
                serverTemplateList.Clear();

                var vault = EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(argAsyncResult.VaultGUID());
                var revisionList = argAsyncResult.GetItemRevisions().GetEnumerable<IULB_ItemRevision>()
                    .Where(i => Utils.IsApplicableRevision(vault, i)).ToList();
                foreach (var itemRevision in revisionList)
                {
                    var documentKind = itemRevision.GetParameterByName("Kind");
                    var documentPath = itemRevision.GetParameterByName(ParameterNameMainFilename);
                    // A document kind is worked out from the main file path only when the revision
                    // does not carry one.
                    if (!String.IsNullOrEmpty(documentPath) && String.IsNullOrEmpty(documentKind))
                    {
						String path = String.Empty;
						documentKind = DXP.GlobalVars.Client.GetDocumentKindFromDocumentPathEx(documentPath, ref path);
                    }

					var itemUrl = $"dxp://VaultExplorer:Navigate_URL?VaultGUID={argAsyncResult.VaultGUID()}&ItemGUID={itemRevision.GetItemGUID()}&RevisionGUID={itemRevision.GetGUID()}";
                    if (!String.IsNullOrEmpty(documentPath))
						itemUrl += $"&\"{ParameterNameMainFilename}={documentPath}\"";

					var template = TemplateInfo.CreateServer(Kind, documentKind,
                        DXP.Utils.GetRevisionDisplayName(itemRevision, true), DXP.Utils.GetRevisionDisplayName(itemRevision, false),
						argAsyncResult.VaultGUID(), itemRevision.GetItemGUID(), itemRevision.GetItemHRID(),
                            itemRevision.GetGUID(), itemRevision.GetHRID(), itemRevision.GetLifeCycleStateGUID(),
                            itemRevision.GetFolderGUID(), itemRevision.GetDescription(), DXP.Utils.GetRevisionNote(itemRevision),
							itemUrl, true, documentPath);
                    serverTemplateList.Add(template);
                }

                AsyncDownloadServerTemplateList(revisionList);
            });
            // Invoke blocks the callback thread until the UI thread has rebuilt the list.
            dispatcher.Invoke(action, revisionsResult);
        }

        /// <summary>
        /// Cancels the server templates tasks
        /// </summary>
        private void CancelServerTemplatesTasks()
        {
            CancelLoadServerTemplateGUIDsTask();
            CancelServerTemplatesTask(ref loadServerTemplatesInfoTask);
            StopDownloadServerTemplateList();
        }
        /// <summary>
        /// Cancels the load server template GUIDs task
        /// </summary>
        private void CancelLoadServerTemplateGUIDsTask()
        {
            if(loadServerTemplateGUIDsTokenSource != null)
            {
                try
                {
                    // The finally clears the field even if Cancel throws.
                    loadServerTemplateGUIDsTokenSource.Cancel();
                }
                finally
                {
                    loadServerTemplateGUIDsTokenSource = null;
                }
            }
        }
        /// <summary>
        /// Cancels the server templates task
        /// </summary>
        /// <param name="task">The task.</param>
        private void CancelServerTemplatesTask(ref Rt_EDMS.IULB_ItemRevisionsResult task)
        {
            if(task != null)
            {
                try
                {
                    task.CancelCallback();
                }
                finally
                {
                    task = null;
                }
            }
        }

        /// <summary>
        /// Asynchronously refreshes the templates
        /// </summary>
        private void AsyncRefreshTemplates()
        {
            // Order matters: pending work is cancelled and the cached configuration list dropped
            // before a fresh load, so stale data cannot win.
            CancelServerTemplatesTasks();
            InvalidateServerConfigurationItemList(TConfigItemType.EDMS_CT_CM_PROJECT_BASIC);
            AsyncLoadServerTemplateGUIDs();
        }

        /// <summary>
        /// Finds the template by revision GUID
        /// </summary>
        /// <param name="vaultGUID">The vault unique identifier</param>
        /// <param name="revisionGUID">The revision unique identifier</param>
        /// <returns></returns>
        protected override ITemplateInfo FindTemplateByRevisionGUID(String vaultGUID, String revisionGUID)
        {
            // Searches only the cached server list; both GUIDs are compared ignoring case.
            return serverTemplateList.FirstOrDefault(template =>
                String.Equals(template.VaultGUID(), vaultGUID, StringComparison.OrdinalIgnoreCase) &&
                String.Equals(template.ItemRevisionGUID(), revisionGUID, StringComparison.OrdinalIgnoreCase));
        }
        #endregion
    }
}
