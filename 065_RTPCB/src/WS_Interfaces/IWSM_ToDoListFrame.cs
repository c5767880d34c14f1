using System.Runtime.InteropServices;

namespace WS_Interfaces
{
    /// <summary>
    /// Host interface IWSM_ToDoListFrame: the project frame that shows the to-do list, which reads
    /// the list's items again when told.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_ToDoListFrame
    {
        void UpdateItems();
    }
}
