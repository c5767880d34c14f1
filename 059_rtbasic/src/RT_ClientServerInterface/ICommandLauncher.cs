using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Runs a server command by name with its parameter string.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICommandLauncher
    {
        void LaunchCommand([In, MarshalAs(UnmanagedType.BStr)] string argCommand, [MarshalAs(UnmanagedType.BStr)] ref string argParameters);
        void LaunchCommand([In, MarshalAs(UnmanagedType.BStr)] string argCommand, [MarshalAs(UnmanagedType.BStr)] ref string argParameters, [In, MarshalAs(UnmanagedType.Interface)] object argContext);
    }
}
