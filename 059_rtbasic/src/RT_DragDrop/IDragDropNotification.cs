using System.Runtime.InteropServices;

namespace RT_DragDrop
{
    /// <summary>
    /// A notification of drag and drop: the object dropped.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDragDropNotification : RT_ClientServerInterface.INotification
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IDragDropObject GetDragDropObject();
    }
}
