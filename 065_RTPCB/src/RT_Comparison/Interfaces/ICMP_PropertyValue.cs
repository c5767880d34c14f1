/*
 * Holds four string fields for COM callers: name, display text, value and metadata. Each is a get
 * and set pair marshaled as a BSTR.
 */
using System;
using System.Runtime.InteropServices;

using Melnotro.Dxp.Interfaces;

namespace RT_Comparison.Interfaces;


[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("2A6E5783-F8D0-4D9D-85D7-96C7E625E63E")]
public interface ICMP_PropertyValue
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetName();
    void SetName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDisplayText();
    void SetDisplayText([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    /// <summary>
    /// The value travels only as a string, so any number or other type has to be turned into text
    /// and back by the two sides of the call.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetValue();
    void SetValue([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetMetadata();
    void SetMetadata([In, MarshalAs(UnmanagedType.BStr)] string argValue);
}
