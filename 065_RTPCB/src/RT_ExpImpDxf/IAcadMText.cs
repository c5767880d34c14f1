/*
 * Multiline-text contract giving placement (insertion point, rotation), size (height, width), the
 * text as a BSTR and an attachment point as an unsigned 32-bit value; declaration order fixes each
 * member's vtable slot.
 */
using System.Runtime.InteropServices;

namespace RT_ExpImpDxf;

// MText
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("43D3FD9A-B298-40E6-B084-D16B2F60163B")]
public interface IAcadMText : IAcadEntity
{
    [return:MarshalAs(UnmanagedType.BStr)]
    string GetEntityName();

    [return:MarshalAs(UnmanagedType.BStr)]
    string GetLayer();

    double GetRotation();

    double GetHeight();

    double GetWidth();

    double GetInsertionPointX();

    double GetInsertionPointY();

    [return:MarshalAs(UnmanagedType.BStr)]
    string GetText();

    uint GetAttachmentPoint();
} // IAcadMText
