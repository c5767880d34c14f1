/*
 * Represents a snippet held in a server vault and fetches its files into a local cache on demand.
 * AsyncLoad finds the vault and asks the vault file cache for the revision's files. When they
 * arrive, DataLoadedCallback locates the data and preview files and reports through the stored
 * callback. LoadCached does the same file lookup synchronously when the revision directory is
 * already cached. The asyncResult and loadCallback fields hold the pending request so CancelLoad
 * can stop it, and each Raise method clears the callback so it fires at most once.
 */
using System;
using Melnotro.DesignReuse.Contracts.Interfaces;
using Melnotro.DesignReuse.Contracts.Models;
using Edp = Melnotro.Edp.Classes;
using RT_ClientServerInterface;
using Callbacks = Melnotro.DesignReuse.Contracts.Callbacks;
using Rt_EDMS;

namespace Melnotro.DesignReuse.DataProvider
{
    public class ServerSnippet : Snippet, IServerObject
    {
        private const string PreviewFileExtension = "jpg";

        private readonly IEDMS_VaultFileCache fileCache;
        private IEDM_AsyncFileResult asyncResult;
        private Callbacks.ServerObjectLoadedCallback<Contracts.Interfaces.Models.ISnippet> loadCallback;

        public ServerSnippet(string name, string description, TReuseModelKind reuseModelKind,
            string vaultGuid, string itemGuid, string itemRevisionGuid, string revisionId, 
            double lastModifiedDate, string createdByName, bool canBeUpdated)
            : base(name, description, reuseModelKind, revisionId)
        {
            fileCache = EDP.Utils.GetEDMS_VaultFileCache();

            VaultGuid = vaultGuid;
            ItemGuid = itemGuid;
            RevisionGuid = itemRevisionGuid;
            RevisionId = revisionId;
            LastModifiedDate = lastModifiedDate;
            CreatedByName = createdByName;
            CanBeUpdated = canBeUpdated;
        }

        public bool IsLoaded { get; private set; }

        public string VaultGuid { get; }
        public string ItemGuid { get; }
        public string RevisionGuid { get; }
        public string RevisionHrid { get; }
        public string RevisionId { get; }
        public string ReleaseNotes { get; }
        public Contracts.Interfaces.Models.ILifeCycleState LifeCycleState { get; }
        public bool CanBeUpdated { get; }
        public double LastModifiedDate { get; }
        public string CreatedByName { get; }

        public void AsyncLoad(Callbacks.ServerObjectLoadedCallback<Contracts.Interfaces.Models.ISnippet> callback)
        {
            // The callback is stored before any branch because every completion path reports
            // through this field.
            loadCallback = callback ?? throw new ArgumentNullException(nameof(callback));

            // Snippets with no model kind have no files to fetch, so they complete successfully at
            // once.
            if (Kind == TReuseModelKind.RT_RMV_NONE)
            {
                RaiseCompleteSuccess();
                return;
            }

            var vault = GetVault();
            if (vault == null)
            {
                RaiseCompleteError("Server is not found");
                return;
            }

            var vaultFlags = default(TEDMS_VaultFlags);
            var callbackDxp = new Edp.Classes.Utils.AsyncCallbackDxp(DataLoadedCallback);
            var result = fileCache.GetCachedFilesForItemRevision(vault, RevisionGuid, vaultFlags, callbackDxp, null);
            // Only a pending request is kept; with a null asyncResult, CancelLoad returns without
            // clearing the callback.
            if (!result.IsDone())
            {
                asyncResult = result;
            }
        }

        public void CancelLoad()
        {
            if (asyncResult == null)
            {
                return;
            }

            // The callback is cleared as well, so a completion that still arrives reports to no
            // one.
            asyncResult.CancelCallback();
            asyncResult = null;
            loadCallback = null;
        }

        public bool LoadCached()
        {
            // Once loaded, later calls return true without touching the cache. Otherwise files are
            // searched only when the revision directory exists, and false is returned when it does
            // not.
            if (!IsLoaded && fileCache.IsRevisionDirectoryExists(VaultGuid, RevisionGuid))
            {
                SearchFiles();
                IsLoaded = true;
            }

            return IsLoaded;
        }

        private string GetDataFileExtension()
        {
            const string schDoc = "SchDoc";
            const string pcbDoc = "PcbDoc";

            // SchDoc is used for schematic kinds and PcbDoc for PCB kinds; any other kind searches
            // with an empty extension.
            switch (Kind)
            {
                case TReuseModelKind.RT_RMV_SCH:
                    return schDoc;
                case TReuseModelKind.RT_RMV_PCB:
                    return pcbDoc;
                default:
                    return string.Empty;
            }
        }

        private void RaiseCompleteSuccess()
        {
            IsLoaded = true;
            loadCallback?.Invoke(this, true, string.Empty);
            loadCallback = null;
        }

        private void RaiseCompleteError(string errorMessage)
        {
            // IsLoaded is set even on failure, so a later LoadCached call returns true without
            // searching the cache.
            IsLoaded = true;
            loadCallback?.Invoke(this, false, errorMessage);
            loadCallback = null;
        }

        private IEDMS_Vault GetVault()
        {
            // The vault might be different from the enterprise one, so the installed vaults are checked too
            var enterpriseVault = EDP.Utils.GetDXPServerManager().GetEnterpriseVault();

            // GUIDs are compared ignoring case. When the enterprise vault is missing or differs,
            // the installed vault with that GUID is looked up, and AsyncLoad treats a null result
            // as server not found.
            return enterpriseVault != null &&
                   string.Equals(enterpriseVault.GetVaultGUID(), VaultGuid, StringComparison.OrdinalIgnoreCase)
                ? enterpriseVault
                : EDP.Utils.GetVaultManager().GetInstalledVaultByGUID(VaultGuid);
        }

        void DataLoadedCallback(object result)
        {
            // A result of any other type is ignored, which leaves the load pending and the
            // callback unreported.
            if (!(result is IEDM_AsyncFileResult fileResult)) return;

            if (!fileResult.GetResult().GetSuccess())
            {
                RaiseCompleteError(fileResult.GetResult().GetMessage());
                return;
            }
            asyncResult = null;
            SearchFiles();
            RaiseCompleteSuccess();
        }

        private string GetFirstCachedFile(TULB_ReleasedFileType fileType, string fileExtension)
        {
            var fileResult = fileCache.OfflineFindFirstFilePath(VaultGuid, RevisionGuid, fileType, fileExtension);

            // An empty string stands for no file found, whether the lookup returned nothing or
            // reported failure.
            return fileResult == null || !fileResult.GetSuccess() ? string.Empty : fileResult.GetFilePath();
        }

        private void SearchFiles()
        {
            DataFullFileName = GetFirstCachedFile(TULB_ReleasedFileType.RFT_ITEMREF, GetDataFileExtension());
            PreviewFullFileName = GetFirstCachedFile(TULB_ReleasedFileType.RFT_PNG, PreviewFileExtension);
        }
    }
}
