/*
 * Declares the COM calls that hand the host a process name, its parameters and the view it runs in
 * as wide-character buffers, and read back a command's enabled, checked and visible flags with its
 * caption and image file.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// The client's process launcher: runs "Module:Command" with a parameter string now
    /// (SendMessage) or later from the message loop (PostMessage), and reports a command's state.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IProcessLauncher
    {
        /// <summary>
        /// argProcess is marked [In], so callee writes to it are not copied back; argParameters
        /// lacks [In], so as a StringBuilder it marshals both ways.
        /// </summary>
        void SendMessage([In, MarshalAs(UnmanagedType.LPWStr)] StringBuilder argProcess, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [In] int argSize, [In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argContext);
        /// <summary>
        /// Takes the same arguments as SendMessage, so the same buffer rules hold.
        /// </summary>
        void PostMessage([In, MarshalAs(UnmanagedType.LPWStr)] StringBuilder argProcess, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [In] int argSize, [In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argContext);
        /// <summary>
        /// The three ref flags and the caption and image buffers are filled by the callee; size
        /// both buffers' capacity for the longest text before the call.
        /// </summary>
        void GetCommandState([In, MarshalAs(UnmanagedType.LPWStr)] StringBuilder argProcess, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters, [In, MarshalAs(UnmanagedType.Interface)] IServerDocumentView argContext, [MarshalAs(UnmanagedType.I1)] ref bool argEnabled, [MarshalAs(UnmanagedType.I1)] ref bool argChecked, [MarshalAs(UnmanagedType.I1)] ref bool argVisible, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argCaption, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argImageFile);
    }
}
