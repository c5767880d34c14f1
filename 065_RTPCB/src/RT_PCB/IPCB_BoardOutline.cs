/*
 * Extends the polygon, group and primitive interfaces for the board outline. It adds two indexed
 * collections, bending lines and split lines, each with a count, an indexed getter, creation from
 * two points, and deletion. It also gives access to the outline's geometric polygon and can
 * rebuild the region.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_BoardOutline : IPCB_Polygon, IPCB_Group, IPCB_Primitive
    {
        int GetState_BendingLinesCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_BendingLine GetState_BendingLine(int argIndex);

        void DeleteBendingLine([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_BendingLine argBendingLine);

        int GetState_SplitLineCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SplitBoardRegionLine GetState_SplitLine(int argIndex);

        void DeleteSplitLine([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SplitBoardRegionLine argSplitLine);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SplitBoardRegionLine CreateSplitLine(RT_PCB.TCoordPoint argFromPoint, RT_PCB.TCoordPoint argToPoint);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_GeometricPolygon BoardOutline_GeometricPolygon();

        /// <summary>
        /// All three flags are passed as one-byte booleans.
        /// </summary>
        void RebuildRegion([MarshalAs(UnmanagedType.I1)] Boolean argUseCutouts, [MarshalAs(UnmanagedType.I1)] Boolean argUseEmbeddedBoardCutouts, [MarshalAs(UnmanagedType.I1)] Boolean argValue);

        /// <summary>
        /// Unlike CreateSplitLine, the points are marked [In], and the fold index, radius and angle
        /// are supplied at creation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_BendingLine CreateBendingLine([In] RT_PCB.TCoordPoint argFromPoint, [In] RT_PCB.TCoordPoint argToPoint, int argFoldIndex, int argRadius, double argAngle);
    }
}
