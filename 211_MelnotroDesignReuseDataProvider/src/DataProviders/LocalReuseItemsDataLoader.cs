/*
 * Builds an in-memory tree of reuse item folders from the local snippet manager and hands it to a
 * callback. AsyncLoadFoldersStructure refreshes the manager and then converts each top-level
 * folder. ToReuseItemFolder gathers that folder's snippets through GetFolderReuseItems and
 * descends into its subfolders. A cancellation flag is reset at the start of each load and lets
 * CancelRefreshFoldersStructure suppress the callback for a load still in progress.
 */
using System.Collections.Generic;
using Melnotro.DesignReuse.Contracts.Models;
using Melnotro.DesignReuse.Contracts.Interfaces;
using Melnotro.DesignReuse.Contracts.Interfaces.Models;
using Melnotro.DesignReuse.Contracts.Callbacks;
using RT_ClientServerInterface;
using System.IO;

namespace Melnotro.DesignReuse.DataProvider.DataProviders
{
    class LocalReuseItemsDataLoader : IReuseItemsDataLoader
    {
        private readonly ILocalSnippetManager localSnippetManager;
        private bool isCancelled;

        public LocalReuseItemsDataLoader(ILocalSnippetManager localSnippetManager)
        {
            this.localSnippetManager = localSnippetManager;
        }

        public void AsyncLoadFoldersStructure(bool showHiddenEntities, ReuseItemsFoldersStructureLoadedCallback callback)
        {
            // Reset first so that a cancel left over from an earlier load does not swallow this
            // load's result.
            isCancelled = false;

            localSnippetManager.RefreshFoldersStructure();

            var folders = new List<IReuseItemsFolder>();
            var folderCount = localSnippetManager.GetFolderCount();
            for (var i = 0; i < folderCount; i++)
            {
                var folder = ToReuseItemFolder(localSnippetManager.GetFolder(i));
                folders.Add((folder));
            }

            // The folder list is built even when cancelled, and only the callback is skipped; with
            // a null callback the load does nothing visible beyond the refresh.
            if (!isCancelled && callback != null)
            {
                callback(folders, null, true, string.Empty);
            }
        }

        private IReuseItemsFolder ToReuseItemFolder(ILocalSnippetFolder folder)
        {
            var path = folder.GetPath();
            // Creation and last-write times are read from the directory at the folder's path, not
            // from the snippet manager.
            var templatesFolder = new ReuseItemsFolder(folder.GetName(), path, Directory.GetCreationTime(path), Directory.GetLastWriteTime(path));
            var items = GetFolderReuseItems(folder);
            templatesFolder.ReuseItems.AddRange(items);
            var subFolderCount = folder.GetSubFolderCount();
            // Each subfolder is converted recursively and attached as a child, so the tree's depth
            // follows the folder nesting.
            for (var i = 0; i < subFolderCount; i++)
            {
                var subFolder = ToReuseItemFolder(folder.GetSubFolder(i));
                templatesFolder.SubFolders.Add(subFolder);
            }

            return templatesFolder;
        }

        private IEnumerable<IReuseItem> GetFolderReuseItems(ILocalSnippetFolder folder)
        {
            var items = new List<IReuseItem>();
            var snippetCount = folder.GetSnippetCount();
            for (var i = 0; i < snippetCount; i++)
            {
                var snippet = ReuseItemFactory.CreateLocalSnippet(folder.GetSnippet(i));
                items.Add(snippet);
            }

            return items;
        }

        public void CancelRefreshFoldersStructure()
        {
            isCancelled = true;
        }

        public void AsyncLoadWhereUsedData(string itemGuid, WhereUsedDataLoadedCallback callback)
        {
        }
    }
}
