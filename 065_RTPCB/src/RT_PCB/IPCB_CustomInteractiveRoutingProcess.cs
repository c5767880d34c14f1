using System;
using System.Runtime.InteropServices;
using Basic;
using Miscellaneous;
using RT_InteractiveProcess;
using RT_ParameterList;

namespace RT_PCB
{
    /// <summary>
    /// Member order follows IPCB_InteractiveRoutingProcess (IPCB_InteractiveRoutingProcess.cs), which lists the slots of this interface in turn;
    /// the native side binds by slot, so keep the order and add new members only at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_CustomInteractiveRoutingProcess
    {
    }
}
