using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// The licensing and subscription state of the client.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISecurityServerManager
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasActiveSubscription();
    }
}
