using System;
using System.Runtime.InteropServices;

namespace VaultExplorer.Aspect.Interfaces
{
    /// <summary>
    /// A vault explorer notification.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVaultExplorerNotification
    {
    }
}
