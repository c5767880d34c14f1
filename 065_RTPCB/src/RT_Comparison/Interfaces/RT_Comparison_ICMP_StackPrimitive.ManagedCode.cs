/*
 * Declares the COM vtable for a placed stack primitive. Inherited object and primitive members
 * cover location, rotation, visibility, net, start and end layers, and local/world conversions.
 * Its own slots then expose the stack geometry along with solder-mask expansion and tenting for
 * each side. GetGeometry returns the stack geometry interface declared above, which holds the
 * shape and hole. Top and bottom each have their own getter and setter, so each side is read and
 * written separately.
 */
namespace RT_Comparison.Interfaces;

using System;
using System.Runtime.InteropServices;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("DD5B0615-4D9A-40D9-A2C3-AC4520C04EF9")]
public interface ICMP_StackPrimitive : ICMP_Primitive, ICMP_PCBObject, ICMP_Object
{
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

    new TCMP_Point GetLocation();

    new void SetLocation([In] TCMP_Point argValue);

    new double GetRotation();

    new void SetRotation(double argValue);

    /// <summary>
    /// Visibility crosses as a one-byte I1 value in both directions, so the getter and setter
    /// marshal the same width.
    /// </summary>
    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    new bool GetVisible();

    new void SetVisible([MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new ICMP_Net GetNet();

    new void SetNet([MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] ICMP_Net argValue);

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new ICMP_Layer GetStartLayer();

    new void SetStartLayer([MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] ICMP_Layer argValue);

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    new ICMP_Layer GetEndLayer();

    new void SetEndLayer([MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] ICMP_Layer argValue);

    /// <summary>
    /// These four conversions map a point or a rotation between the primitive's local frame and
    /// world coordinates, taking a value in one frame and returning it in the other.
    /// </summary>
    new TCMP_Point GetWorldPoint([In] TCMP_Point argLocalPoint);

    new TCMP_Point GetLocalPoint([In] TCMP_Point argWorldPoint);

    new double GetWorldRotation([In] double argLocalRotation);

    new double GetLocalRotation([In] double argWorldRotation);

    new TCMP_Rect GetBoundingRect();

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    new string GetDescription();

    /// <summary>
    /// GetGeometry has no matching setter in this interface, so the stack geometry is worked with
    /// through the interface it returns.
    /// </summary>
    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    ICMP_StackGeometry GetGeometry();

    /// <summary>
    /// Expansions are plain doubles, kept separately for the top and bottom sides.
    /// </summary>
    double GetSolderMaskExpansionTop();

    void SetSolderMaskExpansionTop(double argValue);

    double GetSolderMaskExpansionBottom();

    void SetSolderMaskExpansionBottom(double argValue);

    /// <summary>
    /// The tenting flags use I1 like the other bools, with one getter and setter pair per side.
    /// </summary>
    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetIsTentedTop();

    void SetIsTentedTop([MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetIsTentedBottom();

    void SetIsTentedBottom([MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
}
