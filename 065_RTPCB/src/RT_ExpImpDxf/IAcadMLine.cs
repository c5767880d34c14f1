/*
 * Multiline contract exposing its vertices as a count plus X and Y getters by 32-bit index, with
 * name and layer redeclared in its vtable.
 */
using System.Runtime.InteropServices;

namespace RT_ExpImpDxf;

// MLine
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("5B44A050-1F98-48B9-8AC5-B4A413D0CBD6")]
public interface IAcadMLine : IAcadEntity
{
    [return:MarshalAs(UnmanagedType.BStr)]
    string GetEntityName();

    [return:MarshalAs(UnmanagedType.BStr)]
    string GetLayer();

    int GetCoordCount();

    double GetCoordX([In] int argIndex);

    double GetCoordY([In] int argIndex);
} // IAcadMLine
