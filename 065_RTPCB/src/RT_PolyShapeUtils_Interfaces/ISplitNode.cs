/*
 * Declares a COM-visible interface for nodes of a binary split tree. Each node exposes the index
 * and end points of its split line, links to its parent and to its left and right child nodes, and
 * the shapes on the left and right. Points return by value as TPoint2D; nodes and shapes return as
 * interface pointers.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PolyShapeUtils_Interfaces {
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("CED0627D-C59C-4993-99EE-B06DED9D2E96")]
    public interface ISplitNode
    {
        public int GetSplitLineIndex();
        public TPoint2D GetSplitLineStartPoint();
        public TPoint2D GetSplitLineEndPoint();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISplitNode GetParentNode();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISplitNode GetLeftNode();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISplitNode GetRightNode();
        [return: MarshalAs(UnmanagedType.Interface)]
        IShape GetLeftShape();
        [return: MarshalAs(UnmanagedType.Interface)]
        IShape GetRightShape();
    }
}
