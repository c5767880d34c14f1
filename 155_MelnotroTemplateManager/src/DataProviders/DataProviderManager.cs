using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.IO;
using RT_Workspace;
using DXP;
using EDP;
using RT_CommonInterfaces;
using Melnotro.TemplateManager.DataInfo;
using Melnotro.TemplateManager.Common;
using Utils = Melnotro.TemplateManager.Common.Utils;
using Melnotro.TemplateManager.Common.Interfaces;
using Melnotro.Dxp.Classes;

namespace Melnotro.TemplateManager.DataProviders
{
    /// <summary>
    /// Manages the data providers by template kind
    /// </summary>
    public class DataProviderManager
    {
        #region Consts

        /// <summary>
        /// Key under which the templates async result is stored on a search context; the search
        /// callback reads it back by this same name.
        /// </summary>
        private const String ParameterNameTemplatesAsyncResult = "TemplatesAsyncResult";

        #endregion

        #region Fields

        private Dictionary<TTemplateKind, DataProviderBase> registry = new Dictionary<TTemplateKind, DataProviderBase>();
        /// <summary>
        /// Keyed by lower-cased "vaultGuid-itemRevisionGuid", so the same pair in different letter
        /// case shares one entry. Null results are cached too, so a lookup that found nothing is
        /// not retried.
        /// </summary>
        private Dictionary<string, ITemplateInfo> specificTemplateCache = new Dictionary<string, ITemplateInfo>();

        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DataProviderManager"/> class.
        /// </summary>
        public DataProviderManager()
        {
            RegisterDataProviders();
        }
        #endregion

