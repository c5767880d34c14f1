/*
 * Declares the COM contract for a rounded-rectangle geometry as one flat IUnknown vtable. It
 * repeats every inherited member from the object, geometry and rectangle interfaces, then adds a
 * single corner-radius pair at the end. Native and managed callers share objects through this
 * layout, so the order of the slots, not their names, decides which method a call reaches.
 */
namespace RT_Comparison.Interfaces;

using System;
using System.Runtime.InteropServices;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("B5AD3994-AC34-41F7-BEEF-EF5455F40A4D")]
public interface ICMP_RoundedRectGeometry : ICMP_RectGeometry, ICMP_Geometry, ICMP_PCBObject, ICMP_Object
{
    /// <summary>
    /// Inherited members are redeclared with new because an IUnknown-based interop interface gets
    /// no slots from its bases. Moving or dropping one shifts every later slot.
    /// </summary>
    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    new string GetHandle();

    new void SetHandle([MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [In] string argValue);

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    new string GetObjectKind();

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new ICMP_Object GetParentObject();

    new nint GetTag();

    new void SetTag(nint argValue);

    new void SetParentObject([MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] ICMP_Object argValue);

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new ICMP_Object GetTopParent();

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new ICMP_Object Clone();

    new void CopyFrom([MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] ICMP_Object argSourceObject);

    new ulong GetId();

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    new string GetGeometryKind();

    new double GetLineWidth();

    new void SetLineWidth(double argValue);

    new TCMP_Rect GetBoundingRect();

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    new string GetDescription();

    new double GetSizeX();

    new void SetSizeX(double argValue);

    new double GetSizeY();

    new void SetSizeY(double argValue);

    new TCMP_Point GetCenterPoint();

    new void SetCenterPoint([In] TCMP_Point argValue);

    /// <summary>
    /// These are the only members this interface adds. They follow all inherited slots, so any
    /// further method belongs after them.
    /// </summary>
    double GetCornerRadius();

    void SetCornerRadius(double argValue);
}
