/*
 * Exposes a split over COM: its edges by index, the board regions on its left and right, and a
 * refresh of its from and to points.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    [Guid("8852DF4B-C9BA-411E-9ACF-361AB37C825C")]
    public interface IPCB_SplitBoardRegionWithArcs
    {
        /// <summary>
        /// The count tells the caller how many edges can be fetched with GetProperty_Edge.
        /// </summary>
        int GetProperty_EdgeCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ShapeEdge GetProperty_Edge(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_BoardRegion GetProperty_LeftBoardRegion();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_BoardRegion GetProperty_RightBoardRegion();
        void UpdateFromToPoints();
    }
}
