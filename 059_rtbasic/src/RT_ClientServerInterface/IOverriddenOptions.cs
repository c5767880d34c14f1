using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Option values overridden in test mode, offered by the options manager.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOverriddenOptions
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEmpty();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetValue([In, MarshalAs(UnmanagedType.BStr)] string argSettingName, [MarshalAs(UnmanagedType.I1)] out bool argValue);
        void UnregisterListenerForServer([In, MarshalAs(UnmanagedType.BStr)] string argServerName);
    }
}
