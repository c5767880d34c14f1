/*
 * Declares the IUnknown COM contract for a polygonal shape stored as indexed TPolySegment values.
 * Its calls count, read, write, insert and delete segments, and also query bounds and winding.
 */
using Basic;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("F714A0C4-1A66-4EF3-9BC8-EC2EE40C3ECD")]
    public interface IPCB_PolygonalShape
    {
        int GetState_ShapeSegmentCount();

        void SetState_ShapeSegmentCount(int argValue);

        TPolySegment GetState_ShapeSegment(int argI);

        void SetState_ShapeSegment(int argI, TPolySegment argValue);

        TPolySegment InsertSegmentAt([In] int argIndex);

        void DeleteSegmentAt([In] int argIndex);

        void IncrementPointCount();

        void DecrementPointCount();

        void SetState_PointCount(int argNewPointCount);

        void CloseLastPoint();

        /// <summary>
        /// The rectangle is passed by ref and filled by the callee, and the bool is returned
        /// alongside it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool BoundingRectangle(ref Basic.TCoordRect argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsClockWise();
    }
}
