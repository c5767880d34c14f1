using System;
using System.Collections.Generic;
using System.Linq;
using DXP;
using Rt_EDMS;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.Interfaces.UI;

namespace VaultExplorer.Common.Managers
{
    /// <summary>Moves folders under another folder (the top for none) and items into a folder, in the vault.</summary>
    public static class VaultItemsMoveManager
    {
        /// <summary>
        /// Gives the nodes' folders the target as their parent and updates them in the vault; when it
        /// succeeds, the tree moves its nodes (moveNodes, with the target's GUID). A failure is shown
        /// (each folder by the field named, its HRID).
        /// </summary>
        public static void ExecuteMoveNodes(IULB_Folder target, IList<ITreeNode> nodes, IEDMS_Vault vault, string nameField, Action<IList<ITreeNode>, string> moveNodes)
        {
            var targetGuid = target?.GetGUID() ?? string.Empty;
            var folders = nodes.Select(n => n.Tag).OfType<IULB_Folder>()
                .Where(f => !string.Equals(f.GetGUID(), targetGuid, StringComparison.OrdinalIgnoreCase)).ToList();
            if (vault == null || folders.Count == 0)
            {
                return;
            }

            var movedFolders = vault.CreateInterfaceList();
            foreach (var folder in folders)
            {
                folder.SetParentFolderGUID(targetGuid);
                movedFolders.Add(folder);
            }

            var result = vault.UpdateFolders(movedFolders, new TEDMS_VaultFlags(TEDMS_VaultFlag.edmsWait), null, null);
            result.WaitUntilDone();
            var outcome = result.GetResult();
            if (outcome != null && !outcome.GetSuccess())
            {
                var names = string.Join(", ", folders.Select(f => nameField == "Hrid" ? f.GetHRID() : f.GetGUID()));
                MessageManager.Instance.ShowExtendedMessage("Move Folders", names, new[] { outcome.GetMessage() });
                return;
            }

            moveNodes(nodes, targetGuid);
        }

        /// <summary>Moves the items into the folder; a record for each item, in their order.</summary>
        public static IEDM_RecordResultList MoveItemsInVault(IList<ItemWrapper> items, string folderGuid, IEDMS_Vault vault)
        {
            var result = vault.MoveItems(string.Join("|", items.Select(i => i.GetItem().GetGUID())), folderGuid, new TEDMS_VaultFlags(TEDMS_VaultFlag.edmsWait));
            result.WaitUntilDone();
            return result.GetResult();
        }
    }
}
