/*
 * Holds per-vault explorer state in memory only, in three dictionaries keyed case-insensitively by
 * vault GUID, plus static last-vault and last-state values shared by every caller. The Save
 * overloads write the folder, revision and expanded-folder records. The getters read them back and
 * give empty results for an unknown or null vault. Saving a folder also sets LastVaultGuid, which
 * GetVault falls back to when no GUID is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rt_EDMS;
using VaultExplorer.Common.Interfaces.Services;
using VaultExplorer.Common.Interfaces.UI;
using VaultExplorer.Common.Managers;

namespace VaultExplorer.Source_Code.Managers
{
    /// <summary>
    /// The user's state in the explorer while the program runs (no file of it is in the tree): the
    /// vault last used and the state last saved, and per vault the folder and revision last
    /// selected and the folders expanded in the tree. A vault is found by its GUID among the
    /// installed ones; with no GUID, the last one used, else the enterprise vault.
    /// </summary>
    public sealed class UserStateManager : IUserVaultPreferencesService
    {
        private readonly Dictionary<string, string> lastFolders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, string> lastRevisions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, HashSet<string>> expanded = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);

        public static UserStateManager Instance { get; } = new UserStateManager();

        public static string LastVaultGuid { get; set; }

        public static IEDM_AsyncContext LastSavedState { get; set; }

        public static IEDMS_Vault GetVault(string vaultGuid)
        {
            // With a GUID given, only that vault is looked up and a miss yields null. With none,
            // LastVaultGuid is tried, and the enterprise vault is returned when it is unset or not
            // found.
            var guid = string.IsNullOrWhiteSpace(vaultGuid) ? LastVaultGuid : vaultGuid;
            return (string.IsNullOrWhiteSpace(guid) ? null : VaultManager.Instance.GetVault(guid))
                   ?? (string.IsNullOrWhiteSpace(vaultGuid) ? VaultExplorer.Common.Utils.EDMS.GetEnterpriseVault() : null);
        }

        IEDMS_Vault IUserVaultPreferencesService.GetVault(string vaultGuid) => GetVault(vaultGuid);

        /// <summary>
        /// The stored value can itself be null, since Save keeps whatever folder GUID it is handed.
        /// </summary>
        public string GetFolderGuid(string vaultGuid) =>
            vaultGuid != null && lastFolders.TryGetValue(vaultGuid, out var folder) ? folder : string.Empty;

        public string GetFolderId(IEDM_AsyncContext context, bool useParentFolder)
        {
            if (context == null)
                return string.Empty;
            // The focus folder wins; the parent folder is read only when the focus folder is blank
            // and useParentFolder is set.
            var folder = context.GetParameter("Nav_FocusFolderGUID", string.Empty);
            return string.IsNullOrWhiteSpace(folder) && useParentFolder ? context.GetParameter("Nav_ParentFolderGUID", string.Empty) : folder;
        }

        /// <summary>
        /// ToList hands out a copy, so callers cannot change the stored set.
        /// </summary>
        public List<string> GetAllExpandedFolderGuids(string vaultGuid) =>
            vaultGuid != null && expanded.TryGetValue(vaultGuid, out var set) ? set.ToList() : new List<string>();

        public void Save(string vaultGuid, string folderGuid)
        {
            if (vaultGuid == null)
                return;
            LastVaultGuid = vaultGuid;
            lastFolders[vaultGuid] = folderGuid;
        }

        /// <summary>Keeps the folder (when given) and the revision last selected in the vault.</summary>
        public void Save(string vaultGuid, string folderGuid, string revisionGuid)
        {
            if (vaultGuid == null)
                return;
            // A blank folder leaves both the stored folder and LastVaultGuid as they were, while
            // the revision is always overwritten, even with null.
            if (!string.IsNullOrEmpty(folderGuid))
                Save(vaultGuid, folderGuid);
            lastRevisions[vaultGuid] = revisionGuid;
        }

        public void Save(string vaultGuid, ITreeNode node)
        {
            // The type pattern also rejects a null node; a node whose Tag is not a folder changes
            // nothing.
            if (vaultGuid == null || !(node?.Tag is IULB_Folder folder))
                return;
            var set = Expanded(vaultGuid);
            if (node.Expanded)
                set.Add(folder.GetGUID());
            else
                set.Remove(folder.GetGUID());
        }

        public void Save(string vaultGuid, IEnumerable<ITreeNode> nodes)
        {
            if (vaultGuid == null)
                return;
            var set = Expanded(vaultGuid);
            // Clearing first makes the set mirror exactly the expanded folders under the given
            // roots, so collapsed or vanished folders drop out.
            set.Clear();
            foreach (var node in nodes)
            {
                foreach (var each in Walk(node))
                {
                    if (each.Expanded && each.Tag is IULB_Folder folder)
                        set.Add(folder.GetGUID());
                }
            }
        }

        /// <summary>
        /// Pre-order walk: the node itself, then each child subtree in order, with one nested
        /// iterator per level of depth.
        /// </summary>
        private static IEnumerable<ITreeNode> Walk(ITreeNode node)
        {
            yield return node;
            foreach (var child in node.Nodes.SelectMany(Walk))
                yield return child;
        }

        private HashSet<string> Expanded(string vaultGuid)
        {
            if (!expanded.TryGetValue(vaultGuid, out var set))
                expanded[vaultGuid] = set = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            return set;
        }
    }
}
