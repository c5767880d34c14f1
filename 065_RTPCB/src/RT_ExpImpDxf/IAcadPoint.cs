/*
 * Point contract returning name, layer and coordinates; as an IUnknown-based COM interface, its
 * members bind by declaration order.
 */
using System.Runtime.InteropServices;

namespace RT_ExpImpDxf;

// Point
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("54B50872-6C4B-44B5-A63B-5997ED94EF2C")]
public interface IAcadPoint : IAcadEntity
{
    [return:MarshalAs(UnmanagedType.BStr)]
    string GetEntityName();

    [return:MarshalAs(UnmanagedType.BStr)]
    string GetLayer();

    double GetX();

    double GetY();
} // IAcadPoint
