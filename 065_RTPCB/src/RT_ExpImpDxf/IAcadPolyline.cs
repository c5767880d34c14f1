/*
 * Polyline contract exposing a closed flag as a signed one-byte boolean, one constant width, and
 * per-vertex coordinates, bulge and start width read by 32-bit index alongside GetCoordCount.
 */
using System.Runtime.InteropServices;

namespace RT_ExpImpDxf;

// Polyline
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("3645053D-3859-4E3D-9737-08A53AA2C2D6")]
public interface IAcadPolyline : IAcadEntity
{
    [return:MarshalAs(UnmanagedType.BStr)]
    string GetEntityName();

    [return:MarshalAs(UnmanagedType.BStr)]
    string GetLayer();

    [return:MarshalAs(UnmanagedType.I1)]
    bool GetClosed();

    double GetConstantWidth();

    int GetCoordCount();

    double GetCoordX([In] int argIndex);

    double GetCoordY([In] int argIndex);

    double GetBulge([In] int argIndex);

    double GetStartWidth([In] int argIndex);
} // IAcadPolyline