        #region Interface
        /// <summary>
        /// Gets the list of templates
        /// </summary>
        /// <param name="source">Source: local/server</param>
        /// <param name="kinds">Supported kinds</param>
        /// <param name="forceRefresh">Refresh the template list</param>
        /// <returns>List of templates</returns>
        public IInterfaces GetTemplateList(TTemplateSource source, TTemplateKindSet kinds, Boolean forceRefresh)
        {
            var result = new DXP.ADInterfaces();

            // Providers run in the order the kind set yields them, and kinds with no registered
            // provider are skipped, so an unknown kind adds nothing rather than failing.
            GetDataProviderList(kinds).ForEach(i =>
            {
                i.FillTemplateList(source, forceRefresh, result);
            });

            return result;
        }
        /// <summary>
        /// Gets the server template
        /// </summary>
        /// <param name="vaultGuid">The vault unique identifier</param>
        /// <param name="itemRevisionGuid">The item revision unique identifier</param>
        /// <returns>The template</returns>
		public ITemplateInfo GetServerTemplate(String vaultGuid, String itemRevisionGuid)
		{
            // Null or empty ids return null without touching the cache, so no empty key is ever
            // stored.
            if (String.IsNullOrEmpty(vaultGuid) || String.IsNullOrEmpty(itemRevisionGuid))
                return null;

            // Example: "ABC" and "def" give the key "abc-def".
            var vaultItemId = (vaultGuid + "-" + itemRevisionGuid).ToLower();

            ITemplateInfo template;
            if (specificTemplateCache.TryGetValue(vaultItemId, out template))
                return template;

            // A missing vault manager or a vault that is not installed returns null and is not
            // cached, so the lookup is tried again on the next call.
            var vault = EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(vaultGuid);
            if (vault is null)
                return null;

            template = null;
            // A flag set holding only the default flag value.
            var flags = new Rt_EDMS.TEDMS_VaultFlags(new[] { default(Rt_EDMS.TEDMS_VaultFlag) });
            var itemRevisions = vault.GetItemRevisionsByGUID(itemRevisionGuid, flags, null, null).GetItemRevisions();
            if (itemRevisions is not null)
            {
                var itemRevisionList = itemRevisions.GetEnumerable<Rt_EDMS.IULB_ItemRevision>().ToList();
                // Only the first revision returned is used; an empty result leaves the template
                // null.
                var itemRevision = itemRevisionList.Any() ? itemRevisionList[0] : null;
                // A revision with this content type yields no template, and the null is still
                // cached below.
                if (itemRevision is not null && !Utils.IsSameText(itemRevision.GetContentTypeGUID(), "B953ABBB-897D-493B-96D2-85DABE1896C4"))
                    template = TemplateInfo.CreateServer(Utils.GetTemplateKindByContentTypeGuid(itemRevision.GetContentTypeGUID()),
                        String.Empty, DXP.Utils.GetRevisionDisplayName(itemRevision, true), DXP.Utils.GetRevisionDisplayName(itemRevision, false),
						vault.GetVaultGUID(), itemRevision.GetItemGUID(), itemRevision.GetItemHRID(),
                            itemRevision.GetGUID(), itemRevision.GetHRID(),  itemRevision.GetLifeCycleStateGUID(), itemRevision.GetFolderGUID(),
                            itemRevision.GetDescription(), DXP.Utils.GetRevisionNote(itemRevision), String.Empty, true, String.Empty);
            }

            // Add rather than an indexer assignment: a second thread adding the same key between
            // the lookup and here would throw, since the dictionary has no locking.
            specificTemplateCache.Add(vaultItemId, template);
            return template;
        }
        /// <summary>
        /// Creates a local template
        /// </summary>
        /// <param name="kind">The template kind</param>
        /// <param name="fullFileName">The template full file name</param>
        /// <returns>Template</returns>
        public ITemplateInfo CreateLocalTemplate(TTemplateKind kind, String fullFileName)
        {
            return TemplateInfo.CreateLocal(kind, String.Empty, fullFileName);
        }
        /// <summary>
        /// Create the server template
        /// </summary>
        /// <param name="kind">The template kind</param>
        /// <param name="vaultGuid">The vault unique identifier</param>
        /// <param name="itemGuid">The item unique identifier</param>
        /// <param name="itemRevisionGuid">The item revision unique identifier</param>
        /// <param name="itemRevisionHrid">The item revision human readable identifier</param>
        /// <returns>Template</returns>
        public ITemplateInfo CreateServerTemplate(TTemplateKind kind, String vaultGuid, String itemGuid, String itemRevisionGuid, String itemRevisionHrid)
        {
            return TemplateInfo.CreateServer(kind, String.Empty, itemRevisionHrid, itemRevisionHrid, vaultGuid,
                itemGuid, String.Empty, itemRevisionGuid, itemRevisionHrid, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty);
        }
        /// <summary>
        /// Asynchronous operation to get template list for editing
        /// </summary>
        /// <param name="kinds">The template kinds</param>
        /// <param name="path">The path where the files are in.</param>
        /// <param name="callback">The callback</param>
        /// <returns>The asynchronous result</returns>
        public ITemplatesAsyncResult AsyncGetLocalTemplateListForEditing(TTemplateKindSet kinds, String path, Action<ITemplatesAsyncResult> callback)
        {
            // The callback result is returned at once; it completes later, or at once on the early
            // exits below.
            var asyncResult = new TemplatesAsyncResult(callback);

            // A missing or nonexistent folder is reported as success with an empty list, not as an
            // error.
            if (String.IsNullOrEmpty(path) || !Directory.Exists(path))
            {
                asyncResult.SetSuccess();
                return asyncResult;
            }

            var dataProviderList = GetDataProviderList(kinds);
            if (!dataProviderList.Any())
            {
                asyncResult.SetSuccess();
                return asyncResult;
            }

            // Extensions are resolved here, on the calling thread, so the background task only
            // touches the file system and the result.
            var fileInfoList = new List<Tuple<TTemplateKind, String[]>>();
            dataProviderList.ForEach(i =>
            {
                fileInfoList.Add(new Tuple<TTemplateKind, String[]>(i.Kind, Utils.GetTemplateFileExtensions(i.Kind, false)));
            });

            // Runs on a thread-pool thread; completion is marshalled back through the WPF
            // dispatcher in GetLocalTemplatesMethod.
            var task = new Task(() => GetLocalTemplatesMethod(path, fileInfoList, asyncResult));
            task.Start();

            return asyncResult;
        }


