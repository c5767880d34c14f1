using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// What the host hands to the server client library at start: its service name, which the
    /// library's service clients send with every call.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDxpServerInitializer
    {
        void SetHostServiceName([In, MarshalAs(UnmanagedType.BStr)] string argName);
    }
}
