using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// The host's built-in browser: opens a link in the current or in a new navigation window.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDxpNavigator
    {
        void DXPNavigateTo([In, MarshalAs(UnmanagedType.BStr)] string argLink);
        void DXPNavigateInNewWindow([In, MarshalAs(UnmanagedType.BStr)] string argLink);
    }
}
