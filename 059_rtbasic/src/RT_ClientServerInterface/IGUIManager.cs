using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// The client's menus, tool bars, panels and status bar.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGUIManager
    {
        void StatusBar_SetState([In] int argIndex, [In, MarshalAs(UnmanagedType.BStr)] string argText);
        void SetPanelVisibleInCurrentForm([In, MarshalAs(UnmanagedType.BStr)] string argPanelName, [In, MarshalAs(UnmanagedType.I1)] bool argVisible);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPanelVisibleInCurrentForm([In, MarshalAs(UnmanagedType.BStr)] string argPanelName);
    }
}
