/*
 * Immutable event data that carries the provider that was added and a server-connection flag, both
 * fixed at construction.
 */
using System;
using Melnotro.DesignReuse.Contracts.Interfaces.DataProviders;

namespace Melnotro.DesignReuse.Contracts.Events
{
    public class AvailableDataProvidersChangedEventArgs : EventArgs
    {
        public AvailableDataProvidersChangedEventArgs(IReuseItemsProvider addedProvider, bool isConnectedToServer)
        {
            AddedProvider = addedProvider;
            IsConnectedToServer = isConnectedToServer;
        }

        public IReuseItemsProvider AddedProvider { get; }

        public bool IsConnectedToServer { get; }
    }
}