        /// <summary>
        /// Asynchronous operation to get the server templates of the kinds for editing: the logged-in
        /// vault's items of the kinds' content types; the search callback completes the result.
        /// </summary>
        public ITemplatesAsyncResult AsyncGetServerTemplateListForEditing(TTemplateKindSet kinds, Boolean forceRefresh, Action<ITemplatesAsyncResult> callback)
        {
            var asyncResult = new TemplatesAsyncResult(callback);

            var vault = Utils.GetLoggedinVault();
            var contentTypeGuids = GetDataProviderList(kinds).Where(i => i.IsSupportedGetServerTemplatesForEditing && !String.IsNullOrEmpty(i.ContentTypeGuid))
                .Select(i => i.ContentTypeGuid).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            if (vault == null || !contentTypeGuids.Any())
            {
                asyncResult.SetSuccess();
                return asyncResult;
            }

            var context = vault.CreateAsyncContext();
            context.SetParameterIntf(ParameterNameTemplatesAsyncResult, asyncResult);
            var flags = forceRefresh ? new Rt_EDMS.TEDMS_VaultFlags(new[] { Rt_EDMS.TEDMS_VaultFlag.edmsForceRefresh }) : default(Rt_EDMS.TEDMS_VaultFlags);
            vault.GetItemsByContentTypes(String.Join("|", contentTypeGuids), flags, new Melnotro.Edp.Classes.Utils.AsyncCallbackDxp(HandleGetServerTemplateListFromSearchCallback), context);

            return asyncResult;
        }

