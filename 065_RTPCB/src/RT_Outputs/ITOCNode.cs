/*
 * Represents one node of a table-of-contents tree for output pages. Each node carries a display
 * name, bounding and highlight rectangles, a highlight key, a page index, a kind and a component
 * flag. Child nodes can be added, found by name, read by index, removed and sorted by name.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Outputs
{
    /// <summary>
    /// Host interface ITOCNode.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITOCNode
    {
        void AddAttribute([MarshalAs(UnmanagedType.BStr)] string argAttribute);
        /// <summary>
        /// The two rectangles are passed by value, and argIsComponent is marshaled as a one-byte
        /// boolean.
        /// </summary>
        int AddChild([MarshalAs(UnmanagedType.BStr)] string argName, TRect argBoundingRectangle, TRect argHighlightRectangle, [MarshalAs(UnmanagedType.BStr)] string argHighlightKey, int argPageIndex, [MarshalAs(UnmanagedType.I1)] bool argIsComponent, TTOCObjectKind argKind);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITOCNode FindChildByName([MarshalAs(UnmanagedType.BStr)] string argName);
        TRect GetState_BoundingRectangle();
        int GetState_ChildCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ITOCNode GetState_Children(int argIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DisplayName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_HighlightKey();
        TRect GetState_HighlightRectangle();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsComponent();
        TTOCObjectKind GetState_Kind();
        int GetState_PageIndex();
        void RemoveChild(int argIndex);
        void SortChildrenByName();
    }
}
