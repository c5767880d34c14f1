/*
 * Spline contract exposing a rational flag as a signed one-byte boolean, and control points and
 * knots each with their own count. Its weight getter takes a 32-bit index but has no count of its
 * own.
 */
using System.Runtime.InteropServices;

namespace RT_ExpImpDxf;

// Spline
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("2DAB9A2C-03B0-4091-8113-7FDDC1982D95")]
public interface IAcadSpline : IAcadEntity
{
    [return:MarshalAs(UnmanagedType.BStr)]
    string GetEntityName();

    [return:MarshalAs(UnmanagedType.BStr)]
    string GetLayer();

    [return:MarshalAs(UnmanagedType.I1)]
    bool GetIsRational();

    int GetNumberOfControlPoints();

    int GetKnotsCount();

    double GetControlPointX([In] int argIndex);

    double GetControlPointY([In] int argIndex);

    double GetKnot([In] int argIndex);

    double GetWeight([In] int argIndex);
} // IAcadSpline
