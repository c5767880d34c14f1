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
    }
}
