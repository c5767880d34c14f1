/*
 * Trace contract sharing IAcadSolid's shape, with an int count and 16-bit short indexes, so index
 * values above 32767 cannot be passed across.
 */
using System.Runtime.InteropServices;

namespace RT_ExpImpDxf;

// Trace
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("FC0E98EA-AC61-4358-9CC0-3ACF1A87DDF2")]
public interface IAcadTrace : IAcadEntity
{
    [return:MarshalAs(UnmanagedType.BStr)]
    string GetEntityName();

    [return:MarshalAs(UnmanagedType.BStr)]
    string GetLayer();

    int GetCoordCount();

    double GetCoordX([In] short argIndex);

    double GetCoordY([In] short argIndex);
} // IAcadTrace
