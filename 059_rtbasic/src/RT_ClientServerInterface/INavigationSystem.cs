/*
 * Declares the COM contract that splits a navigation destination string into a scene name, a
 * command and an address, returned through three ref BSTR arguments.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Parses the client's navigation destinations.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INavigationSystem
    {
        void ParseDestinationString([In, MarshalAs(UnmanagedType.BStr)] string argDestination, [MarshalAs(UnmanagedType.BStr)] ref string argSceneName, [MarshalAs(UnmanagedType.BStr)] ref string argCommand, [MarshalAs(UnmanagedType.BStr)] ref string argAddress);
    }
}
