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
    }
}
