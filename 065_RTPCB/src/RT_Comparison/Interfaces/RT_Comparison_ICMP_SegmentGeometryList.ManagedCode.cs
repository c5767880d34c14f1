/*
 * Declares an indexed COM collection of segment geometries with Get, GetCount, Delete and
 * ClearAll. AddArc returns an arc interface and AddSegment returns a segment interface, while Add
 * takes an existing segment. It inherits nothing, so its vtable begins directly with Get.
 */
namespace RT_Comparison.Interfaces;

using System;
using System.Runtime.InteropServices;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("A547522F-F60D-49A1-84F2-EE2BCEC5E928")]
public interface ICMP_SegmentGeometryList
{
    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    ICMP_SegmentGeometry Get(int argIndex);

    int GetCount();

    void Add([MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] ICMP_SegmentGeometry argSegment);

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    ICMP_ArcGeometry AddArc();

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    ICMP_SegmentGeometry AddSegment();

    void Delete(int argIndex);

    void ClearAll();
}
