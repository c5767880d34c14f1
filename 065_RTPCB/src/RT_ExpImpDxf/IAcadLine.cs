/*
 * Line contract deriving from IAcadCurve, with endpoint setters and per-coordinate getters as
 * plain doubles. Entity name and layer are redeclared so they occupy this interface's own vtable
 * slots.
 */
using System.Runtime.InteropServices;

namespace RT_ExpImpDxf;

// Line
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("8E05D68F-CFA7-4B9F-8A25-5911C48B6A94")]
public interface IAcadLine : IAcadCurve
{
    [return:MarshalAs(UnmanagedType.BStr)]
    string GetEntityName();

    [return:MarshalAs(UnmanagedType.BStr)]
    string GetLayer();

    void SetStartPoint([In] double argx, [In] double argy);

    void SetEndPoint([In] double argx, [In] double argy);

    double GetStartPointX();

    double GetEndPointX();

    double GetStartPointY();

    double GetEndPointY();
} // IAcadLine
