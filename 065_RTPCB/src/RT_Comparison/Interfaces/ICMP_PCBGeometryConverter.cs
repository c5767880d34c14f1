/*
 * Declares a COM-visible, IUnknown-based interface that moves geometry between PCB objects and
 * geometry objects. Get methods read the shape of a PCB object into a contour, polygon,
 * segment-list or arc geometry, and Set methods write such a geometry back into the object. The
 * PCB object is passed untyped as object, marshalled as a bare IUnknown pointer. Two methods
 * convert between line contours and curved contours without touching any PCB object. Native
 * callers bind to these methods by vtable slot, so the order of the declarations here is part of
 * the binary contract.
 */
using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces;

/// <summary>
/// This GUID is the interface ID that native callers pass to QueryInterface, so changing it stops
/// existing callers from finding the interface.
/// </summary>
[Guid("07784180-f40c-40e2-8554-c265bc5ef4f1")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICMP_PCBGeometryConverter
{
	/// <summary>
	/// ConvertToCurvedContour turns a line contour into a curved contour, and ConvertToLineContour
	/// below goes the other way.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	ICMP_CurvedContourGeometry ConvertToCurvedContour([In][MarshalAs(UnmanagedType.Interface)] ICMP_ContourGeometry argContour);

	[return: MarshalAs(UnmanagedType.Interface)]
	ICMP_ContourGeometry ConvertToLineContour([In][MarshalAs(UnmanagedType.Interface)] ICMP_CurvedContourGeometry argContour);

	[return: MarshalAs(UnmanagedType.Interface)]
	ICMP_CurvedPolygonGeometry GetPCBBoardOutlineGeometry([In][MarshalAs(UnmanagedType.Interface)] object argPCBBoardOutline);

	[return: MarshalAs(UnmanagedType.Interface)]
	ICMP_ContourGeometry GetPCBContourGeometry([In][MarshalAs(UnmanagedType.Interface)] object argPCBContour);

	[return: MarshalAs(UnmanagedType.Interface)]
	ICMP_CurvedPolygonGeometry GetPCBPolygonGeometry([In][MarshalAs(UnmanagedType.Interface)] object argPCBPolygon);

	[return: MarshalAs(UnmanagedType.Interface)]
	ICMP_PolygonGeometry GetPCBGeometricPolygonGeometry([In][MarshalAs(UnmanagedType.Interface)] object argPCBGeometricPolygon);

	[return: MarshalAs(UnmanagedType.Interface)]
	ICMP_CurvedPolygonGeometry GetPCBRegionGeometry([In][MarshalAs(UnmanagedType.Interface)] object argPCBRegion);

	/// <summary>
	/// Split lines and bending lines are both read from a board outline object and come back as
	/// segment lists rather than closed shapes.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	ICMP_SegmentGeometryList GetPCBSplitLinesGeometry([In][MarshalAs(UnmanagedType.Interface)] object argPCBBoardOutline);

	[return: MarshalAs(UnmanagedType.Interface)]
	ICMP_SegmentGeometryList GetPCBBendingLinesGeometry([In][MarshalAs(UnmanagedType.Interface)] object argPCBBoardOutline);

	[return: MarshalAs(UnmanagedType.Interface)]
	ICMP_ArcGeometry GetPCBArcGeometry([In][MarshalAs(UnmanagedType.Interface)] object argPCBArc);

	void SetPCBBoardOutlineGeometry([In][MarshalAs(UnmanagedType.Interface)] object argPCBBoardOutline, [MarshalAs(UnmanagedType.Interface)] ICMP_CurvedPolygonGeometry argGeometry);

	void SetPCBContourGeometry([In][MarshalAs(UnmanagedType.Interface)] object argPCBContour, [In][MarshalAs(UnmanagedType.Interface)] ICMP_ContourGeometry argGeometry);

	/// <summary>
	/// A region can be written from three geometry kinds (a curved contour, a curved polygon or a
	/// plain polygon), and each kind has its own method and vtable slot.
	/// </summary>
	void SetPCBRegionGeometryFromCurvedContour([In][MarshalAs(UnmanagedType.Interface)] object argPCBRegion, [In][MarshalAs(UnmanagedType.Interface)] ICMP_CurvedContourGeometry argGeometry);

	void SetPCBRegionGeometryFromCurvedPoly([In][MarshalAs(UnmanagedType.Interface)] object argPCBRegion, [In][MarshalAs(UnmanagedType.Interface)] ICMP_CurvedPolygonGeometry argGeometry);

	void SetPCBRegionGeometryFromPoly([In][MarshalAs(UnmanagedType.Interface)] object argPCBRegion, [In][MarshalAs(UnmanagedType.Interface)] ICMP_PolygonGeometry argGeometry);

	void SetPCBPolygonGeometry([In][MarshalAs(UnmanagedType.Interface)] object argPCBPolygon, [In][MarshalAs(UnmanagedType.Interface)] ICMP_CurvedPolygonGeometry argGeometry);

	void SetPCBGeometricPolygonGeometry([In][MarshalAs(UnmanagedType.Interface)] object argPCBGeometricPolygon, [In][MarshalAs(UnmanagedType.Interface)] ICMP_PolygonGeometry argGeometry);

	void SetPCBArcGeometry([In][MarshalAs(UnmanagedType.Interface)] object argPCBArc, [In][MarshalAs(UnmanagedType.Interface)] ICMP_ArcGeometry argGeometry);
}
