using System.Runtime.InteropServices;
using rt_basic;

namespace RT_DragDrop
{
    /// <summary>
    /// A document view that objects can be dragged over and dropped on: the host tells it when a
    /// drag enters, moves over, leaves or drops, a key pressed while dragging, and when to paint.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDragDropTarget
    {
        void HandleDragOver([In, MarshalAs(UnmanagedType.Interface)] IDragDropObject argDragDropInfo);
        void HandleDragDrop([In, MarshalAs(UnmanagedType.Interface)] IDragDropObject argDragDropInfo);
        void HandleDragEnter([In, MarshalAs(UnmanagedType.Interface)] IDragDropObject argDragDropInfo);
        void HandleDragLeave([In, MarshalAs(UnmanagedType.Interface)] IDragDropObject argDragDropInfo);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleKeyPress([In, MarshalAs(UnmanagedType.Interface)] IDragDropObject argDragDropInfo, int argKey, TShiftState argShift);

        void HandleDragPaint([In, MarshalAs(UnmanagedType.Interface)] IDragDropObject argDragDropInfo, TMsg argMsg);
    }
}
