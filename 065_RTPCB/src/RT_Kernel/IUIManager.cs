using System;
using System.Runtime.InteropServices;
using PCBInterfaces;
using RT_PCB;

namespace RT_Kernel
{
    /// <summary>
    /// The PCB server's dialog manager (IPCBServerModule.GetState_UIManager): shows the host's own
    /// editing dialogs. EditSingleClass shows the object class dialog for one class of a board and
    /// returns whether the user confirmed it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IUIManager
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool EditSingleClass(IntPtr argParentWindow, [MarshalAs(UnmanagedType.Interface)] IPCB_ObjectClass argClass, [MarshalAs(UnmanagedType.Interface)] IPCB_Board2 argBoard);
    }
}
