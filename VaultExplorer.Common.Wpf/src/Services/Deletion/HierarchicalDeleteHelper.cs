using System.Collections.Generic;
using System.Linq;
using Rt_EDMS;
using VaultExplorer.Common.Utils;
using VaultExplorer.Common.Wpf.ViewModels;

namespace VaultExplorer.Common.Wpf.Services.Deletion
{
    /// <summary>
    /// The host's cascade delete of components (items or their revisions in a host list): asked of
    /// the user first when wanted, then each item deleted by the vault (HierarchicalDeleteManager).
    /// </summary>
    public class HierarchicalDeleteHelper
    {
        private readonly IEDMS_Vault vault;

        public HierarchicalDeleteHelper(IEDMS_Vault vault)
        {
            this.vault = vault;
        }

        /// <summary>Whether the components were deleted (false: no vault or components, or the user declined).</summary>
        public bool RemoveComponents(rt_basic.IInterfaceList components, bool askConfirmation)
        {
            var itemGuids = components.AsEnumerable<object>()
                .Select(c => c is IULB_Item item ? item.GetGUID() : (c as IULB_ItemRevision)?.GetItemGUID())
                .Where(guid => !string.IsNullOrEmpty(guid)).Distinct().ToList();
            if (vault == null || itemGuids.Count == 0)
                return false;
            if (askConfirmation && !EDMS.ShowConfirmYesNo($"Are you sure you want to delete {itemGuids.Count} component(s)?", "Confirm Delete"))
                return false;

            var viewModel = new HierarchicDeleteViewModel();
            new HierarchicalDeleteManager(vault, viewModel, null).RemoveComponents(
                itemGuids.Select(guid => new THierarchicalDeleteTarget { GUID = guid, Type = THierarchicalDeleteTargetType.Item }).ToList());
            return viewModel.Errors.Count == 0;
        }
    }
}
