using System;
using System.Runtime.InteropServices;
using RT_PCB;

namespace PCBInterfaces
{
    /// <summary>
    /// Member order follows IPCB_SmartUnionCustomTableColumn (IPCB_SmartUnionCustomTableColumn.cs), which lists the slots of this interface in turn;
    /// the native side binds by slot, so keep the order and add new members only at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_AbstractObject
    {
        nint I_ObjectAddress();
    }
}
