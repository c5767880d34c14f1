/*
 * Declares a COM interface that passes a vault explorer notification either to the manager given
 * through SetNotificationManager or to subscribers.
 */
using System.Runtime.InteropServices;

namespace VaultExplorer.Aspect.Interfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("05ED6F51-A778-488D-8712-CA6DC10238BC")]
    public interface INotificationTransmiter
    {
        void TransmitToManager([MarshalAs(UnmanagedType.Interface)] IVaultExplorerNotification argNotification);
        void TransmitToSubscribers([MarshalAs(UnmanagedType.Interface)] IVaultExplorerNotification argNotification);
        void SetNotificationManager([MarshalAs(UnmanagedType.Interface)] IVEN_Manager argNotificationManager);
    }
}
