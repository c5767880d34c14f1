using System;
using System.Runtime.InteropServices;
using System.Text;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Runs a server command by name with its parameter string. A module's launcher takes the bare
    /// command name; the client's launcher takes "Module:Command". The string forms return false
    /// when no such command is registered.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICommandLauncher
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool LaunchCommand([In, MarshalAs(UnmanagedType.BStr)] string argCommand, [MarshalAs(UnmanagedType.BStr)] ref string argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool LaunchCommand([In, MarshalAs(UnmanagedType.BStr)] string argCommand, [MarshalAs(UnmanagedType.BStr)] ref string argParameters, [In, MarshalAs(UnmanagedType.Interface)] object argContext);
        void LaunchCommand([In, MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCommand, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [In] int argSize, [In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argContext);
        void GetCommandState([In, MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCommand, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argContext, [MarshalAs(UnmanagedType.I1)] ref bool argEnabled, [MarshalAs(UnmanagedType.I1)] ref bool argChecked, [MarshalAs(UnmanagedType.I1)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImageFile);
    }
}
