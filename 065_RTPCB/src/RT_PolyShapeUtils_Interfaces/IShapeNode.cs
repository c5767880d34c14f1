/*
 * Declares a COM-visible interface for a tree of shape nodes. A node can move up to its parent,
 * reach a child by index up to the child count, attach a child built from an IShape, and read or
 * replace its own shape. Node and shape references are marshaled as COM interface pointers.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PolyShapeUtils_Interfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("CED0627D-C59C-4993-99EE-B06DED9D2E96")]
    public interface IShapeNode
    {
        /// <summary>
        /// The interface derives only from IUnknown, so native callers reach these methods through
        /// vtable slots in declaration order; reordering members changes the binary contract.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IShapeNode GetParentNode();

        int GetChildrenNodeCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IShapeNode GetChildNode(int argIndex);

        [return:MarshalAs(UnmanagedType.Interface)]
        IShapeNode AddChildNode([MarshalAs(UnmanagedType.Interface)] IShape argChildShape);

        [return:MarshalAs(UnmanagedType.Interface)]
        IShape GetShape();
        void SetShape([MarshalAs(UnmanagedType.Interface)] IShape argShape);
    }
}
