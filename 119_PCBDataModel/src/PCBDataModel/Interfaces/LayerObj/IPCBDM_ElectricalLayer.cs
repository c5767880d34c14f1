/*
 * Exposes over COM the settings of an electrical layer and queries that relate it to its
 * neighbours in the stack.
 */
using System;
using System.Runtime.InteropServices;
using PCBDataModel.Interfaces.GenericObject;
using RT_PCB;

namespace PCBDataModel.Interfaces.LayerObj;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("A6A34295-1333-4208-A6C2-CC64E7860C7F")]
public interface IPCBDM_ElectricalLayer : IPCBDM_Object
{
    IntPtr UID();
    int GetProperty_CopperThickness();
    void SetProperty_CopperThickness(int argValue);
    TCopperOrientation GetProperty_CopperOrientation();
    void SetProperty_CopperOrientation(TCopperOrientation argValue);
    TRouteLayer GetProperty_RoutingLayerDirection();
    void SetProperty_RoutingLayerDirection(TRouteLayer argValue);
    /// <summary>
    /// StackDistanceToLayer takes another electrical layer as a COM interface pointer and returns
    /// an int.
    /// </summary>
    int StackDistanceToLayer([MarshalAs(UnmanagedType.Interface)] IPCBDM_ElectricalLayer argLayer);
    /// <summary>
    /// NearestPlaneAbove and NearestPlaneBelow return internal-plane interfaces, and Dielectric
    /// returns the dielectric-layer interface declared alongside, linking the three contracts.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)] IPCBDM_InternalPlane NearestPlaneAbove();
    [return: MarshalAs(UnmanagedType.Interface)] IPCBDM_InternalPlane NearestPlaneBelow();
    [return: MarshalAs(UnmanagedType.Interface)] IPCBDM_DielectricLayer Dielectric();
    [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_UseInSingleLayerMode();
    void SetProperty_UseInSingleLayerMode([MarshalAs(UnmanagedType.I1)] bool argValue);
}
