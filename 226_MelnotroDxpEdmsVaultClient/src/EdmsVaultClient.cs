/*
 * Adapts an IEDMS_Vault to IEDMS_VaultClient by forwarding each request to a VaultCachingClient
 * built from the vault's service URL, IDs and session handle. Each public request method wraps its
 * work in a delegate and pairs it with a typed result object; the delegate calls the caching
 * client and converts what comes back. RunWorker then either runs that delegate inline and records
 * success, cancellation or fault on the result, or hands it to an EdmTask. Either way, the caller
 * gets the result object back. The caching client and the system-folder setting are both created
 * lazily, and SetSessionID drops the client so the next request builds a fresh one.
 */
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Edms.VaultClient.Async;
using Melnotro.Dxp.Edms.VaultClient.Objects;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;
using rt_basic;
using Rt_EDMS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Dxp.Edms.VaultClient
{
    internal sealed class EdmsVaultClient : IEDMS_VaultClient
    {
        /// <summary>
        /// Supplies the service URL, vault GUID, HRID, user GUID, session handle and feature
        /// support, and every result object is tagged with its vault GUID.
        /// </summary>
        private readonly IEDMS_Vault vault;
        /// <summary>
        /// Not readonly because RecreateVaultClient replaces the whole Lazy rather than the client
        /// inside it.
        /// </summary>
        private Lazy<Melnotro.Dxp.Edms.VaultCachingClient.VaultCachingClient> vaultClient;
        /// <summary>
        /// Computed at most once per instance, on the first GetFolders call whose options arrive
        /// empty.
        /// </summary>
        private readonly Lazy<bool> includeSystemFolders;

        /// <summary>
        /// The first read after each RecreateVaultClient builds the client, so construction costs
        /// nothing until a request runs.
        /// </summary>
        private Melnotro.Dxp.Edms.VaultCachingClient.VaultCachingClient VaultClient => vaultClient.Value;

        private bool IncludeSystemFolders => includeSystemFolders.Value;

        public EdmsVaultClient(IEDMS_Vault vault)
        {
            this.vault = vault;
            // The lambda captures the constructor argument, so the feature check and server
            // settings are read only when first needed, not here.
            includeSystemFolders = new Lazy<bool>(() => GetIncludeSystemFolders(vault));
            RecreateVaultClient();
        }

        /// <summary>
        /// Replacing the Lazy makes the next read of VaultClient build a new client, which takes
        /// its session from vault.GetSessionHandle() at that moment.
        /// </summary>
        public void SetSessionID(string argSessionID) => RecreateVaultClient();

        public IULB_ItemRevisionsResult GetItemRevisionsByGUID(
          string argGUIDList,
          TEDMS_VaultFlags argFlags,
          IEDM_AsyncCallback argCallback,
          IEDM_AsyncContext argContext)
        {
            return EdmsVaultClient.RunWorker<IEnumerable<IULB_ItemRevision>, UlbItemRevisionsResult>((Func<IEnumerable<IULB_ItemRevision>>)(() =>
           {
               // Splits on '|' and drops empty pieces, so "a||b|" yields the two GUIDs a and b,
               // and an empty string yields an empty list.
               var strings = argGUIDList.Split(new char[1]
               {
                 '|'
               }, StringSplitOptions.RemoveEmptyEntries).ToList<string>();
               VaultRequestOptions vaultRequestOptions = new VaultRequestOptions(VaultRequestOption.Parameters);
               // Across this class, the last argument to the caching client is true only when
               // argFlags contains EDM_VAULT_UPDATE_CACHE.
               return Enumerable.Select<ALU_ItemRevision, IULB_ItemRevision>((IEnumerable<ALU_ItemRevision>)VaultClient.GetItemRevisions(strings, vaultRequestOptions, argFlags.UpdateCache()), (Func<ALU_ItemRevision, IULB_ItemRevision>)(r => r.ToUlb()));
           }), new UlbItemRevisionsResult(argCallback, argContext, vault.GetVaultGUID()), argFlags.RunSynchronously());
        }

        public IULB_FoldersResult GetFolders(
          TEDMS_VaultFlags argFlags,
          string argFilter,
          bool argErrorIfNoneFound,
          bool argRecursive,
          TEDMS_GetOptions argOptions,
          IEDM_AsyncCallback argCallback,
          IEDM_AsyncContext argContext)
        {
            // Defaults are filled in only when the caller passed no options at all; a non-empty
            // set is used as given, and argRecursive and the system-folder setting are then
            // ignored. Example: with empty options, argRecursive true and filter "Docs*",
            // RECURSIVE_SEARCH is set; with a blank filter it is not.
            if (argOptions.IsEmpty())
            {
                if (argRecursive && !string.IsNullOrWhiteSpace(argFilter))
                    argOptions.Set(TEDMS_GetOption.GET_OPTION_RECURSIVE_SEARCH);
                if (IncludeSystemFolders)
                    argOptions.Set(TEDMS_GetOption.GET_OPTION_SEARCH_INCLUDE_SYSTEM_FOLDER);
            }
            // BaseInfo and DataFields are always requested here; the other server options mirror
            // the get-option flags one for one.
            VaultRequestOptions options = new VaultRequestOptions(Array.Empty<VaultRequestOption>());
            options.Add(VaultRequestOption.BaseInfo);
            options.Add(VaultRequestOption.DataFields);
            if (argOptions.ContainsValue(TEDMS_GetOption.GET_OPTION_RECURSIVE_SEARCH))
                options.Add(VaultRequestOption.RecursiveSearch);
            if (argOptions.ContainsValue(TEDMS_GetOption.GET_OPTION_SEARCH_INCLUDE_SYSTEM_FOLDER))
                options.Add(VaultRequestOption.IncludeSystemFolders);
            if (argOptions.ContainsValue(TEDMS_GetOption.GET_OPTION_CONVERT_DATA_TO_ENUM))
                options.Add(VaultRequestOption.ConvertDataToEnum);
            // The last UlbFoldersResult argument is true only when argFilter is null, empty or
            // whitespace.
            return EdmsVaultClient.RunWorker<IEnumerable<IULB_Folder>, UlbFoldersResult>((Func<IEnumerable<IULB_Folder>>)(() => Enumerable.Select<VaultFolder, IULB_Folder>((IEnumerable<VaultFolder>)VaultClient.GetFolders(argFilter, options, argFlags.UpdateCache()), (Func<VaultFolder, IULB_Folder>)(f => f.ToUlb()))), new UlbFoldersResult(argCallback, argContext, vault.GetVaultGUID(), string.IsNullOrWhiteSpace(argFilter)), argFlags.RunSynchronously());
        }

        public IULB_FoldersResult GetFolderParentsHierarchy(
          TEDMS_VaultFlags argFlags,
          string argFilter,
          bool argErrorIfNoneFound,
          IEDM_AsyncCallback argCallback,
          IEDM_AsyncContext argContext)
        {
            // Unlike GetFolders, this requests enum conversion and no folder path, leaves out
            // BaseInfo and DataFields, and never adds recursion or system folders.
            VaultRequestOptions options = new VaultRequestOptions(Array.Empty<VaultRequestOption>());
            options.Add(VaultRequestOption.ConvertDataToEnum);
            options.Add(VaultRequestOption.NoFolderPath);
            return EdmsVaultClient.RunWorker<IEnumerable<IULB_Folder>, UlbFoldersResult>((Func<IEnumerable<IULB_Folder>>)(() => Enumerable.Select<VaultFolder, IULB_Folder>((IEnumerable<VaultFolder>)VaultClient.GetFolders(argFilter, options, argFlags.UpdateCache()), (Func<VaultFolder, IULB_Folder>)(f => f.ToUlb()))), new UlbFoldersResult(argCallback, argContext, vault.GetVaultGUID(), false), argFlags.RunSynchronously());
        }

        public IULB_FoldersResult AddFolders(
          TEDMS_VaultFlags argFlags,
          IInterfaceList argFolders,
          IEDM_AsyncCallback argCallback,
          IEDM_AsyncContext argContext)
        {
            return EdmsVaultClient.RunWorker<IEnumerable<IULB_Folder>, UlbFoldersResult>((Func<IEnumerable<IULB_Folder>>)(() =>
           {
               // Reading and converting argFolders happens inside the worker, so on the
               // synchronous path an exception here is reported through the result just like a
               // server error.
               var ulbFolderList = argFolders.GetEnumerable<IULB_Folder>().ToList<IULB_Folder>();
               _ALU_FolderList aluFolderList = new _ALU_FolderList();
               aluFolderList.AddRange(Enumerable.Select<IULB_Folder, ALU_Folder>((IEnumerable<IULB_Folder>)ulbFolderList, (Func<IULB_Folder, ALU_Folder>)(f => f.ToAlu())));
               return Enumerable.Select<ALU_Folder, IULB_Folder>((IEnumerable<ALU_Folder>)VaultClient.AddFolders(aluFolderList), (Func<ALU_Folder, IULB_Folder>)(f => f.ToUlb()));
           }), new UlbFoldersResult(argCallback, argContext, vault.GetVaultGUID(), false), argFlags.RunSynchronously());
        }

        public IULB_FoldersResult UpdateFolders(
          TEDMS_VaultFlags argFlags,
          IInterfaceList argFolders,
          IEDM_AsyncCallback argCallback,
          IEDM_AsyncContext argContext)
        {
            return EdmsVaultClient.RunWorker<IEnumerable<IULB_Folder>, UlbFoldersResult>((Func<IEnumerable<IULB_Folder>>)(() =>
           {
               // Same conversion as AddFolders; only the caching-client call differs.
               var ulbFolderList = argFolders.GetEnumerable<IULB_Folder>().ToList<IULB_Folder>();
               _ALU_FolderList aluFolderList = new _ALU_FolderList();
               aluFolderList.AddRange(Enumerable.Select<IULB_Folder, ALU_Folder>((IEnumerable<IULB_Folder>)ulbFolderList, (Func<IULB_Folder, ALU_Folder>)(f => f.ToAlu())));
               return Enumerable.Select<ALU_Folder, IULB_Folder>((IEnumerable<ALU_Folder>)VaultClient.UpdateFolders(aluFolderList), (Func<ALU_Folder, IULB_Folder>)(f => f.ToUlb()));
           }), new UlbFoldersResult(argCallback, argContext, vault.GetVaultGUID(), false), argFlags.RunSynchronously());
        }

        public IEDM_AsyncBasicResult DeleteFolders(
          TEDMS_VaultFlags argFlags,
          string argFolderGUIDs,
          IEDM_AsyncCallback argCallback,
          IEDM_AsyncContext argContext)
        {
            return EdmsVaultClient.RunWorker<IEnumerable<IEDM_RecordResult>, EdmEditResult>((Func<IEnumerable<IEDM_RecordResult>>)(() =>
           {
               // Same pipe splitting as GetItemRevisionsByGUID; deletes are sent with no request
               // options.
               var strings = argFolderGUIDs.Split(new char[1]
               {
                 '|'
               }, StringSplitOptions.RemoveEmptyEntries).ToList<string>();
               return Enumerable.Select<ALU_EditResult, IEDM_RecordResult>((IEnumerable<ALU_EditResult>)VaultClient.DeleteFoldersByGuids(strings, (VaultRequestOptions)null), (Func<ALU_EditResult, IEDM_RecordResult>)(r => r.ToEdm()));
           }), new EdmEditResult(argCallback, argContext, vault.GetVaultGUID()), argFlags.RunSynchronously());
        }

        public IULB_LifeCycleStatesResult GetLifeCycleStates(
          TEDMS_VaultFlags argFlags,
          string argFilter,
          bool argErrorIfNoneFound,
          IEDM_AsyncCallback argCallback,
          IEDM_AsyncContext argContext)
        {
            // No request options are passed; argFilter goes to the caching client exactly as
            // given.
            return EdmsVaultClient.RunWorker<IEnumerable<IULB_LifeCycleState>, UlbLifeCycleStatesResult>((Func<IEnumerable<IULB_LifeCycleState>>)(() => Enumerable.Select<VaultLifeCycleState, IULB_LifeCycleState>((IEnumerable<VaultLifeCycleState>)VaultClient.GetLifeCycleStates(argFilter, (VaultRequestOptions)null, argFlags.UpdateCache()), (Func<VaultLifeCycleState, IULB_LifeCycleState>)(f => f.ToUlb()))), new UlbLifeCycleStatesResult(argCallback, argContext, vault.GetVaultGUID()), argFlags.RunSynchronously());
        }

        public IULB_FolderTypesResult GetFolderTypes(
          TEDMS_VaultFlags argFlags,
          string argFilter,
          bool argErrorIfNoneFound,
          IEDM_AsyncCallback argCallback,
          IEDM_AsyncContext argContext)
        {
            // The caching client's GetFolderTypes takes only the filter and the update-cache flag.
            return EdmsVaultClient.RunWorker<IEnumerable<IULB_FolderType>, UlbFolderTypesResult>((Func<IEnumerable<IULB_FolderType>>)(() => Enumerable.Select<VaultFolderType, IULB_FolderType>((IEnumerable<VaultFolderType>)VaultClient.GetFolderTypes(argFilter, argFlags.UpdateCache()), (Func<VaultFolderType, IULB_FolderType>)(f => f.ToUlb()))), new UlbFolderTypesResult(argCallback, argContext, vault.GetVaultGUID()), argFlags.RunSynchronously());
        }

        public IEDM_AsyncBasicResult MoveObjects(
          IInterfaceList argMoveRecords,
          TEDM_ObjectClass argObjectClass,
          TEDMS_VaultFlags argFlags,
          IEDM_AsyncCallback argCallback,
          IEDM_AsyncContext argContext)
        {
            return EdmsVaultClient.RunWorker<IEnumerable<IEDM_RecordResult>, EdmEditResult>((Func<IEnumerable<IEDM_RecordResult>>)(() =>
           {
               // Materialized once before the switch so either branch converts the same list.
               List<IULB_MoveRecord> moveRecords = argMoveRecords.GetEnumerable<IULB_MoveRecord>().ToList<IULB_MoveRecord>();
               // The object class chooses both the conversion (ToAluMoveItem or ToAluMoveFolder)
               // and the server call; any other class throws, which the synchronous path records
               // as a fault on the result.
               switch (argObjectClass)
               {
                   case TEDM_ObjectClass.EDM_OBJECT_CLASS_ITEM:
                       _ALU_MoveItemList aluMoveItemList = new _ALU_MoveItemList();
                       aluMoveItemList.AddRange(Enumerable.Select<IULB_MoveRecord, ALU_MoveItem>((IEnumerable<IULB_MoveRecord>)moveRecords, (Func<IULB_MoveRecord, ALU_MoveItem>)(r => r.ToAluMoveItem())));
                       return Enumerable.Select<ALU_EditResult, IEDM_RecordResult>((IEnumerable<ALU_EditResult>)VaultClient.MoveItems(aluMoveItemList), (Func<ALU_EditResult, IEDM_RecordResult>)(r => r.ToEdm()));
                   case TEDM_ObjectClass.EDM_OBJECT_CLASS_FOLDER:
                       _ALU_MoveFolderList aluMoveFolderList = new _ALU_MoveFolderList();
                       aluMoveFolderList.AddRange(Enumerable.Select<IULB_MoveRecord, ALU_MoveFolder>((IEnumerable<IULB_MoveRecord>)moveRecords, (Func<IULB_MoveRecord, ALU_MoveFolder>)(r => r.ToAluMoveFolder())));
                       return Enumerable.Select<ALU_EditResult, IEDM_RecordResult>((IEnumerable<ALU_EditResult>)VaultClient.MoveFolders(aluMoveFolderList), (Func<ALU_EditResult, IEDM_RecordResult>)(r => r.ToEdm()));
                   default:
                       throw new Exception("Unsupported object type.");
               }
           }), new EdmEditResult(argCallback, argContext, vault.GetVaultGUID()), argFlags.RunSynchronously());
        }

        /// <summary>
        /// Reading VaultClient here builds a client first if none exists yet, then clears its
        /// cache.
        /// </summary>
        public void InvalidateCache() => VaultClient.InvalidateCache();

        private static Melnotro.Dxp.Edms.VaultCachingClient.VaultCachingClient GetVaultClient(IEDMS_Vault vault)
        {
            var url = vault.GetServiceURL();
            // The suffix is appended only when the URL does not already end with it, compared
            // ignoring case, so a URL ending in "?CLS=SOAP" is left unchanged and rebuilding never
            // doubles it.
            if (!url.EndsWith("?cls=soap", StringComparison.OrdinalIgnoreCase))
                url += "?cls=soap";
            // The session handle is read now, when the client is built, so a later session change
            // takes effect only through a new client.
            return new Melnotro.Dxp.Edms.VaultCachingClient.VaultCachingClient(EdmsExtensions.BasePath, url, vault.GetVaultGUID(), vault.GetHRID(), vault.GetUserGUID())
            {
                SessionID = vault.GetSessionHandle()
            };
        }

        private static bool GetIncludeSystemFolders(IEDMS_Vault vault)
        {
            // Without the SystemFolderSupport feature the answer is false, whatever the settings
            // say.
            if (!vault.IsFeatureSupported("SystemFolderSupport"))
                return false;
            bool systemFoldersEnabled = EdmsExtensions.SystemFoldersEnabled;
            // Any null along the chain (no manager, no settings or no matching server) leaves this
            // null, and GetValueOrDefault then turns it into false.
            bool? serverShowsSystemFolders = DXP.Edms.GetDxpServerManager()?.GetServersSettings()?.GetServerById(vault.GetVaultGUID())?.GetShowSystemFolders();
            bool valueOrDefault = serverShowsSystemFolders.GetValueOrDefault();
            // Either source is enough: a global true with no server setting gives true | false =
            // true.
            return systemFoldersEnabled | valueOrDefault;
        }

        private void RecreateVaultClient() => vaultClient = new Lazy<Melnotro.Dxp.Edms.VaultCachingClient.VaultCachingClient>(() => GetVaultClient(vault));

        private static TResult RunWorker<T, TResult>(
          Func<T> action,
          TResult result,
          bool runSynchronously)
          where TResult : EdmAsyncResult<T>
        {
            // On this path the result is already completed by the time it is returned.
            if (runSynchronously)
            {
                EdmsVaultClient.RunWorkerSynchronously<T, TResult>(action, result);
            }
            else
            {
                // The task is given the same result object that is returned below once Start
                // returns.
                EdmTask<T> edmTask = new EdmTask<T>(action, result, true);
                edmTask.Start();
            }
            return result;
        }

        private static void RunWorkerSynchronously<T, TResult>(
          Func<T> action,
          TResult result)
          where TResult : EdmAsyncResult<T>
        {
            // Exceptions from the worker, including those from reading inputs and from the
            // caching-client call, become result states here instead of reaching the caller.
            try
            {
                // The action returns a lazy Select, so the caching-client call has been made by
                // now, but the per-item conversion runs only when the sequence is enumerated.
                T e = action();
                result.OnTaskSucceeded(e);
            }
            catch (OperationCanceledException)
            {
                // Cancellation gets its own state; this catch has to stay ahead of the general
                // one, which would otherwise match it too.
                result.OnTaskCanceled();
            }
            catch (Exception ex)
            {
                result.OnTaskFaulted(ex);
            }
        }
    }
}
