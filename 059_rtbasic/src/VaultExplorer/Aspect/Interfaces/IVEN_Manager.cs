using System;
using System.Runtime.InteropServices;

namespace VaultExplorer.Aspect.Interfaces
{
    /// <summary>
    /// Manager of the vault explorer notifications.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVEN_Manager
    {
        /// <summary>A notification an aspect's frame takes to the manager.</summary>
        void ReceiveNotification([MarshalAs(UnmanagedType.Interface)] IVaultExplorerNotification argNotification);
    }
}
