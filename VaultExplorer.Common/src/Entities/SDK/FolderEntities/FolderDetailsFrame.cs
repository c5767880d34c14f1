/*
 * Lets a folder's aspects pull the explorer's current state on demand. Each selection or
 * browse-options getter raises its event first and then returns the matching property, so a
 * handler must assign that property synchronously inside the event. With no handler, a getter
 * returns whatever was last assigned, which is null or default at first. Notifications go one of
 * two ways: up to a manager that must be set beforehand, or out to the OnNotification subscribers.
 */
using System;
using Rt_EDMS;
using VaultExplorer.Aspect.Interfaces;
using VaultExplorer.Common.Interfaces;

namespace VaultExplorer.Common.Entities.SDK.FolderEntities
{
    /// <summary>
    /// The frame a folder's aspects are shown in, as the explorer's presenter keeps it: the content
    /// type filter and whether placing is allowed, the browse options and the selection, each asked
    /// of the presenter (an event) when read, and the aspects' notifications taken to its manager.
    /// </summary>
    public class FolderDetailsFrame : IFolderDetailsFrame
    {
        /// <summary>
        /// Never null: it starts empty and the setter turns a null into empty, so readers can
        /// compare it without a null check.
        /// </summary>
        private string contentTypeFilter = string.Empty;
        /// <summary>
        /// Placing is allowed until SetAllowPlace(false) is called.
        /// </summary>
        private bool allowPlace = true;
        /// <summary>
        /// Null until SetNotificationManager runs; TransmitToManager does nothing while it is null.
        /// </summary>
        private IVEN_Manager notificationManager;

        public event EventHandler OnGetBrowseData;

        public event EventHandler OnGetSelectedItems;

        public event EventHandler OnGetSelectedItem;

        public event EventHandler OnGetSelectedItemRevisions;

        public event EventHandler OnGetSelectedRevision;

        public event EventHandler<IVaultExplorerNotification> OnNotification;

        public TBrowseItemsOptionSet BrowseItemsOptionSet { get; set; }

        public rt_basic.IInterfaceList SelectedItems { get; set; }

        public IULB_Item SelectedItem { get; set; }

        public rt_basic.IInterfaceList SelectedItemRevisions { get; set; }

        public IULB_ItemRevision SelectedRevision { get; set; }

        public string GetContentTypeFilter() => contentTypeFilter;

        public void SetContentTypeFilter(string value) => contentTypeFilter = value ?? string.Empty;

        public bool GetAllowPlace() => allowPlace;

        public void SetAllowPlace(bool value) => allowPlace = value;

        public TBrowseItemsOptionSet GetBrowseItemsOptionSet()
        {
            // The event is raised before the read so the handler can refresh BrowseItemsOptionSet;
            // swapping these lines would return the stale value.
            OnGetBrowseData?.Invoke(this, EventArgs.Empty);
            return BrowseItemsOptionSet;
        }

        public rt_basic.IInterfaceList GetSelectedItems()
        {
            OnGetSelectedItems?.Invoke(this, EventArgs.Empty);
            return SelectedItems;
        }

        public IULB_Item GetSelectedItem()
        {
            OnGetSelectedItem?.Invoke(this, EventArgs.Empty);
            return SelectedItem;
        }

        public rt_basic.IInterfaceList GetSelectedItemRevisions()
        {
            OnGetSelectedItemRevisions?.Invoke(this, EventArgs.Empty);
            return SelectedItemRevisions;
        }

        public IULB_ItemRevision GetSelectedRevision()
        {
            OnGetSelectedRevision?.Invoke(this, EventArgs.Empty);
            return SelectedRevision;
        }

        public void SetNotificationManager(IVEN_Manager argNotificationManager) => notificationManager = argNotificationManager;

        public void TransmitToManager(IVaultExplorerNotification argNotification) => notificationManager?.ReceiveNotification(argNotification);

        public void TransmitToSubscribers(IVaultExplorerNotification argNotification) => OnNotification?.Invoke(this, argNotification);
    }
}
