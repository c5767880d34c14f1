/*
 * Declares the COM contract, with a fixed GUID, through which native and managed code share a
 * region object. It covers int bound coordinates, flags, shape and polygon objects, raw pointers
 * to contour, hole and tristrip data, and name, kind, area and contour-batch members. Because it
 * derives from IUnknown rather than IDispatch, callers bind to each method by its vtable slot, so
 * members must keep their declared order. Booleans cross as one byte and strings as BSTRs.
 * TPlainCoordTriangle fixes the packed layout used when a triangle is returned by value.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;
using PCBDataModel.Interfaces.GenericObject;
using PCBDataModel.Interfaces.PolygonalShape;
using PCBDataModel.Interfaces.SafeGenericList;

namespace PCBDataModel.Interfaces.PolyRegion;

/// <summary>
/// IUnknown-only means no IDispatch, so late-bound callers can't reach these members. Each method's
/// slot comes from its position, so inserting or reordering a member shifts every later slot for
/// native callers.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("0C69A632-6313-4DBF-B119-411873938E9E")]
public interface IPCBDM_PolyRegion : IPCBDM_Object
{
    IntPtr UID();
    int GetProperty_FLowX();
    void SetProperty_FLowX(int argValue);
    int GetProperty_FLowY();
    void SetProperty_FLowY(int argValue);
    int GetProperty_FHighX();
    void SetProperty_FHighX(int argValue);
    int GetProperty_FHighY();
    void SetProperty_FHighY(int argValue);
    /// <summary>
    /// I1 marshals the result as a single byte. Without it the default four-byte Win32 BOOL would
    /// be assumed, which would not match a one-byte native bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_FTristripTreeValid();
    void SetProperty_FTristripTreeValid([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_FTristripDataMoved();
    void SetProperty_FTristripDataMoved([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_PolygonalShape GetProperty_PolyShape();
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetProperty_InterfacedPoly();
    void SetProperty_InterfacedPoly([MarshalAs(UnmanagedType.Interface)] object argPoly);
    /// <summary>
    /// Region data crosses as an untyped pointer. The signature says nothing of element type,
    /// ownership or lifetime, so the caller must already know what it points at.
    /// </summary>
    IntPtr GetProperty_RegionData();
    void SetProperty_RegionData(IntPtr argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_GeometricPolygon GetProperty_GeometricPolygon();
    void SetProperty_GeometricPolygon([In][MarshalAs(UnmanagedType.Interface)] IPCB_GeometricPolygon argValue);
    IntPtr GetProperty_MainContour();
    int GetProperty_HoleCount();
    IntPtr GetProperty_Holes(int argIndex);
    IntPtr GetProperty_Tristrip();
    int GetProperty_X();
    int GetProperty_Y();
    /// <summary>
    /// The string is marshalled as a BSTR in both directions, and the setter passes it as [In]
    /// only.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_Name();
    void SetProperty_Name([In][MarshalAs(UnmanagedType.BStr)] string argValue);
    TRegionKind GetProperty_Kind();
    void SetProperty_Kind([In] TRegionKind argValue);
    int GetProperty_SubPolyIndex();
    void SetProperty_SubPolyIndex([In] int argValue);
    int GetProperty_ArcApproximation();
    void SetProperty_ArcApproximation([In] int argValue);
    int GetProperty_CavityHeight();
    void SetProperty_CavityHeight([In] int argValue);
    long GetProperty_Area();
    void Invalidate();
    void ValidateSpatialData();
    void UpdateArea();
    void SetState_RegionShape([MarshalAs(UnmanagedType.Interface)] IPCBDM_PolygonalShape argShape, [MarshalAs(UnmanagedType.I1)] bool argConserveExistingHoles);
    void SynchronizeGPCPolyFromShape([MarshalAs(UnmanagedType.I1)] bool argConserveExistingHoles);
    void UpdateContourFromShape([MarshalAs(UnmanagedType.I1)] bool argConserveExistingHoles);
    void UpdateShapeFromContour();
    void SetOutlineContour([In] IntPtr argContour);
    void AddVoidContour([In] IntPtr argContour);
    void BeginContoursBatch(int argContourCount);
    void EndContoursBatch();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_SafeGenericListAdapter GetTriangleListInArea([In] int argX1, [In] int argY1, [In] int argX2, [In] int argY2);
    /// <summary>
    /// Returns one TPlainCoordTriangle by value rather than the list adapter returned by
    /// GetTriangleListInArea. It takes the same four int coordinates.
    /// </summary>
    TPlainCoordTriangle GetTriangleArrayInArea([In] int argX1, [In] int argY1, [In] int argX2, [In] int argY2);
    void Copy([MarshalAs(UnmanagedType.Interface)] IPCBDM_PolyRegion argDest);
    void SetProperty_PolyShape([MarshalAs(UnmanagedType.Interface)] IPCBDM_PolygonalShape argShape);
    void SetProperty_Area(long argArea);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_PolygonalShape AddTrueArcHole();
    void DeleteTrueArcHole(int argIndex);
    void ClearTrueArcHoles();
    [return: MarshalAs(UnmanagedType.I1)]
    bool TrueArcsHoleIsPresent();
    int GetProperty_TrueArcHoleCount();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_PolygonalShape GetProperty_TrueArcHoles(int argIndex);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_PolygonalShape GetFixedGeometryShape();
    int GetFixedGeometryHoleCount();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCBDM_PolygonalShape GetFixedGeometryHoles(int argIndex);
}

/// <summary>
/// Sequential layout with Pack = 1 places six 32-bit ints back to back with no padding, 24 bytes in
/// all, so the struct can be copied byte for byte to or from a matching native record.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public struct TPlainCoordTriangle
{
    /// <summary>
    /// Field order fixes the memory order x1, y1, x2, y2, x3, y3, so reordering these declarations
    /// changes the binary layout.
    /// </summary>
    public int x1, y1;
    public int x2, y2;
    public int x3, y3;
}
