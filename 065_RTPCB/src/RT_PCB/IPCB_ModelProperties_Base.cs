using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// Member order follows IPCB_ModelProperties_Cylinder (IPCB_ModelProperties_Cylinder.cs), which lists the slots of this interface in turn;
    /// the native side binds by slot, so keep the order and add new members only at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ModelProperties_Base
    {
    }
}
