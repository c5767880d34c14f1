using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_RoutingTopologyRule: the settings of its kind (routing topology)
    /// that the comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_RoutingTopologyRule : IPCB_Rule, IPCB_Primitive
    {
        TNetTopology GetState_Topology();

        void SetState_Topology(TNetTopology argValue);
    }
}
