using System;
using System.Runtime.InteropServices;
using Basic;

namespace RT_PCB
{
    /// <summary>
    /// Member order follows IPCB_WireLoopJedec (IPCB_WireLoopJedec.cs), which lists the slots of this interface in turn;
    /// the native side binds by slot, so keep the order and add new members only at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_WireLoop
    {
        IntPtr I_ObjectAddress();

        TWirebondStandard GetProperty_Standard();
    }
}
