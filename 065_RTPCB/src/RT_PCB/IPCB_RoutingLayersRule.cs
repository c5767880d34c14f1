using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_RoutingLayersRule: the settings of its kind (routing layers) that
    /// the comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_RoutingLayersRule : IPCB_Rule, IPCB_Primitive
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_RoutingLayers(Basic.TV7_Layer argLayer);

        void SetState_RoutingLayers(Basic.TV7_Layer argLayer, [MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
