/*
 * Server module that reacts to host notifications by forwarding vault, portal and startup events
 * to SupplyChainEntry. Its constructor runs the one-time supply chain initialization, records the
 * current portal address and merges theme resources unless the product reports no GUI.
 * ReceiveNotification passes each notification through view, system, EDM and portal handlers in
 * turn and stops at the first one that handles it. The view handler sets the startup flag, and
 * until that flag is set the system and portal handlers ignore everything.
 */
using RT_ClientServerInterface;
using System.Runtime.InteropServices;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.EdpInteraction;
using DXP;
using DXPEnums;
using RT_SupplyChain;
using Melnotro.Controls.Wpf.Themes;

namespace Melnotro.Edp.SupplyChain.Plugin
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    internal sealed class PluginServerModule : ServerModule, ISupplyChainServer
    {
        public const string ServerModuleName = "Melnotro.Edp.SupplyChain";
        /// <summary>
        /// Set only when the startup-completed view notification arrives; it is never cleared
        /// again.
        /// </summary>
        private bool isStartupCompleted;
        /// <summary>
        /// Last seen portal address, compared on each portal connection notification so that
        /// address changes are reported only when the value really differs.
        /// </summary>
        private string portalAddress;

        public PluginServerModule(IClient client) : base(ServerModuleName)
        {
            // Guarded by a static flag, so constructing another module does not rebuild the supply
            // chain.
            SupplyChainInitialization.Run();
            portalAddress = GlobalVars.Portal.GetServerAddress();

            // WPF theme dictionaries are loaded only when the product does not report the NoGUI
            // feature, so a UI-less host skips them.
            if (client.ProductInfo().SupportsUIFeature("NoGUI", false) == false)
            {
                var resourceDictionary = GetResourceDictionaryByAssembly();
                ThemeManager.MergedDictionary(resourceDictionary);
            }
        }

        protected override IServerDocument NewDocumentInstance(string kind, string fileName)
        {
            return null; // We don't have any Documents managed by this Module - any embedded dlls etc are not listed as children of the Server Module in the Projects panel
        }

        /// <summary> Respond to incoming notifications </summary>
        public override void ReceiveNotification(INotification notification)
        {
            if (notification == null)
            {
                return;
            }

            // Order matters: each handler returns true when it consumed the notification and ends
            // the chain. The EDM vault-opened case is reached even before startup completes, while
            // system and portal cases need the startup flag.
            if (ProcessViewNotification(notification))
            {
                return;
            }

            if (ProcessSystemNotification(notification))
            {
                return;
            }

            if (ProcessEdmNotification(notification))
            {
                return;
            }

            ProcessPortalNotification(notification);
        }

        /// <summary>
        /// The force flag is true only for the system-notification cases (vault detached/added,
        /// user login changed); vault-opened and enterprise-server changes pass false.
        /// </summary>
        private static void OnVaultsUpdated(bool forceRefresh)
        {
            SupplyChainEntry.OnVaultsUpdated(forceRefresh);
        }

        private static System.Windows.ResourceDictionary GetResourceDictionaryByAssembly()
        {
            // The two dictionaries are merged in this order; for duplicate keys WPF lets the later
            // one, Default.xaml, win.
            return new System.Windows.ResourceDictionary
            {
                MergedDictionaries =
                {
                    ThemeManager.GetAssemblyDictionary("/Melnotro.Edp.SupplyChain.MelreRen;component/Resources.xaml"),
                    ThemeManager.GetAssemblyDictionary("/Melnotro.Edp.SupplyChain.MelreRen;component/Themes/Default.xaml")
                }
            };
        }

        private bool ProcessViewNotification(INotification notification)
        {
            // Statistics are reported here, once startup completes, because ReportStatistics reads
            // GlobalVars.ClientApi.
            if (notification is IViewNotification viewNotification && viewNotification.GetCode() == (int) ViewNotificationEnum.VNOTE_STARTUP_COMPLETED)
            {
                isStartupCompleted = true;

                // it's necessary to trigger this method here because it needs IClientAPI to be fully initialized;
                // otherwise GlobalVars.ClientApi is null and in turn such thing as an analytics monitor is inaccessible.
                SupplyChainEntry.ReportStatistics();
                return true;
            }
            return false;
        }

        private bool ProcessEdmNotification(INotification notification)
        {
            if (notification is IEDM_Notification edmNotification && edmNotification.GetCode() == (int) EDM_NotificationEnum.EDM_NOTE_VAULT_OPENED)
            {
                OnVaultsUpdated(false);
                return true;
            }
            return false;
        }

        private bool ProcessSystemNotification(INotification notification)
        {
            // Returning false rather than handling lets the chain continue to the next handler.
            if (!isStartupCompleted || notification is not ISystemNotification systemNotification)
            {
                return false;
            }

            // Any code other than the two listed cases falls through to default and returns false.
            switch ((SystemNotificationEnum) systemNotification.GetCode())
            {
                case SystemNotificationEnum.SYSNOTE_EDM_VAULT_DETACHED_ADDED:
                case SystemNotificationEnum.SYSNOTE_EDM_USER_LOGIN_CHANGED:
                    OnVaultsUpdated(true);
                    return true;
                default:
                    return false;
            }
        }

        private bool ProcessPortalNotification(INotification notification)
        {
            if (!isStartupCompleted || notification is not IPortalNotification portalNotification)
            {
                return false;
            }

            // Connection success and failure both go through OnPortalConnectionNotification with
            // the matching flag; server-list changes trigger a non-forced vault update.
            switch ((PortalNotificationEnum) portalNotification.GetCode())
            {
                case PortalNotificationEnum.AP_NOTE_PORTAL_CONNECTION_SUCCEEDED:
                    OnPortalConnectionNotification(true);
                    return true;
                case PortalNotificationEnum.AP_NOTE_PORTAL_CONNECTION_FAILED:
                    OnPortalConnectionNotification(false);
                    return true;
                case PortalNotificationEnum.AP_NOTE_PORTAL_USER_ENTERPRISE_SERVERS_CHANGED:
                    OnVaultsUpdated(false);
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Example: stored address "a" and current "b" update the field, report the new address,
        /// then report the connection state. If both are "a", only the connection state is
        /// reported.
        /// </summary>
        private void OnPortalConnectionNotification(bool isConnected)
        {
            var currentPortalAddress = GlobalVars.Portal.GetServerAddress();
            if (portalAddress != currentPortalAddress)
            {
                portalAddress = currentPortalAddress;
                SupplyChainEntry.OnPortalAddressUpdated(currentPortalAddress);
            }
            SupplyChainEntry.OnPortalConnectionUpdated(isConnected);
        }

        /// <summary>
        /// Returns a new wrapper on every call, each sharing the one PartManager held by
        /// SupplyChainEntry.Instance.
        /// </summary>
        public ISupplyChainManager GetSupplyChainManager()
        {
            return new SupplyChainManager(SupplyChainEntry.Instance.PartManager);
        }
    }
}
