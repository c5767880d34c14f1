using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's shapes of a pad on a set of layers: the points where they cross a polygon's regions.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_PadPolygons
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PointList GetAllRegionIntersectionPoints([MarshalAs(UnmanagedType.Interface)] IPCB_Polygon argPolygon);
    }
}
