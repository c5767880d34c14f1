using System;
using System.Collections.Generic;
using System.Linq;
using DXP;
using Rt_EDMS;
using VaultExplorer.Common.Wpf.ViewModels;
using VaultExplorer.Common.Wpf.Views;

namespace VaultExplorer.Common.Wpf.Services.Deletion
{
    /// <summary>What a hierarchical delete removes: a folder's components (or an item).</summary>
    public enum THierarchicalDeleteTargetType
    {
        Folder,
        Item
    }

    /// <summary>One target of a hierarchical delete: its GUID and kind.</summary>
    public class THierarchicalDeleteTarget
    {
        public string GUID { get; set; }

        public THierarchicalDeleteTargetType Type { get; set; }
    }

    /// <summary>
    /// Removes the components of folders (or items) from the vault, telling its view model of each
    /// step; its dialog shows the progress.
    /// </summary>
    public class HierarchicalDeleteManager
    {
        private readonly IEDMS_Vault vault;
        private readonly HierarchicDeleteViewModel viewModel;
        private readonly HierarchicDeleteDialog dialog;

        public HierarchicalDeleteManager(IEDMS_Vault vault, HierarchicDeleteViewModel viewModel, HierarchicDeleteDialog dialog)
        {
            this.vault = vault;
            this.viewModel = viewModel;
            this.dialog = dialog;
        }

        /// <summary>
        /// The items of each folder target and each item target, deleted by the vault; each failure
        /// is reported on the view model. The dialog shows while it runs.
        /// </summary>
        public void RemoveComponents(IList<THierarchicalDeleteTarget> targets)
        {
            var itemGuids = new List<string>();
            foreach (var target in targets)
            {
                if (target.Type == THierarchicalDeleteTargetType.Item)
                {
                    itemGuids.Add(target.GUID);
                    continue;
                }

                var items = DXP.IEDMS_VaultHelper.GetItemsPerPageForFolder(vault, target.GUID, string.Empty, string.Empty, string.Empty, string.Empty,
                    new TEDMS_GetOptions(), new TEDMS_VaultFlags(TEDMS_VaultFlag.edmsWait), null, null, 0, 0);
                var list = DXP.IULB_ItemsResultHelper.GetItems(items);
                for (var i = 0; list != null && i < DXP.EdmsExtensions.GetCount(list); i++)
                {
                    if (DXP.EdmsExtensions.Get(list, i) is IULB_Item item)
                    {
                        itemGuids.Add(item.GetGUID());
                    }
                }
            }

            viewModel.Start(itemGuids.Count);
            dialog?.Show();
            foreach (var guid in itemGuids.Distinct(StringComparer.OrdinalIgnoreCase))
            {
                var result = vault.DeleteItems(guid, new TEDMS_VaultFlags(TEDMS_VaultFlag.edmsWait));
                result.WaitUntilDone();
                var outcome = result.GetResult();
                viewModel.Done(guid, outcome != null && outcome.GetSuccess() ? null : outcome?.GetMessage() ?? "not deleted");
            }

            viewModel.IsFinished = true;
        }
    }
}
