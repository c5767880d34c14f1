/*
 * COM interface that creates the library's objects: multi-shapes, shapes, edges of a given
 * TShapeEdgeType, quad trees and rect lists, each returned as an interface pointer. It can supply
 * the IRectList that IQuadTree.Rebuild takes.
 */
using System.Runtime.InteropServices;


namespace RT_PolyShapeUtils_Interfaces
{
    [ComVisible(true)]
    [Guid("CF1A2FAE-8A87-4738-847F-A5728F62AF9D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShapeFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IMultiShape CreateMultiShape();
        [return: MarshalAs(UnmanagedType.Interface)]
        IShape CreateShape();
        [return: MarshalAs(UnmanagedType.Interface)]
        IShapeEdge CreateEdge(TShapeEdgeType argType);
        [return: MarshalAs(UnmanagedType.Interface)]
        IQuadTree CreateQuadTree();
        [return: MarshalAs(UnmanagedType.Interface)]
        IRectList CreateRectList();
    };
}
