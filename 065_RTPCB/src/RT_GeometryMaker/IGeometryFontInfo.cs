/*
 * COM contract describing a font by name, four style flags returned as signed one-byte booleans,
 * rotation and size. Members bind by vtable slot, so declaration order must stay.
 */
using System.Runtime.InteropServices;

namespace RT_GeometryMaker;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("9007563E-6A9A-491E-9D85-5BBAA993C362")]
public interface IGeometryFontInfo
{
    [return:MarshalAs(UnmanagedType.BStr)]
    string GetName();

    [return:MarshalAs(UnmanagedType.I1)]
    bool GetUndeline();

    [return:MarshalAs(UnmanagedType.I1)]
    bool GetItalic();

    [return:MarshalAs(UnmanagedType.I1)]
    bool GetBold();

    [return:MarshalAs(UnmanagedType.I1)]
    bool GetStrikeout();

    double GetRotation();

    double GetSize();
} // IGeometryFontInfo
