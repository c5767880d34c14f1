/*
 * Exposes a polygon pour. It covers the outline as a count plus indexed segments, hatch and
 * pour-over styles, pour index, and grid, track and neck sizes. It also covers island and
 * dead-copper options, and calls that mark the pour invalid or rebuild it. It derives from both
 * IPCB_Group and IPCB_Primitive. The slots declared here are its own, in the order written.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Polygon : IPCB_Group, IPCB_Primitive
    {
        string GetState_Name();

        /// <summary>
        /// The outline is read by pairing GetState_PointCount with GetState_Segments.
        /// SetState_PointCount and SetState_Segments change it through the same int index.
        /// </summary>
        int GetState_PointCount();

        RT_PCB.TPolySegment GetState_Segments(int argIndex);

        RT_PCB.TPolyHatchStyle GetState_PolyHatchStyle();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_Poured();

        /// <summary>
        /// Area size and island threshold are doubles, while the other sizes in this interface are
        /// ints.
        /// </summary>
        double GetState_AreaSize();

        double GetState_IslandAreaThreshold();

        /// <summary>
        /// Takes any primitive as an interface pointer and answers with a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_HitPrimitive([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

        int GetState_TrackSize();

        int GetState_MinTrack();

        int GetState_ArcApproximation();

        int GetState_NeckWidthThreshold();

        int GetState_Grid();

        int GetState_PourIndex();

        RT_PCB.TPolygonPourOver GetState_PourOver();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_RemoveIslandsByArea();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_RemoveNarrowNecks();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_ObeyPolygonCutout();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_RemoveDead();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_OptimalVoidRotation();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_UseOctagons();

        /// <summary>
        /// The name setter marks its argument BStr explicitly, while GetState_Name relies on the
        /// default string marshaling for COM interfaces.
        /// </summary>
        void SetState_Name([MarshalAs(UnmanagedType.BStr)] string argName);

        void SetState_AutoGenerateName([MarshalAs(UnmanagedType.I1)] Boolean argValue);

        void SetState_PointCount(int argNewPointCount);

        void SetState_Segments(int argIndex, RT_PCB.TPolySegment argSegment);

        void SetState_PolyHatchStyle(RT_PCB.TPolyHatchStyle argValue);

        void SetState_PourOver(RT_PCB.TPolygonPourOver argValue);

        void SetState_PourIndex(int argValue);

        void SetState_Grid(int argValue);

        void SetState_TrackSize(int argValue);

        void SetState_MinTrack(int argValue);

        void SetState_ArcApproximation(int argValue);

        void SetState_NeckWidthThreshold(int argValue);

        void SetState_IslandAreaThreshold(double argValue);

        void SetState_RemoveDead([MarshalAs(UnmanagedType.I1)] Boolean argValue);

        void SetState_RemoveIslandsByArea([MarshalAs(UnmanagedType.I1)] Boolean argValue);

        void SetState_RemoveNarrowNecks([MarshalAs(UnmanagedType.I1)] Boolean argValue);

        void SetState_UseOctagons([MarshalAs(UnmanagedType.I1)] Boolean argValue);

        void SetState_ObeyPolygonCutout([MarshalAs(UnmanagedType.I1)] Boolean argValue);

        void SetState_OptimalVoidRotation([MarshalAs(UnmanagedType.I1)] Boolean argValue);

        /// <summary>
        /// Both take no arguments and return nothing, so their effect can only be seen through the
        /// getters.
        /// </summary>
        void SetState_CopperPourInvalid();

        void Rebuild();

        /// <summary>
        /// The pivot is two ints and the angle is a double, matching the pad's RotateAroundXY.
        /// </summary>
        void RotateAroundXY(int argX, int argY, double argngle);
    }
}
