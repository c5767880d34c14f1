/*
 * Adapts the host's network-activity monitor to INetworkActivityMonitor. The host monitor is
 * fetched from DXP.GlobalVars.ClientApi on the first IsAllowedInPreferences call and reused
 * afterwards. Each NetworkArea is translated to the host's allowed-area enum before asking whether
 * that area is permitted in preferences.
 */
using System;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.SupplyChain.Contracts.EdpInteraction;

namespace Melnotro.Edp.SupplyChain
{
    public class NetworkActivityMonitor : INetworkActivityMonitor
    {
        public NetworkActivityMonitor()
        {
            // Lazy<T> in its default mode runs GetMonitor once even under concurrent first calls,
            // and if it throws, that exception is cached and rethrown on later accesses.
            monitor = new Lazy<RT_NetworkActivityMonitor.INetworkActivityMonitor>(GetMonitor);
        }

        public bool IsAllowedInPreferences(NetworkArea area, bool isSilent)
        {
            // monitor.Value is evaluated before the argument, so for an unmapped area the monitor
            // is fetched first and Convert then throws.
            return monitor.Value.AllowedInPreferences(Convert(area), isSilent);
        }

        /// <summary>
        /// Panels, Part and MelnotroLivingDocuments (the portal, which 076's vaults ask) map to host areas; any other value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static RT_NetworkActivityMonitor.Common.TAllowedNetworkArea Convert(NetworkArea networkArea)
        {
            switch (networkArea)
            {
                case NetworkArea.Panels:
                    return RT_NetworkActivityMonitor.Common.TAllowedNetworkArea.LPSPanel;
                case NetworkArea.Part:
                    return RT_NetworkActivityMonitor.Common.TAllowedNetworkArea.LPSParts;
                case NetworkArea.MelnotroLivingDocuments:
                    return RT_NetworkActivityMonitor.Common.TAllowedNetworkArea.Melnotro;
                default:
                    throw new ArgumentOutOfRangeException(nameof(networkArea));
            }
        }

        private static RT_NetworkActivityMonitor.INetworkActivityMonitor GetMonitor()
        {
            return DXP.GlobalVars.ClientApi.GetNetworkActivityMonitor();
        }

        private readonly Lazy<RT_NetworkActivityMonitor.INetworkActivityMonitor> monitor;
    }
}
