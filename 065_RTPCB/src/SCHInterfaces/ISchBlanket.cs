using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// The engine side of a blanket: a polygon whose directives apply to the objects it covers; tells
    /// whether an object lies inside it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchBlanket : IStraightPolygon, IPolygon, IGraphicalObject, IBasicContainer
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsObjectInBlanket([MarshalAs(UnmanagedType.Interface)] IGraphicalObject argObject);
    }
}
