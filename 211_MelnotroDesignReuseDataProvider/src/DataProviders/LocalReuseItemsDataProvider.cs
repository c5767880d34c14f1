/*
 * Serves locally stored snippets through the provider contract. A refresh hands the work to the
 * injected loader, and the loader's completion handler rebuilds the folder, item and life-cycle
 * lists and then reports back to the caller that started the refresh. Creating, deleting, editing,
 * placing and choosing folders for snippets go to the local snippet manager, and each successful
 * change is announced through ReuseItemChanged. The stored refresh callback is the state shared by
 * refresh, cancel and the completion handler, so cancelling before the loader finishes keeps the
 * caller from being notified. Operations that only a server supports are rejected, either by
 * throwing or by returning false.
 */
using Melnotro.DesignReuse.Contracts;
using Melnotro.DesignReuse.Contracts.Callbacks;
using Melnotro.DesignReuse.Contracts.Enums;
using Melnotro.DesignReuse.Contracts.Events;
using Melnotro.DesignReuse.Contracts.Interfaces.DataProviders;
using Melnotro.DesignReuse.Contracts.Interfaces.Models;
using RT_ClientServerInterface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.DesignReuse.DataProvider.DataProviders
{
    public class LocalReuseItemsDataProvider : IReuseItemsProvider
    {
        private readonly ILocalSnippetManager localSnippetManager;
        private readonly IReuseItemsDataLoader loader;

        /// <summary>
        /// Callback from the latest refresh request. It is cleared on cancel, so a late loader
        /// completion still rebuilds the lists but reports to nobody.
        /// </summary>
        private ReuseItemsProviderDataLoadedCallback dataLoadedCallback;

        public LocalReuseItemsDataProvider(ILocalSnippetManager localSnippetManager, IReuseItemsDataLoader loader)
        {
            Name = "Local";
            this.localSnippetManager = localSnippetManager;
            this.loader = loader;
        }

        public string Name { get; }
        public ConnectionType ConnectionType => ConnectionType.Local;
        public event EventHandler<ReuseItemChangedEventArgs> ReuseItemChanged;
        public event EventHandler<EventArgs> ReuseItemsChanged;
        public bool IsLoaded { get; private set; }
        public event EventHandler<ReuseItemsLoadedEventArgs> ReuseItemsLoaded;
        public List<ILifeCycleState> LifeCycleStates { get; } = new List<ILifeCycleState>();
        public List<IReuseItem> ReuseItems { get; } = new List<IReuseItem>();
        public List<IReuseItemsFolder> ReuseItemsFolders { get; } = new List<IReuseItemsFolder>();

        /// <summary>
        /// IsLoaded stays false until OnFolderStructureLoaded runs. A second call before that
        /// replaces the stored callback, so only the latest caller is notified.
        /// </summary>
        public void AsyncRefreshProviderData(bool showHiddenEntities, ReuseItemsProviderDataLoadedCallback callback)
        {
            dataLoadedCallback = callback;
            IsLoaded = false;
            loader.AsyncLoadFoldersStructure(showHiddenEntities, OnFolderStructureLoaded);
        }

        /// <summary>
        /// Drops the pending callback and marks the provider loaded before the loader is asked to
        /// stop. The lists keep whatever the last completed load left in them.
        /// </summary>
        public void CancelRefreshProviderData()
        {
            dataLoadedCallback = null;
            IsLoaded = true;
            loader.CancelRefreshFoldersStructure();
        }

        /// <summary>
        /// Only folderPath is read and rewritten, from the manager's folder chooser, and folderGuid
        /// is left as passed in. The method returns false when the chooser gives back a null or
        /// empty path.
        /// </summary>
        public bool ChooseFolder(ref string folderGuid, ref string folderPath)
        {
            folderPath = localSnippetManager.ChooseFolder(folderPath);
            return !string.IsNullOrEmpty(folderPath);
        }

        public bool ConfigFolders()
        {
            return localSnippetManager.ConfigFolders();
        }

        /// <summary>
        /// The folder GUID is not used, because the local manager creates the snippet from the path
        /// alone. On success, listeners get an add-or-update notice for that folder path.
        /// </summary>
        public bool CreateSnippet(string name, string description, string folderGuid, string folderPath)
        {
            if (localSnippetManager.CreateSnippet(name, description, folderPath))
            {
                RaiseReuseItemChanged(ReuseItemChangedEventArgs.CreateAddOrUpdateArgs(folderPath));
                return true;
            }

            return false;
        }

        public bool MoveReuseItem(string itemGuid)
        {
            throw new NotImplementedException();
        }

        public void CloneReuseItem(string itemRevisionGuid)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Deletion is keyed by the snippet's file name rather than its GUID, and the delete notice
        /// carries that same file name.
        /// </summary>
        public bool DeleteReuseItem(string itemGuid, string dataFullFileName)
        {
            if (localSnippetManager.DeleteSnippet(dataFullFileName))
            {
                RaiseReuseItemChanged(ReuseItemChangedEventArgs.CreateDeleteArgs(dataFullFileName));
                return true;
            }

            return false;
        }

        public void OpenItemRevisionHistory(string itemGuid, string itemRevisionGuid)
        {
            throw new NotImplementedException();
        }

        public bool ChangeItemRevisionState(string itemRevisionGuid)
        {
            throw new NotImplementedException();
        }

        public void DownloadItemRevision(string itemRevisionGuid)
        {
            throw new NotImplementedException();
        }

        public bool EditItemPermissions(string itemGuid)
        {
            throw new NotImplementedException();
        }

        public bool EditItemProperties(string itemGuid)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Local folders have no GUID, so folderGuid always comes back null. Success means the
        /// manager reported a non-empty default path.
        /// </summary>
        public bool GetDefaultFolder(string contentTypeGuid, out string folderGuid, out string folderPath)
        {
            folderGuid = null;

            folderPath = localSnippetManager.GetDefaultPath();

            return !string.IsNullOrEmpty(folderPath);
        }

        public bool CanPlaceSnippet(string dataFullFileName)
        {
            return localSnippetManager.CanPlaceSnippet(dataFullFileName);
        }

        /// <summary>
        /// Placement is checked first, so a snippet that cannot be placed is ignored without any
        /// error. The vault and revision GUIDs play no part for local files.
        /// </summary>
        public void PlaceSnippet(string dataFullFileName, string vaultGuid, string itemRevisionGuid, bool placeAsBlock)
        {
            if (CanPlaceSnippet(dataFullFileName))
            {
                localSnippetManager.PlaceSnippet(dataFullFileName, placeAsBlock);
            }
        }

        /// <summary>
        /// Clears all three lists before looking at isSuccess, so a failed load leaves them empty
        /// while IsLoaded still becomes true. ReuseItems is the flattened set of items found by
        /// walking each top-level folder recursively. For example, two folders holding 3 and 2
        /// items in total give 5 entries. A null life-cycle list is accepted and simply adds
        /// nothing.
        /// </summary>
        private void OnFolderStructureLoaded(IEnumerable<IReuseItemsFolder> folderList,
            IEnumerable<ILifeCycleState> lifeCycleStateList, bool isSuccess, string errorMessage)
        {
            IsLoaded = true;
            ReuseItems.Clear();
            ReuseItemsFolders.Clear();
            LifeCycleStates.Clear();
            if (isSuccess)
            {
                ReuseItemsFolders.AddRange(folderList);
                ReuseItems.AddRange(ReuseItemsFolders.SelectMany(f => f.GetReuseItemsRecursively()));

                if (lifeCycleStateList != null)
                {
                    LifeCycleStates.AddRange(lifeCycleStateList);
                }
            }

            dataLoadedCallback?.Invoke(this, isSuccess, errorMessage);
        }

        public void EditReuseItem(string itemRevisionGuid)
        {
            throw new NotImplementedException("Local snippet manager does not support edit Snippets");
        }

        public void RenameReuseItem(string itemRevisionGuid)
        {
            throw new NotImplementedException("Local snippet manager does not support renaming Snippets");
        }

        /// <summary>
        /// Both null and empty file names throw before anything is sent. The result is the shared
        /// utility's own success flag for releasing the local file.
        /// </summary>
        public bool SaveSnippetToServer(string name, string description, string dataFullFileName)
        {
            if (string.IsNullOrEmpty(dataFullFileName))
            {
                throw new ArgumentNullException("dataFullFileName");
            }

            bool isSnippetAdded = Contracts.Utils.ReleaseSnippet(name, description, dataFullFileName,
                string.Empty, false, true);

            return isSnippetAdded;
        }

        /// <summary>
        /// Returning false lets callers skip PlaceReuseBlock, which this provider rejects.
        /// </summary>
        public bool CanPlaceReuseBlock()
        {
            return false;
        }

        public void PlaceReuseBlock(string itemGuid, string itemRevisionGuid, bool placeAsBlock,
            string selectedItemGuid, string selectedItemRevisionGuid)
        {
            throw new NotImplementedException("Local snippet manager does not support Reuse Blocks");
        }

        public bool CanPlaceManagedSheet()
        {
            return false;
        }

        public void PlaceManagedSheet(string itemGuid, string itemRevisionGuid)
        {
            throw new NotImplementedException("Local snippet manager does not support Managed Schematic Sheets");
        }

        public void AsyncLoadReuseItemsModels()
        {
            throw new NotImplementedException("Local snippet manager does not support Reuse Blocks");
        }

        public void RaiseReuseItemChanged(ReuseItemChangedEventArgs itemChangedEventArgs)
        {
            ReuseItemChanged?.Invoke(this, itemChangedEventArgs);
        }

        public void RaiseReuseItemsChanged(EventArgs args)
        {
            ReuseItemsChanged?.Invoke(this, args);
        }

        public bool ChangeSnippetProperties(string name, string description, string dataFullFileName, string newTargetPath)
        {
            bool isSnippetEdited = localSnippetManager.EditSnippet(dataFullFileName, name, description, newTargetPath);
            if (isSnippetEdited)
            {
                // An edit can move the file to newTargetPath, so listeners are told the old file
                // name is gone and the folder now holding the snippet is updated.
                RaiseReuseItemChanged(ReuseItemChangedEventArgs.CreateDeleteArgs(dataFullFileName));
                // With no new target path the file was not moved, so the folder refreshed is the
                // one that contains the original file. For example, C:\Snippets\a.snip gives
                // C:\Snippets.
                RaiseReuseItemChanged(ReuseItemChangedEventArgs.CreateAddOrUpdateArgs(
                    string.IsNullOrEmpty(newTargetPath) ? System.IO.Path.GetDirectoryName(dataFullFileName) : newTargetPath));
            }

            return isSnippetEdited;
        }

        /// <summary>
        /// The event args built here mark the load as coming from local items.
        /// </summary>
        public void RaiseReuseItemsLoaded()
        {
            ReuseItemsLoaded?.Invoke(this, ReuseItemsLoadedEventArgs.CreateLocalItemsArgs());
        }

        /// <summary>
        /// Returns without invoking the callback, so a caller waiting on it gets no answer from
        /// this provider.
        /// </summary>
        public void AsyncLoadWhereUsedData(string itemGuid, WhereUsedDataLoadedCallback callback)
        {
            // Local items do not have Where Used Data
        }
    }
}
