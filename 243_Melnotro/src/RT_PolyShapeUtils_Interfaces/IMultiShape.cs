/*
 * Declares a COM IUnknown interface for an indexed collection of IShape objects marshalled as
 * interface pointers. Shapes are read and deleted by int index, and GetShapeCount gives the count.
 * FindParentShapeForHole takes one shape and returns another.
 */
using System.Runtime.InteropServices;

namespace RT_PolyShapeUtils_Interfaces
{
    [ComVisible(true)]
    [Guid("1C6BF485-DB27-4743-AD90-ED7E1FC53A3E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMultiShape
    {
        int GetShapeCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IShape GetShape(int argI);
        [return: MarshalAs(UnmanagedType.Interface)]
        IShape CreateShape();
        void AddShape([MarshalAs(UnmanagedType.Interface)] IShape argShape);
        void DeleteShape(int argIndex);
        void ClearShapes();

        [return: MarshalAs(UnmanagedType.Interface)]
        IShape FindParentShapeForHole([MarshalAs(UnmanagedType.Interface)] IShape argHoleShape);

    };
}
