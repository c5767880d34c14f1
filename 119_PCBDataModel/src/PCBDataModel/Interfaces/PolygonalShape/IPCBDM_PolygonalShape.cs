/*
 * Declares the IUnknown-based COM contract for a polygonal shape made of indexed TPolySegment
 * values. It covers point-count control, per-segment get/set, insert and delete, move, mirror and
 * rotate transforms, area, orientation and containment queries, and conversion to a GPC polygon
 * handle. Members are bound by slot order, so their sequence must not change.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;

namespace PCBDataModel.Interfaces.PolygonalShape;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("9DD55741-D020-4796-9E65-C0FD365614F5")]
public interface IPCBDM_PolygonalShape : Interfaces.GenericObject.IPCBDM_Object
{
    IntPtr UID();
    int GetProperty_PointCount();
    void SetProperty_PointCount(int argValue);
    /// <summary>
    /// Segments cross by value as TPolySegment structs, so changing a returned segment has no
    /// effect until it is passed back through SetProperty_Segments.
    /// </summary>
    TPolySegment GetProperty_Segments(int argIndex);
    void SetProperty_Segments(int argIndex, [In] TPolySegment argValue);
    void Assign([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_PolygonalShape argSource);
    void IncrementPointCount();
    void DecrementPointCount();
    void CloseLastPoint();
    void Reserve(int argNewLength);
    void MoveByXY([In] int argX, [In] int argY);
    void Mirror(int argAxis, TMirrorOperation argMirrorOperation);
    void RotateAroundXY([In] int argX, [In] int argY, [In] double argRotationAngle);
    [return: MarshalAs(UnmanagedType.I1)]
    bool ContainsArcs();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_PolygonalShape Replicate();
    void CopyTo([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_PolygonalShape argTarget);
    int MemoryUsed();
    double GetSignedArea();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsClockWise();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsEditableSegment(int argIndex);
    TPolySegment InsertSegmentAt(int argIndex);
    void DeleteSegmentAt(int argIndex);
    /// <summary>
    /// The result is a raw pointer, not a managed object. Releasing whatever it refers to is not
    /// covered by the signature.
    /// </summary>
    IntPtr CreateGPCPolygon(int argArcApproximation);
    [return: MarshalAs(UnmanagedType.I1)]
    bool PointInShape([In] int argX, [In] int argY);
    [return: MarshalAs(UnmanagedType.I1)]
    bool TryGetBoundingRectangle(out Basic.TCoordRect argBoudingRectangle);
    int GetSegmentsCount();
}
