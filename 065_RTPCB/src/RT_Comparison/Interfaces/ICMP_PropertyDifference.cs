/*
 * Describes, for COM callers, one named difference with display text, a kind and a tag attached by
 * the caller.
 */
using System;
using System.Runtime.InteropServices;

using Melnotro.Dxp.Interfaces;

namespace RT_Comparison.Interfaces;


[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("76031D71-DAB3-4E60-9BD1-3844C8385639")]
public interface ICMP_PropertyDifference : ICMP_Difference
{
    /// <summary>
    /// GetId returns a 32-bit uint, unlike the 64-bit ulong ids of the ICMP_Object interfaces.
    /// GetTag here passes a COM object instead of a pointer-sized integer.
    /// </summary>
    uint GetId();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetName();
    void SetName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDisplayText();
    void SetDisplayText([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    void CopyFrom([In, MarshalAs(UnmanagedType.Interface)] ICMP_Difference argSourceDifference);
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetTag();
    void SetTag([In, MarshalAs(UnmanagedType.Interface)] object argTag);
    TCMP_PropertyDifferenceKind GetKind();
}
