/*
 * Declares an IUnknown-based COM interface that edits a region as an indexed list of TPolySegment
 * values. It has methods to copy between that list and the region's contour in either direction,
 * plus insert and delete by index.
 */
using System.Runtime.InteropServices;

namespace RT_PCB;

[ComVisible(true)]
[Guid("83C6AE49-74B8-4122-97D7-7474F9A1A700")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_RegionShape
{
    /* IRegionShape Derived Readonly Properties */
    int GetState_ShapeSegmentCount();

    /* IRegionShape Derived UPdatable Properties */
    void SetState_ShapeSegmentCount(int argValue);

    /* IRegionShape Derived Indexed Properties */
    TPolySegment GetState_ShapeSegment(int argI);
    void SetState_ShapeSegment(int argI, TPolySegment argValue);

    /* IRegionShape Derived Methods */
    void UpdateContourFromShape([MarshalAs(UnmanagedType.I1)] bool argConserveExistingHoles);
    void UpdateShapeFromContour();
    /// <summary>
    /// InsertSegmentAt returns the TPolySegment struct by value, so changing the returned copy does
    /// not alter the stored segment.
    /// </summary>
    TPolySegment InsertSegmentAt(
        [In] int argIndex);
    void DeleteSegmentAt([In] int argIndex);
}
