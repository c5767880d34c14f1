/*
 * Single-line text contract, like IAcadMText but without width or attachment point: it gives the
 * insertion point, rotation, height and the text as a BSTR.
 */
using System.Runtime.InteropServices;

namespace RT_ExpImpDxf;

// Text
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("54FB6BF4-2DCC-412F-B6DF-42E19D70E6D5")]
public interface IAcadText : IAcadEntity
{
    [return:MarshalAs(UnmanagedType.BStr)]
    string GetEntityName();

    [return:MarshalAs(UnmanagedType.BStr)]
    string GetLayer();

    double GetRotation();

    double GetHeight();

    double GetInsertionPointX();

    double GetInsertionPointY();

    [return:MarshalAs(UnmanagedType.BStr)]
    string GetText();
} // IAcadText
