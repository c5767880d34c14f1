using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// An action the host offers in a menu or action tree (a workflow, an external command): its
    /// caption, whether it is enabled and shown, and running it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IExternalActionItem
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCaption();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetEnabled();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetVisible();
        void Execute();
    }
}
