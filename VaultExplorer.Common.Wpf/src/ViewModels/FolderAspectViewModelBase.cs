using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using System.Windows;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.ColumnSettings;
using Melnotro.Edp.Classes.Utils;
using Rt_EDesignData;
using Rt_EDMS;
using VaultExplorer.Common.Entities.SDK;
using VaultExplorer.Common.Interfaces;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.NotificationEntities;
using VaultExplorer.Common.Utils;
using VaultExplorer.Common.Wpf.Classes;

namespace VaultExplorer.Common.Wpf.ViewModels
{
    /// <summary>
    /// The view model of a folder aspect (a tab of the selected folder's details): the vault, folder and
    /// request context the explorer hands it, the frame it is shown in, the vault requests it has
    /// running; the subclass lists the folder's items and tells which are selected.
    /// </summary>
    public abstract class FolderAspectViewModelBase : AspectViewModelBase, IPartImportsSatisfiedNotification
    {
        public IEDMS_Vault Vault { get; private set; }

        public IULB_Folder Folder { get; private set; }

        /// <summary>The context of the explorer's last request (its navigation and show options).</summary>
        public IEDM_AsyncContext Context { get; private set; }

        public IFolderDetailsFrame FolderDetailsFrame { get; set; }

        /// <summary>The aspect's name (the aspect GUID its factory was asked for).</summary>
        public string AspectName { get; set; }

        /// <summary>Busy while the grid's columns are being rebuilt (their changes are not the user's).</summary>
        protected BusyMonitor ColumnsUpdateMonitor { get; } = new BusyMonitor();

        /// <summary>Whether the explorer lets the user place the selection (a design is open).</summary>
        public bool AllowPlace => FolderDetailsFrame?.GetAllowPlace() ?? false;

        /// <summary>The revision the explorer navigates to (its context's focus); empty when none.</summary>
        public static string GetFocusedRevisionID(IEDM_AsyncContext context) => context?.GetParameter("Nav_FocusRevisionGUID", string.Empty) ?? string.Empty;

        /// <summary>The item the explorer navigates to (its context's focus); empty when none.</summary>
        public static string GetFocusedItemID(IEDM_AsyncContext context) => context?.GetParameter("Nav_FocusItemGUID", string.Empty) ?? string.Empty;

        /// <summary>Whether the explorer navigates to one item (the folder shows only the focused item).</summary>
        protected static bool IsNavigationOptionFilteredSet(IEDM_AsyncContext context) => context?.GetParameter("Nav_Filtered", string.Empty) == bool.TrueString;

        /// <summary>Whether the action changed an item or a revision's data (the schedule assignment does not).</summary>
        protected static bool IsVaultItemOrRevisionChanged(TVaultActionNotification action) => action != TVaultActionNotification.VaultActionRevisionAssignSchedule;

        /// <summary>Whether revisions in the planned (initial) state are left out: unless hidden items are shown, or the caller includes them.</summary>
        protected bool NeedExcludePlannedRevisions(bool includePlanned) => !includePlanned && !(Context?.GetShowFolderOptions().HiddenItems ?? false);

        /// <summary>Tells the explorer the selection's item and revision (its details show them).</summary>
        protected void SendNotificationFolderSelected(IULB_Item item, IULB_ItemRevision revision)
        {
            var notification = NotificationManager.Instance.CreateNotification(NotificationTypes.NotificationTypes_Vault);
            notification.VaultNotification.Vault = Vault;
            notification.VaultNotification.Item = item;
            notification.VaultNotification.Revision = revision;
            notification.VaultNotification.Context = Context;
            NotificationManager.Instance.SendNotification(notification);
        }

        /// <summary>Tells the explorer the folder was loaded with nothing to select.</summary>
        protected void SendNotificationEmptyFolderLoaded() => SendNotificationFolderSelected(null, null);

        /// <summary>The grid's column chooser.</summary>
        protected void ShowSelectColumnsPopup(Point screenPosition) => SelectColumnsImpl();

        /// <summary>The host's items popup of the selection, with its export.</summary>
        protected void ShowExportDataPopup(Point screenPosition, bool addNavigateToItem = false) => ExportDataImpl(screenPosition, addNavigateToItem);

