/*
 * Maintains the list of item providers that callers can use. The local provider is added at
 * construction and is never removed. A server provider is added when a server connection succeeds,
 * and all non-local providers are removed on disconnect. Notifications from the injected service
 * arrive through weak event subscriptions, and item release, deletion and document activation are
 * passed on to the first non-local provider in the list. Server providers are cached per vault
 * GUID, so reconnecting to the same vault reuses the existing provider. Each connect or disconnect
 * is announced through AvailableDataProvidersListUpdated.
 */
using Melnotro.DesignReuse.Contracts;
using Melnotro.DesignReuse.Contracts.Enums;
using Melnotro.DesignReuse.Contracts.Events;
using Melnotro.DesignReuse.Contracts.Interfaces;
using Melnotro.DesignReuse.Contracts.Interfaces.DataProviders;
using Melnotro.DesignReuse.Contracts.Interfaces.Services;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Melnotro.DesignReuse.DataProvider.DataProviders
{
    public class ReuseItemsProvidersManager : IReuseItemsProvidersManager
    {
        /// <summary>
        /// Providers created so far, keyed by vault GUID. Entries are never removed, so a provider
        /// survives a disconnect and is reused on the next connect to that vault.
        /// </summary>
        private readonly ConcurrentDictionary<string, IReuseItemsProvider> knownServerProviders =
            new ConcurrentDictionary<string, IReuseItemsProvider>();

        public ReuseItemsProvidersManager(INotificationService notificationService)
        {
            AvailableDataProviders = new List<IReuseItemsProvider>();

            // Weak subscriptions let the service hold these handlers without keeping the manager
            // alive. The events are matched by their string names, so those names must match the
            // service's event names exactly.
            WeakEventManager<INotificationService, ConnectionChangedEventArgs>.AddHandler(notificationService,
                "ServerConnectionChanged", NotificationService_ServerConnectionChanged);
            WeakEventManager<INotificationService, ReuseItemChangedEventArgs>.AddHandler(notificationService,
                "ItemReleased", NotificationService_ReuseItemReleased);
            WeakEventManager<INotificationService, ReuseItemChangedEventArgs>.AddHandler(notificationService,
                "ItemsDeleted", NotificationService_ItemsDeleted);
            WeakEventManager<INotificationService, EventArgs>.AddHandler(notificationService,
                "DocumentActivating", NotificationService_DocumentActivating);

            IReuseItemsProvider itemsLocalProvider = ReuseItemsDataProviderFactory.CreateLocalProvider();
            AvailableDataProviders.Add(itemsLocalProvider);
        }

        /// <summary>
        /// Only the first non-local provider is told. With no server provider in the list, this
        /// does nothing.
        /// </summary>
        private void NotificationService_DocumentActivating(object sender, EventArgs e)
        {
            AvailableDataProviders.FirstOrDefault(p => p.ConnectionType != ConnectionType.Local)?
                .RaiseReuseItemsChanged(e);
        }

        private void NotificationService_ItemsDeleted(object sender, ReuseItemChangedEventArgs e)
        {
            if (e.ItemsGuids?.Length > 0)
            {
                IReuseItemsProvider provider = AvailableDataProviders.FirstOrDefault(p => p.ConnectionType != ConnectionType.Local);
                if (null == provider)
                {
                    return;
                }

                // Forwards the deletion only when at least one deleted GUID belongs to an item the
                // server provider currently holds. Items that are not IServerObject take no part
                // in the comparison.
                if (provider.ReuseItems.OfType<IServerObject>().Select(i => i.ItemGuid).Intersect(e.ItemsGuids).Any())
                {
                    provider.RaiseReuseItemChanged(e);
                }
            }
        }

        private void NotificationService_ReuseItemReleased(object sender, ReuseItemChangedEventArgs e)
        {
            // A null ItemsGuids makes the comparison false, so nothing is forwarded.
            if (e.ItemsGuids?.Length > 0)
            {
                AvailableDataProviders.FirstOrDefault(p => p.ConnectionType != ConnectionType.Local)?
                    .RaiseReuseItemChanged(e);
            }
        }

        private void NotificationService_ServerConnectionChanged(object sender, ConnectionChangedEventArgs e)
        {
            // On disconnect, every provider, including the local one, has its refresh cancelled
            // before the non-local ones are dropped. The event is then raised with no provider.
            if (!e.IsConnected)
            {
                foreach (IReuseItemsProvider availableDataProvider in AvailableDataProviders)
                {
                    availableDataProvider.CancelRefreshProviderData();
                }

                AvailableDataProviders.RemoveAll(p => p.ConnectionType != ConnectionType.Local);
                RaiseAvailableProvidersListUpdated(null, false);
                return;
            }

            // A null result is still announced as connected, for example when the vault has an
            // empty GUID or lacks both reuse features.
            IReuseItemsProvider provider = RegisterReuseItemsDataProviderForConnectedVault();
            RaiseAvailableProvidersListUpdated(provider, true);
        }

        public List<IReuseItemsProvider> AvailableDataProviders { get; }
        public event EventHandler<AvailableDataProvidersChangedEventArgs> AvailableDataProvidersListUpdated;

        private IReuseItemsProvider RegisterReuseItemsDataProviderForConnectedVault()
        {
            Rt_EDMS.IEDMS_Vault connectedVault = Contracts.Utils.GetLoggedinVault();
            if (string.IsNullOrEmpty(connectedVault?.GetVaultGUID()))
            {
                return null;
            }

            // The vault is served when at least one of the reuse blocks or reuse snippets features
            // is available.
            if (!Contracts.Utils.IsReuseBlocksFeatureAvailable(connectedVault) &&
                !Contracts.Utils.IsReuseSnippetsFeatureAvailable(connectedVault))
            {
                return null;
            }

            // On a cache miss, the factory builds a new server provider. On a hit, the cached
            // provider is cast to ServerReuseItemsDataProvider so that it can take the newly
            // logged-in vault object.
            if (!knownServerProviders.TryGetValue(connectedVault.GetVaultGUID(), out IReuseItemsProvider connectedProvider))
            {
                connectedProvider = ReuseItemsDataProviderFactory.CreateServerProvider(connectedVault);
                knownServerProviders.TryAdd(connectedVault.GetVaultGUID(), connectedProvider);
            }
            else
            {
                ((ServerReuseItemsDataProvider)connectedProvider).UpdateVaultInfo(connectedVault);
            }

            AvailableDataProviders.Add(connectedProvider);
            return connectedProvider;
        }

        private void RaiseAvailableProvidersListUpdated(IReuseItemsProvider connectedProvider,
            bool isConnectedToServer)
        {
            AvailableDataProvidersListUpdated?.Invoke(this,
                new AvailableDataProvidersChangedEventArgs(connectedProvider, isConnectedToServer));
        }
    }
}
