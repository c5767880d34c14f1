using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_RoutingNeckDownRule: the settings of its kind (routing neck down)
    /// that the comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_RoutingNeckDownRule : IPCB_Rule, IPCB_Primitive
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerToCoord GetState_MaxLength();
    }
}
