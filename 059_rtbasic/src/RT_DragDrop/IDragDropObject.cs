using System;
using System.Runtime.InteropServices;

namespace RT_DragDrop
{
    /// <summary>
    /// An object carried by drag and drop.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDragDropObject
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCancelDragDrop();
        void SetCancelDragDrop([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetDragImage([In] IntPtr argValue);
        void SetSourceWindow([In] IntPtr argValue);
        /// <summary>The cursor shown while the object is dragged (a native cursor handle; 074's objects keep it, 137's drop targets set it).</summary>
        void SetCursor([In] UIntPtr argValue);
    }
}
