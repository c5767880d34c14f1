using System;
using Rt_EDMS;

namespace VaultExplorer.Common.NotificationEntities
{
    /// <summary>The kinds of the explorer's own notifications.</summary>
    public enum NotificationTypes
    {
        NotificationTypes_Gui,
        NotificationTypes_Vault,
    }

    /// <summary>
    /// A notification sent among the explorer's parts: its kind, a command and, for a vault
    /// notification, the vault, item and revision it is about.
    /// </summary>
    public class Notification : EventArgs
    {
        public Notification(NotificationTypes type)
        {
            Type = type;
        }

        public NotificationTypes Type { get; }

        public string Command { get; set; }

        public VaultNotification VaultNotification { get; } = new VaultNotification();
    }

    /// <summary>What a vault notification is about.</summary>
    public class VaultNotification
    {
        public IEDMS_Vault Vault { get; set; }

        public IULB_Item Item { get; set; }

        public IULB_ItemRevision Revision { get; set; }

        public object Context { get; set; }
    }

    /// <summary>
    /// A subscriber of the notification manager: each notification sent is raised as OnNotificationReceive.
    /// </summary>
    public class NotificationObserver
    {
        public event EventHandler<Notification> OnNotificationReceive;

        public void Receive(object sender, Notification notification) => OnNotificationReceive?.Invoke(sender, notification);
    }
}
