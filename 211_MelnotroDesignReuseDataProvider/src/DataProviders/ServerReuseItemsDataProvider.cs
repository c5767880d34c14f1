/*
 * Serves one connected vault's reuse items by handing loading to a loader and keeping the latest
 * results in three lists. A refresh stores the caller's callback, marks the provider unloaded and
 * starts the loader's folder load. When the loader reports back, the lists are rebuilt and the
 * stored callback is told the outcome. Cancelling drops the callback, so a result that still
 * arrives fills the lists but reaches nobody. Placing goes through the host's local snippet
 * manager on a cached file, and every item-management operation throws NotSupportedException.
 */
using Melnotro.DesignReuse.Contracts.Callbacks;
using Melnotro.DesignReuse.Contracts.Enums;
using Melnotro.DesignReuse.Contracts.Events;
using Melnotro.DesignReuse.Contracts.Interfaces.DataProviders;
using Melnotro.DesignReuse.Contracts.Interfaces.Models;
using Rt_EDMS;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.DesignReuse.DataProvider.DataProviders
{
    /// <summary>
    /// Server provider: lists the reuse items of a connected vault through its loader (folders,
    /// items, life-cycle states, where-used data) and places the snippets fetched from the vault's
    /// file cache. Item management (edit, move, clone, state, permissions ...) is the host's vault
    /// explorer's; this provider does not take it over.
    /// </summary>
    public class ServerReuseItemsDataProvider : IReuseItemsProvider
    {
        private readonly ServerReuseItemsDataLoader loader;
        /// <summary>
        /// This field is not readonly because UpdateVaultInfo swaps in the vault's new interface
        /// after a reconnect; ConnectionType reads whichever interface is current.
        /// </summary>
        private IEDMS_Vault vault;
        /// <summary>
        /// The callback of the refresh in progress. OnFolderStructureLoaded reports to it, and
        /// CancelRefreshProviderData clears it.
        /// </summary>
        private ReuseItemsProviderDataLoadedCallback dataLoadedCallback;

        public ServerReuseItemsDataProvider(IEDMS_Vault vault, ServerReuseItemsDataLoader loader)
        {
            this.vault = vault;
            this.loader = loader;
            Name = vault.GetHRID();
        }

        public string Name { get; private set; }
        // A vault that the host's AFS manager knows as a workspace is a cloud one, any other is on
        // the premises.
        public ConnectionType ConnectionType => DXP.Edms.GetAfsManager()?.IsWorkspace(vault) == true ? ConnectionType.Cloud : ConnectionType.OnPrem;
        public event EventHandler<ReuseItemChangedEventArgs> ReuseItemChanged;
        public event EventHandler<EventArgs> ReuseItemsChanged;
        public event EventHandler<ReuseItemsLoadedEventArgs> ReuseItemsLoaded;
        /// <summary>
        /// False from the start of a refresh until the loader reports back or the refresh is
        /// cancelled. It is set true after a failed load as well.
        /// </summary>
        public bool IsLoaded { get; private set; }
        /// <summary>
        /// These lists are only cleared and refilled, never replaced, so a reference a caller keeps
        /// to them sees each new load.
        /// </summary>
        public List<ILifeCycleState> LifeCycleStates { get; } = new List<ILifeCycleState>();
        public List<IReuseItem> ReuseItems { get; } = new List<IReuseItem>();
        public List<IReuseItemsFolder> ReuseItemsFolders { get; } = new List<IReuseItemsFolder>();

        /// <summary>
        /// A reconnect to the same vault hands the provider the vault's new interface.
        /// </summary>
        internal void UpdateVaultInfo(IEDMS_Vault vault)
        {
            this.vault = vault;
            Name = vault.GetHRID();
            // The loader gets the new vault as well, so later loads and where-used queries go to
            // the current interface.
            loader.UpdateVaultInfo(vault);
        }

        public void AsyncRefreshProviderData(bool showHiddenEntities, ReuseItemsProviderDataLoadedCallback callback)
        {
            // The callback is stored before the load starts so that OnFolderStructureLoaded finds
            // it whenever the loader calls back.
            dataLoadedCallback = callback;
            IsLoaded = false;
            loader.AsyncLoadFoldersStructure(showHiddenEntities, OnFolderStructureLoaded);
        }

        public void CancelRefreshProviderData()
        {
            dataLoadedCallback = null;
            // A cancel counts as loaded, so IsLoaded does not stay false after a refresh that will
            // report to no one.
            IsLoaded = true;
            loader.CancelRefreshFoldersStructure();
        }

        public void AsyncLoadWhereUsedData(string itemGuid, WhereUsedDataLoadedCallback callback)
        {
            loader.AsyncLoadWhereUsedData(itemGuid, callback);
        }

        /// <summary>
        /// The default folder is the one the loader marked; its path is the folder names from the
        /// root. Server folders have no guid in the tree, so folderGuid stays null.
        /// </summary>
        public bool GetDefaultFolder(string contentTypeGuid, out string folderGuid, out string folderPath)
        {
            folderGuid = null;
            // Searches the folder tree from the root with an empty parent path. A null result,
            // meaning no default folder, makes the method return false.
            folderPath = FindDefaultFolderPath(ReuseItemsFolders, string.Empty);
            return !string.IsNullOrEmpty(folderPath);
        }

        private static string FindDefaultFolderPath(IEnumerable<IReuseItemsFolder> folders, string parentPath)
        {
            foreach (var folder in folders)
            {
                // Paths join folder names with backslashes: a default folder Snippets under
                // Library gives Library\Snippets, and a root folder gives just its own name.
                var path = string.IsNullOrEmpty(parentPath) ? folder.Name : parentPath + "\\" + folder.Name;
                // The search is depth-first and parent-first: a folder is checked before its
                // subfolders, and its whole subtree before its next sibling, so the first default
                // met in that order wins.
                if (folder.IsDefault)
                {
                    return path;
                }

                var subFolderPath = FindDefaultFolderPath(folder.SubFolders, path);
                if (subFolderPath != null)
                {
                    return subFolderPath;
                }
            }

            return null;
        }

        public bool CanPlaceSnippet(string dataFullFileName)
        {
            // An empty file name returns false without asking the host's snippet manager.
            return !string.IsNullOrEmpty(dataFullFileName) && DXP.GlobalVars.Client.GetLocalSnippetManager().CanPlaceSnippet(dataFullFileName);
        }

        /// <summary>
        /// A server snippet is placed from its file in the vault cache, as the host places a local
        /// one.
        /// </summary>
        public void PlaceSnippet(string dataFullFileName, string vaultGuid, string itemRevisionGuid, bool placeAsBlock)
        {
            // A snippet that cannot be placed is skipped silently; no error is raised.
            if (CanPlaceSnippet(dataFullFileName))
            {
                DXP.GlobalVars.Client.GetLocalSnippetManager().PlaceSnippet(dataFullFileName, placeAsBlock);
            }
        }

        public bool SaveSnippetToServer(string name, string description, string dataFullFileName)
        {
            // Both null and empty names throw, and both are reported as ArgumentNullException.
            if (string.IsNullOrEmpty(dataFullFileName))
            {
                throw new ArgumentNullException("dataFullFileName");
            }

            return Contracts.Utils.ReleaseSnippet(name, description, dataFullFileName, string.Empty, false, true);
        }

        public bool CanPlaceReuseBlock()
        {
            // Always false; the matching PlaceReuseBlock throws NotSupportedException.
            return false;
        }

        public bool CanPlaceManagedSheet()
        {
            return false;
        }

        /// <summary>
        /// The block's models come with the folder structure: each reuse block's model snippets
        /// are loaded from the vault's file cache where they are already there.
        /// </summary>
        public void AsyncLoadReuseItemsModels()
        {
            // Only ServerSnippet models are loaded; other snippet kinds in a model list are passed
            // over. ReuseItems is filled only by a completed refresh, so before one this loop has
            // nothing to do.
            foreach (var model in ReuseItems.SelectMany(i => i.ModelList).OfType<ServerSnippet>())
            {
                model.LoadCached();
            }
        }

        private void OnFolderStructureLoaded(IEnumerable<IReuseItemsFolder> folderList,
            IEnumerable<ILifeCycleState> lifeCycleStateList, bool isSuccess, string errorMessage)
        {
            IsLoaded = true;
            // The lists are cleared whatever the outcome, so a failed load leaves them empty
            // rather than holding the previous load's contents.
            ReuseItems.Clear();
            ReuseItemsFolders.Clear();
            LifeCycleStates.Clear();
            if (isSuccess)
            {
                ReuseItemsFolders.AddRange(folderList);
                // ReuseItems is the flat union of every folder's items at all depths, taken from
                // the folders just added.
                ReuseItems.AddRange(ReuseItemsFolders.SelectMany(f => f.GetReuseItemsRecursively()));
                // A successful load may arrive with no life-cycle states; the list then stays
                // empty.
                if (lifeCycleStateList != null)
                {
                    LifeCycleStates.AddRange(lifeCycleStateList);
                }
            }

            // If a cancel has cleared the callback, the results are kept but nobody is told.
            dataLoadedCallback?.Invoke(this, isSuccess, errorMessage);
        }

        public void RaiseReuseItemChanged(ReuseItemChangedEventArgs itemChangedEventArgs)
        {
            ReuseItemChanged?.Invoke(this, itemChangedEventArgs);
        }

        public void RaiseReuseItemsChanged(EventArgs args)
        {
            ReuseItemsChanged?.Invoke(this, args);
        }

        public void RaiseReuseItemsLoaded()
        {
            ReuseItemsLoaded?.Invoke(this, ReuseItemsLoadedEventArgs.CreateServerItemsArgs());
        }

        public bool ChooseFolder(ref string folderGuid, ref string folderPath) => throw NotSupported(nameof(ChooseFolder));
        public bool ConfigFolders() => throw NotSupported(nameof(ConfigFolders));
        public bool CreateSnippet(string name, string description, string folderGuid, string folderPath) => throw NotSupported(nameof(CreateSnippet));
        public bool ChangeSnippetProperties(string name, string description, string dataFullFileName, string newTargetPath) => throw NotSupported(nameof(ChangeSnippetProperties));
        public void PlaceReuseBlock(string itemGuid, string itemRevisionGuid, bool placeAsBlock, string selectedItemGuid, string selectedItemRevisionGuid) => throw NotSupported(nameof(PlaceReuseBlock));
        public void PlaceManagedSheet(string itemGuid, string itemRevisionGuid) => throw NotSupported(nameof(PlaceManagedSheet));
        public void EditReuseItem(string itemRevisionGuid) => throw NotSupported(nameof(EditReuseItem));
        public void RenameReuseItem(string itemRevisionGuid) => throw NotSupported(nameof(RenameReuseItem));
        public bool MoveReuseItem(string itemGuid) => throw NotSupported(nameof(MoveReuseItem));
        public void CloneReuseItem(string itemRevisionGuid) => throw NotSupported(nameof(CloneReuseItem));
        public bool DeleteReuseItem(string itemGuid, string name) => throw NotSupported(nameof(DeleteReuseItem));
        public void OpenItemRevisionHistory(string itemGuid, string itemRevisionGuid) => throw NotSupported(nameof(OpenItemRevisionHistory));
        public bool ChangeItemRevisionState(string itemRevisionGuid) => throw NotSupported(nameof(ChangeItemRevisionState));
        public void DownloadItemRevision(string itemRevisionGuid) => throw NotSupported(nameof(DownloadItemRevision));
        public bool EditItemPermissions(string itemGuid) => throw NotSupported(nameof(EditItemPermissions));
        public bool EditItemProperties(string itemGuid) => throw NotSupported(nameof(EditItemProperties));

        /// <summary>
        /// Every unsupported operation shares this helper, so each exception message names the
        /// operation that was called.
        /// </summary>
        private static NotSupportedException NotSupported(string operation)
        {
            return new NotSupportedException("The server reuse items provider does not support " + operation + "; the host's vault explorer manages server items");
        }
    }
}
