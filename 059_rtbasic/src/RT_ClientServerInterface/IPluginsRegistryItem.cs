/*
 * Exposes one plug-in registry entry for reading only: its path, its TPluginsStatus status, its
 * version and its title, with the strings returned as BSTRs.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// One entry of the plug-ins registry.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPluginsRegistryItem
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPath();
        /// <summary>
        /// GetStatus returns the enum value directly, with no marshaling attribute.
        /// </summary>
        TPluginsStatus GetStatus();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVersion();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTitle();
    }
}
