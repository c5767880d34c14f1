/*
 * Immutable event data that carries a single connection flag, set once in the constructor.
 */
using System;

namespace Melnotro.DesignReuse.Contracts.Events
{
    public class ConnectionChangedEventArgs : EventArgs
    {
        public ConnectionChangedEventArgs(bool isConnected)
        {
            IsConnected = isConnected;
        }
        
        public bool IsConnected { get; }
    }
}
