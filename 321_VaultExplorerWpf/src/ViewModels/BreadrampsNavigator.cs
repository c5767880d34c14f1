/*
 * Turns a backslash-separated folder path into a chain of breadcrumb view models and sends
 * breadcrumb actions back to the shared FoldersTreeViewModel. GetItemsFromPath resolves each
 * segment by Hrid among the children of the folder found for the previous segment, starting from
 * the top-level folders. OpenFolder changes the tree's selection, and GetFolderContent lists a
 * folder's children, or the root folders, sorted by Hrid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VaultExplorer.Common.Classes;

namespace VaultExplorer.Wpf.ViewModels;

public class BreadrampsNavigator
{
    private readonly FoldersTreeViewModel foldersViewModel;
    private readonly BreadcrumbViewModel topNode;

    public BreadrampsNavigator(FoldersTreeViewModel foldersViewModel)
    {
        this.foldersViewModel = foldersViewModel;
        topNode = new BreadcrumbWithSubItemsViewModel(this, "Top", true);
    }
    
    public IEnumerable<BreadcrumbViewModel> GetItemsFromPath(string path)
    {
        // The Top node is yielded first, even for an empty path.
        yield return topNode;
        VaultFolderWrapper folder = null;
        var pathParts = path.Split('\\');
        for (int i = 0; i < pathParts.Length; i++)
        {
            var part = pathParts[i];
            // Stops at the first blank segment, so "A\B\" splits into "A", "B", "" and yields Top,
            // A, B, with B not treated as last.
            if (string.IsNullOrWhiteSpace(part))
                yield break;

            var folderName = part.Trim();
            // When a segment is not found, folder becomes null, so the next segment is looked up
            // among the top-level folders again.
            folder = FindFolder(folderName, folder);
            yield return GetViewModel(folder, folderName, i + 1 == pathParts.Length);
        }
    }

    public void OpenFolder(VaultFolderWrapper folder)
    {
        if (folder == null)
            return;
        
        var currentSelectedFolderGuid = foldersViewModel.SelectedFolder?.Guid;
        // The match is by Guid, so a different wrapper with the same Guid counts as already
        // selected.
        if (folder.Guid == currentSelectedFolderGuid)
        {
            foldersViewModel.ForceSelectFolder(folder);
        }
        else
        {
            foldersViewModel.SelectedFolder = folder;
        }
    }
    
    public IEnumerable<VaultFolderWrapper> GetFolderContent(VaultFolderWrapper folder)
    {
        // A null folder lists the folders whose ParentNode is null.
        return (folder != null
                ? (IEnumerable<VaultFolderWrapper>)folder.Children
                : foldersViewModel.Folders.Where(f => f.ParentNode == null))
            .OrderBy(r => r.Hrid);
    }

    private BreadcrumbViewModel GetViewModel(VaultFolderWrapper folder, string name, bool isLast)
    {
        if (folder == null)
            return new BreadcrumbViewModel(this, null, name);
        
        // A null Children collection counts as having no children.
        var hasChildren = folder.Children?.Count > 0;
        // Only a last segment with no children gets a plain breadcrumb; every other resolved
        // folder gets one with sub-items.
        var isFolder = isLast && !hasChildren;
        return isFolder 
            ? new BreadcrumbViewModel(this, folder, null) 
            : new BreadcrumbWithSubItemsViewModel(this, folder, hasChildren);
    }
    
    private VaultFolderWrapper FindFolder(string name, VaultFolderWrapper parent)
    {
        // A folder is top-level when its ParentGuid is empty or equals the "-TOP_NODE-" marker.
        var content = parent?.Children ?? foldersViewModel.Folders.Where(f => string.IsNullOrEmpty(f.ParentGuid) || f.ParentGuid == "-TOP_NODE-");
        // Exact Hrid match; with duplicate names, the first one wins.
        return content.FirstOrDefault(f => f.Hrid == name);
    }
}