        /// <summary>
        /// Handles client connects to server
        /// </summary>
        public void HandleConnectToServer()
        {
            foreach (var i in registry.Values)
            {
                i.HandleConnectToServer();
            }
        }
        /// <summary>
        /// Handles client disconnects from server
        /// </summary>
        public void HandleDisconnectFromServer()
        {
            foreach (var i in registry.Values)
            {
                i.HandleDisconnectFromServer();
            }
        }
        /// <summary>
        /// Handles release commited, according the content type
        /// </summary>
        /// <param name="contentTypeGUID">The vault item revision content type</param>
        public void HandleReleaseCommited(String contentTypeGUID)
        {
            foreach (var i in registry.Values)
            {
                i.HandleReleaseCommited(contentTypeGUID);
            }
        }
        /// <summary>
        /// Invalidates the cache of { client, server } for a specific kind
        /// </summary>
        /// <param name="source">The cache source</param>
        /// <param name="kind">The template kind</param>
        public void InvalidateCache(TTemplateSource source, TTemplateKind kind)
        {
            if (registry.TryGetValue(kind, out DataProviderBase provider))
                provider.InvalidateCache(source);
        }
        /// <summary>
        /// Invalidates the server cache according the vault item GUIDs
        /// </summary>
        /// <param name="itemGUIDs">The vault item GUIDs</param>
        public void InvalidateByItemGUIDs(String[] itemGUIDs)
        {
            foreach(var provider in registry.Values)
            {
                provider.InvalidateByItemGUIDs(itemGUIDs);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Registers the data provider
        /// </summary>
        /// <param name="dataProvider">The data provider.</param>
        private void RegisterDataProvider(DataProviderBase dataProvider)
        {
            // Dictionary.Add throws on a duplicate kind, so each kind may have only one provider.
            registry.Add(dataProvider.Kind, dataProvider);
        }
        /// <summary>
        /// Registers the supported data provider
        /// </summary>
        private void RegisterDataProviders()
        {
            RegisterDataProvider(new DataProviderBOM());
            RegisterDataProvider(new DataProviderSchematic());
            RegisterDataProvider(new DataProviderDraftsmanSheet());
            RegisterDataProvider(new DataProviderDraftsmanDocument());
            RegisterDataProvider(new DataProviderProject());
            RegisterDataProvider(new DataProviderLayerStack());
            RegisterDataProvider(new DataProviderFootprint());
            RegisterDataProvider(new DataProviderOutputJob());
            RegisterDataProvider(new DataProviderHarnessWiring());
            RegisterDataProvider(new DataProviderHarnessLayout());
        }
        /// <summary>
        /// Gets the data provider list
        /// </summary>
        /// <param name="kinds">Kinds</param>
        /// <returns>DataProvider list</returns>
        private List<DataProviderBase> GetDataProviderList(TTemplateKindSet kinds)
        {
            var dataProviderList = new List<DataProviderBase>();
            foreach (var kind in kinds.GetValues())
            {
                if (registry.TryGetValue(kind, out DataProviderBase provider))
                    dataProviderList.Add(provider);
            }
            return dataProviderList;
        }
        /// <summary>
        /// Gets the local templates method
        /// </summary>
        /// <param name="path">The local template path</param>
        /// <param name="fileInfoList">The file infomation list</param>
        /// <param name="asyncResult">The asynchronous result</param>
        private void GetLocalTemplatesMethod(String path, List<Tuple<TTemplateKind, String[]>> fileInfoList, TemplatesAsyncResult asyncResult)
        {
            var isSuccess = true;
            var errorMessage = String.Empty;

            try
            {
                foreach (var fileInfo in fileInfoList)
                {
                    // GetFiles with "*.ext" can also match longer extensions that start the same
                    // way, so the suffix is checked again, ignoring case.
                    fileInfo.Item2.SelectMany(i => Directory.GetFiles(path, "*" + i).Where(j => j.EndsWith(i, StringComparison.OrdinalIgnoreCase)))
                        .ToList().ForEach(i =>
                        {
                            asyncResult.TemplateList().Add(TemplateInfo.CreateLocal(fileInfo.Item1, String.Empty, i));
                        });
                }
            }
            catch (Exception ex)
            {
                isSuccess = false;
                errorMessage = ex.Message;
            }

            // With no WPF application the result is never completed and the callback never runs.
            var dispatcher = System.Windows.Application.Current?.Dispatcher;
            if (dispatcher is null)
                return;

            Action<TemplatesAsyncResult, Boolean, String> action = new Action<TemplatesAsyncResult, Boolean, String>((argAsyncResult, argIsSuccess, argErrorMessage) =>
            {
                if (argIsSuccess)
                    argAsyncResult.SetSuccess();
                else
                    argAsyncResult.SetError(argErrorMessage);
            });

            // BeginInvoke queues the completion on the UI thread without waiting, so the callback
            // runs on that thread.
            dispatcher.BeginInvoke(action, asyncResult, isSuccess, errorMessage);
        }

        /// <summary>
        /// Completes the async result stored on the search context: an error on failure, otherwise
        /// one server template per active revision, then success.
        /// </summary>
        private void HandleGetServerTemplateListFromSearchCallback(Object asyncResult)
        {
            if (asyncResult is not Rt_EDMS.IULB_ItemsResult searchResult)
                return;

            var context = searchResult.GetContext();
            if (context is null)
                return;

            // May be null if the context has no such parameter; the calls below assume it is
            // present.
            var templateAsyncResult = context.GetParameterIntf(ParameterNameTemplatesAsyncResult) as TemplatesAsyncResult;

            if (!searchResult.GetResult().GetSuccess())
            {
                templateAsyncResult.SetError(searchResult.GetResult().GetMessage());
                return;
            }

            var itemRevisionList = searchResult.GetItemRevisions();
            // A null revision list completes the caller's result as success with an empty list.
            if (itemRevisionList is null)
            {
                templateAsyncResult.SetSuccess();
                return;
            }

            var vault = EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(searchResult.VaultGUID());
            // Inactive revisions are dropped; applicability is recorded on each template, not used
            // as a filter.
            var revisionList = itemRevisionList.GetEnumerable<Rt_EDMS.IULB_ItemRevision>().Where(i => i.GetIsActive()).ToList();
            foreach (var itemRevision in revisionList)
            {
                var template = TemplateInfo.CreateServer(Utils.GetTemplateKindByContentTypeGuid(itemRevision.GetContentTypeGUID()),
                    String.Empty, DXP.Utils.GetRevisionDisplayName(itemRevision, true), DXP.Utils.GetRevisionDisplayName(itemRevision, false),
                    searchResult.VaultGUID(), itemRevision.GetItemGUID(), itemRevision.GetItemHRID(),
                        itemRevision.GetGUID(), itemRevision.GetHRID(), itemRevision.GetLifeCycleStateGUID(), itemRevision.GetFolderGUID(),
                        itemRevision.GetDescription(), DXP.Utils.GetRevisionNote(itemRevision), String.Empty, Utils.IsApplicableRevision(vault, itemRevision));
                templateAsyncResult.TemplateList().Add(template);
            }
            templateAsyncResult.SetSuccess();
        }
        #endregion
    }
}
