/*
 * COM interface for a node in a tree of shapes. Each node holds one IShape, links to its parent,
 * and indexes its children. AddChildNode takes a shape and returns a node, and
 * IRegionShapeSplitter.GetResultShapeRootNode returns the root of such a tree.
 */
using System.Runtime.InteropServices;


namespace RT_PolyShapeUtils_Interfaces
{
    [ComVisible(true)]
    [Guid("CED0627D-C59C-4993-99EE-B06DED9D2E96")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShapeNode
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IShapeNode GetParentNode();
        int GetChildrenNodeCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IShapeNode GetChildNode(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IShapeNode AddChildNode([MarshalAs(UnmanagedType.Interface)] IShape argChildShape);
        [return: MarshalAs(UnmanagedType.Interface)]
        IShape GetShape();
        void SetShape([MarshalAs(UnmanagedType.Interface)] IShape argShape);
    }
}
