/*
 * Solid contract shaped like IAcadTrace and IAcadRasterImage: an int count with 16-bit short
 * indexes for the X and Y getters.
 */
using System.Runtime.InteropServices;

namespace RT_ExpImpDxf;

// Solid
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("A146C647-8FE0-4FB2-AEB7-1A0394E607C1")]
public interface IAcadSolid : IAcadEntity
{
    [return:MarshalAs(UnmanagedType.BStr)]
    string GetEntityName();

    [return:MarshalAs(UnmanagedType.BStr)]
    string GetLayer();

    int GetCoordCount();

    double GetCoordX([In] short argIndex);

    double GetCoordY([In] short argIndex);
} // IAcadSolid
