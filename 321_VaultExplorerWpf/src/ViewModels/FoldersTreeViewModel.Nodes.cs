using System;
using System.Collections.Generic;
using System.Linq;
using VaultExplorer.Common.Classes;
using VaultExplorer.Wpf.Extensions;

namespace VaultExplorer.Wpf.ViewModels
{
    /// <summary>
    /// The tree's nodes (the half of the view model no file held, written from its callers): Folders
    /// is the flat list of all nodes, each linked to its parent node and its parent's children; a
    /// node's location is its path of names from the top.
    /// </summary>
    public partial class FoldersTreeViewModel
    {
        private static VaultFolderWrapper FindFolder(IEnumerable<VaultFolderWrapper> folders, string guid)
        {
            return string.IsNullOrWhiteSpace(guid)
                ? null
                : folders.FirstOrDefault(f => string.Equals(f.Guid, guid, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Adds count vault folders (the i-th given by getFolder) as nodes: under the parent node when
        /// one is given, else under the node of each folder's parent folder (the top node, when shown,
        /// for a folder without one). A folder already in the tree is not added again. The nodes the
        /// user left expanded in this vault are expanded.
        /// </summary>
        private void LoadFromFolder(int count, Func<int, IULB_Folder> getFolder, VaultFolderWrapper parent, IEDMS_Vault vault)
        {
            UpdateContainerCapacity(Folders, Folders.Count + count);
            var expanded = userStateManager != null && vault != null
                ? new HashSet<string>(userStateManager.GetAllExpandedFolderGuids(vault.GetVaultGUID()) ?? new List<string>(), StringComparer.OrdinalIgnoreCase)
                : new HashSet<string>();
            var added = new List<VaultFolderWrapper>();
            for (var i = 0; i < count; i++)
            {
                var folder = getFolder(i);
                if (folder == null || FindFolder(Folders, folder.GetGUID()) != null)
                {
                    continue;
                }

                var node = new VaultFolderWrapper(folder) { Expanded = expanded.Contains(folder.GetGUID()) };
                added.Add(node);
                Folders.Add(node);
            }

            foreach (var node in added)
            {
                var parentNode = parent ?? FindFolder(Folders, node.ParentGuid) ?? (ShowTopNode ? rootFolder : null);
                node.ParentNode = parentNode;
                parentNode?.Children.Add(node);
            }

            foreach (var node in added.Where(n => n.ParentNode == null || !added.Contains(n.ParentNode)))
            {
                SetLocations(node);
            }
        }

        private void SetLocations(VaultFolderWrapper node)
        {
            foreach (VaultFolderWrapper child in node.EnumerateSubTree())
            {
                child.Location = GetFolderLocation(child.ParentNode as VaultFolderWrapper, child.Hrid);
            }
        }

        /// <summary>Shows a plug-in's virtual folder with its current name, registering it when the tree has none.</summary>
        public void RefreshTreeNode(VaultExplorer.Common.Interfaces.IPluginVirtualFolder plugin)
        {
            var node = FindFolder(Folders, plugin.ID);
            if (node == null)
            {
                RegisterVirtualFolder(plugin.DisplayNameTreeNode, plugin.ID, plugin.ImageTreeNode, plugin.DisplayFirst);
                return;
            }

            node.Folder.SetHRID(plugin.DisplayNameTreeNode);
            node.Update(node.Folder);
        }

        /// <summary>A folder may be dropped on another real folder it does not hold, when both can be changed.</summary>
        private bool CanDragFolder(VaultFolderWrapper dragged, VaultFolderWrapper target)
        {
            if (target == null || dragged == target || dragged.IsVirtual || target.IsVirtual)
            {
                return false;
            }

            if (dragged.EnumerateSubTree().Contains(target))
            {
                return false;
            }

            return dragged.Folder.GetCanUpdate() && (target == rootFolder || target.Folder.GetCanUpdate());
        }

        /// <summary>Puts the top node first, over the folders that have no parent.</summary>
        private void AppendRootNode()
        {
            if (CurrentVault == null)
            {
                return;
            }

            var root = GetRootFolder();
            if (Folders.Contains(root))
            {
                return;
            }

            foreach (var folder in Folders.Where(f => f.ParentNode == null).ToList())
            {
                folder.ParentNode = root;
                root.Children.Add(folder);
            }

            Folders.Insert(0, root);
        }

        /// <summary>Takes the top node away; its children become top-level folders again.</summary>
        private void RemoveRootNode()
        {
            if (rootFolder == null || !Folders.Remove(rootFolder))
            {
                return;
            }

            foreach (var folder in rootFolder.Children)
            {
                folder.ParentNode = null;
            }

            rootFolder.Children.Clear();
        }
    }
}
