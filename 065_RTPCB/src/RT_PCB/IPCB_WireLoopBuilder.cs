using System;
using System.Runtime.InteropServices;
using Basic;

namespace RT_PCB
{
    /// <summary>
    /// Member order follows IPCB_WireLoopJedecBuilder (IPCB_WireLoopJedecBuilder.cs), which lists the slots of this interface in turn;
    /// the native side binds by slot, so keep the order and add new members only at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_WireLoopBuilder
    {
        IntPtr I_ObjectAddress();
    }
}
