using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Melnotro.Controls.Wpf.ColumnSettings;
using Rt_EDMS;
using DXP;
using Rt_EDesignData;
using VaultExplorer.Common.Services;
using VaultExplorer.Common.Wpf.Classes;

namespace VaultExplorer.Common.Wpf.ViewModels
{
    /// <summary>
    /// A revision aspect that lists rows in a grid: its columns shown as the user chose them last (kept
    /// per grid while the program runs, else its default columns), the column chooser, the export and
    /// navigation to a row's revision.
    /// </summary>
    public abstract class RevisionAspectGridViewModelBase : RevisionAspectViewModelBase
    {
        /// <summary>The key the grid's chosen columns are kept under.</summary>
        protected abstract string ColumnsSettingsKeyForItems { get; }

        /// <summary>The columns (field names) shown until the user chooses.</summary>
        protected abstract IList<string> ColumnsDefaultNames { get; }

        /// <summary>Shows the chosen columns (in their chosen order), hides the others.</summary>
        protected void ApplyColumnsVisibilityPreferencesCore(IEnumerable<ColumnVisibilityViewModel> columns)
        {
            var visible = UserPreferencesService.GetVisibleColumns(string.Empty, ColumnsSettingsKeyForItems, Vault, ColumnsDefaultNames).ToList();
            foreach (var column in columns)
            {
                column.VisibleIndex = visible.IndexOf(column.FieldName);
                column.Visible = column.VisibleIndex >= 0;
            }
        }

        /// <summary>The column chooser over the columns; the user's choice is kept and shown.</summary>
        protected void SelectColumnsCore(IEnumerable<ColumnVisibilityViewModel> columns)
        {
            var ordered = columns.OrderBy(column => column).ToList();
            if (!ColumnsConfigurationService.ConfigureSelectedColumns(ordered, Vault))
                return;
            UserPreferencesService.SetVisibleColumns(string.Empty, ColumnsSettingsKeyForItems, ordered.Where(column => column.Visible).Select(column => column.FieldName));
            ApplyColumnsVisibilityPreferencesCore(ordered);
        }

        protected virtual void SelectColumnsImpl()
        {
        }

        protected void ShowSelectColumnsPopup(Point screenPosition) => SelectColumnsImpl();

        protected virtual IEDMS_GridDataProvider CreateAndInitExportDataProvider() => null;

        /// <summary>The host's items popup, for the entries of a new popup (null without one).</summary>
        protected IEDesignData_VaultAspectItemsPopup CreateNewPopup() => DXP.GlobalVars.EDesignData as IEDesignData_VaultAspectItemsPopup;

        /// <summary>Adds the popup's entry that navigates the explorer to the selected row's item.</summary>
        protected void AddNavigateToMenuItemToPopup(IEDesignData_VaultAspectItemsPopup popup, string itemName) =>
            popup?.AddMenuItem(new Entities.SDK.MenuItemAdapter(string.Format(Properties.Resources.Text_NavigateTo, itemName), (sender, e) => DoNavigateTo(null)));

        /// <summary>Shows the items popup of the items and revisions (with the grid's export) at the screen position.</summary>
        protected void ShowPopupExCore(Point screenPosition, IEDesignData_VaultAspectItemsPopup popup, IEDMS_GridDataProvider dataProvider, IEDMS_Vault vault,
            IULB_Folder folder, rt_basic.IInterfaceList items, rt_basic.IInterfaceList revisions, bool addNavigateToItem)
        {
            if (popup == null)
                return;
            if (addNavigateToItem && items?.GetCount() > 0 && items.Get(0) is IULB_Item item)
                AddNavigateToMenuItemToPopup(popup, item.GetHRID());
            popup.ShowItemsPopup(vault, folder, items, revisions, dataProvider, (int)screenPosition.X, (int)screenPosition.Y);
        }

        /// <summary>Navigates the explorer to the vault, item and revision of the selected row.</summary>
        public virtual void DoNavigateTo(object args)
        {
            if (GetItemNavigateToIDs(out var vaultID, out var itemID, out var revisionID))
                ExplorerNavigation.NavigateTo(vaultID, itemID, revisionID);
        }

        protected virtual bool GetItemNavigateToIDs(out string vaultID, out string itemID, out string revisionID)
        {
            vaultID = itemID = revisionID = string.Empty;
            return false;
        }
    }
}
