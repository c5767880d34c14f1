using System;
using System.Runtime.InteropServices;
using RT_NetworkActivityMonitor.Common;

namespace RT_NetworkActivityMonitor
{
    /// <summary>
    /// The host's record of which network areas the user allows the program to reach.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INetworkActivityMonitor
    {
        /// <summary>Whether the user allows the area; stayQuiet: without asking the user.</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AllowedInPreferences([In] TAllowedNetworkArea argArea, [MarshalAs(UnmanagedType.I1)] bool stayQuiet = false);
    }
}