        /// <summary>The host's items popup of the folder with nothing selected (its entries that add items).</summary>
        protected void ShowAddNewItemPopup(Point screenPosition, bool addNavigateToItem = false) => ShowAddNewItemPopupImpl(screenPosition, addNavigateToItem);

        /// <summary>The host clones the selected revision (a new item of it, edited).</summary>
        protected void DoCloneItemRevision(object parameter)
        {
            var revision = GetSelectedNativeRevision();
            if (revision != null && DXP.GlobalVars.EDesignData is IEDesignData_VaultAspectItemsPopup popup && popup.CanCloneItemRevision(Vault, Folder, revision))
                popup.CloneItemRevision(Vault, Folder, GetSelectedNativeItem(), revision);
        }

        /// <summary>The host places the selected revision in the document being edited.</summary>
        protected void DoPlaceSelection(object parameter)
        {
            var revision = GetSelectedNativeRevision();
            if (revision != null && AllowPlace && DXP.GlobalVars.EDesignData is IEDesignData_VaultAspectItemsPopup popup)
                popup.PlaceItemRevision(Vault, revision);
        }

        /// <summary>Called once the composition has filled the view model's imports.</summary>
        public virtual void OnSatisfyImports()
        {
        }

        void IPartImportsSatisfiedNotification.OnImportsSatisfied() => OnSatisfyImports();

        /// <summary>The explorer selected a folder: the aspect lists its items.</summary>
        public virtual Task SetState(IEDMS_Vault vault, IULB_Folder folder, IEDM_AsyncContext context)
        {
            Vault = vault;
            Folder = folder;
            Context = context;
            return Task.CompletedTask;
        }

        /// <summary>A vault action changed the folder's items.</summary>
        public virtual Task Reload(object notification) => Reload();

        public virtual Task Reload() => Task.CompletedTask;

        public virtual void Refresh()
        {
        }

        /// <summary>Items were deleted (the notification names them).</summary>
        public virtual void ProcessDeleteItems(object argNotification)
        {
        }

        public abstract SafeInterfaceList GetNativeItems();

        public abstract SafeInterfaceList GetNativeRevisions();

        public abstract IULB_Item GetSelectedNativeItem();

        public abstract IULB_ItemRevision GetSelectedNativeRevision();

        public virtual IULB_ItemRevision GetRevisionFromItem(object item) => null;

        protected virtual void SelectColumnsImpl()
        {
        }

        protected virtual void PersistChangedColumnsImpl(IEnumerable<ColumnVisibilityViewModel> orderedColumns)
        {
        }

        protected virtual void DoProcessSelectionChanged(GridCommandParameterBase parameter)
        {
        }

        protected virtual IEDMS_GridDataProvider CreateAndInitExportDataProvider() => null;

        protected virtual void ShowAddNewItemPopupImpl(Point screenPosition, bool addNavigateToItem) =>
            ShowItemsPopup(screenPosition, addNavigateToItem, new SafeInterfaceList(), new SafeInterfaceList(), null);

        protected virtual void ExportDataImpl(Point screenPosition, bool addNavigateToItem) =>
            ShowItemsPopup(screenPosition, addNavigateToItem, GetNativeItems(), GetNativeRevisions(), CreateAndInitExportDataProvider());

        private void ShowItemsPopup(Point screenPosition, bool addNavigateToItem, SafeInterfaceList items, SafeInterfaceList revisions, IEDMS_GridDataProvider dataProvider)
        {
            if (Vault == null || !(DXP.GlobalVars.EDesignData is IEDesignData_VaultAspectItemsPopup popup))
                return;
            if (addNavigateToItem && GetSelectedNativeItem() is IULB_Item item)
                popup.AddMenuItem(new MenuItemAdapter(string.Format(Properties.Resources.Text_NavigateTo, item.GetHRID()), (sender, e) => DoNavigateTo(null)));
            popup.ShowItemsPopup(Vault, Folder, items, revisions, dataProvider, (int)screenPosition.X, (int)screenPosition.Y);
        }

        /// <summary>Navigates the explorer to the vault, item and revision the selection names.</summary>
        public void DoNavigateTo(object args)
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
