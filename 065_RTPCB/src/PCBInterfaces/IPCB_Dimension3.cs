/*
 * Separate early-bound COM interface that sets one dimension reference (point, int anchor,
 * primitive) by index and changes location from a TCoordPoint.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;
using Basic;

namespace PCBInterfaces
{
    [ComVisible(true), Guid("F2D25536-2507-4138-A548-6783494C0847"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Dimension3
    {
        void References_Set(int argI, TCoordPoint argCoordPoint, int argnchor, [In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP);
        void ChangeLocation(TCoordPoint argCoordPoint);
    }
}
