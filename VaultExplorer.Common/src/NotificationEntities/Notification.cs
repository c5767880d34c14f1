using System;
using Rt_EDMS;

namespace VaultExplorer.Common.NotificationEntities
{
    /// <summary>The kinds of the explorer's own notifications.</summary>
    public enum NotificationTypes
    {
        NotificationTypes_Gui,
        NotificationTypes_Vault,
        // The server's setup changed (a server connected or disconnected; 321's main view).
        ServerSetupChanged,
        // The explorer's presenter's (317): a revision selected, a refresh, the top level shown, a
        // revision checked out, folders to read again.
        Select,
        Refresh,
        TopLevel,
        CheckedOut,
        AddFolderListToForceRefresh,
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

        public IEDM_AsyncContext Context { get; set; }

        /// <summary>What the notification carries on for the revision's details (the aspects' parameters).</summary>
        public object Parameters { get; set; }
    }

    /// <summary>
    /// A subscriber of the notification manager: each notification sent is raised as OnNotificationReceive.
    /// </summary>
    public class NotificationObserver
    {
        public event EventHandler<Notification> OnNotificationReceive;

        public void Receive(object sender, Notification notification) => OnNotificationReceive?.Invoke(sender, notification);
    }

    /// <summary>
    /// The host's notification codes the explorer's main view follows (321), by the host's ids of the
    /// same meaning: a design server user's login and logout (the server's disconnection), the
    /// vaults' changes; the connection's state and the modules a document view offers as 051 numbers them.
    /// </summary>
    public static class NotificationCodes
    {
        public const int SessionLogin = RT_ClientServerInterface.Consts.cDXPServerUserLoggedIn;
        public const int SessionLogout = RT_ClientServerInterface.Consts.cDXPServerDisconnected;
        public const int EDMConnectionStateChanged = DXP.NotificationCode.EDMNotificationCode.ConnectionStateChanged;
        public const int EDMVaultChanged = RT_ClientServerInterface.Consts.cEDM_Notification_VaultsChanged;
        public const int DocumentViewAvailableModulesChanged = DXP.NotificationCode.DocumentNotificationCode.ViewAvailableModulesChanged;
    }
}
