/*
 * Declares COM calls for polygon set work. ClipSetSet combines two geometric polygons by a
 * TSetOperation, UnionBatchSet merges a list of them, and SplitIntoConnectedPolygons fills a list
 * with the pieces. The remaining calls test whether two polygons touch or a point lies in a
 * contour, combine two board polygons, and give a contour's area.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ContourUtilities
    {
        /// <summary>
        /// The method returns nothing, so the outcome lands in the argResult polygon that the
        /// caller supplies.
        /// </summary>
        void ClipSetSet(TSetOperation argOperation, [MarshalAs(UnmanagedType.Interface)] IPCB_GeometricPolygon argSource1, [MarshalAs(UnmanagedType.Interface)] IPCB_GeometricPolygon argSource2, [MarshalAs(UnmanagedType.Interface)] IPCB_GeometricPolygon argResult);

        /// <summary>
        /// The inputs come as a rt_basic.IInterfaceList, and the union is written into argResult
        /// rather than returned.
        /// </summary>
        void UnionBatchSet([MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argPolygons, [MarshalAs(UnmanagedType.Interface)] IPCB_GeometricPolygon argResult);

        /// <summary>
        /// The connected pieces are written into the argResult list that the caller passes in.
        /// </summary>
        void SplitIntoConnectedPolygons([MarshalAs(UnmanagedType.Interface)] IPCB_GeometricPolygon argPolygon, [MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argResult);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Polygon CombinePolygons([MarshalAs(UnmanagedType.Interface)] IPCB_Polygon argPolygon1, [MarshalAs(UnmanagedType.Interface)] IPCB_Polygon argPolygon2);

        /// <summary>
        /// The touch test and the point test below return their answer as a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GeometricPolygonsTouch([MarshalAs(UnmanagedType.Interface)] IPCB_GeometricPolygon argPolygon1, [MarshalAs(UnmanagedType.Interface)] IPCB_GeometricPolygon argPolygon2);

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean PointInContour([MarshalAs(UnmanagedType.Interface)] IPCB_Contour argContour, int argX, int argY);

        double ContourArea([MarshalAs(UnmanagedType.Interface)] IPCB_Contour argContour);
    }
}
