using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using rt_basic;
using Basic;
using RT_PCB;

namespace PCBInterfaces
{
    /// <summary>
    /// Member order follows IPCB_ObjectClassCluster (I820_PCBPrimitiveInterfaces.cs), which lists the slots of this interface in turn;
    /// the native side binds by slot, so keep the order and add new members only at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ObjectClass3 : RT_PCB.IPCB_ObjectClass2
    {

        void RemoveMemberByName(string argName);
    }
}
