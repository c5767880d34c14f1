using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The board's notification of primitive changes as they happen.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_LivePrimitiveChanges
    {
        /// <summary>
        /// Drops a primitive shown while a tool runs (not yet on the board) from the changes.
        /// </summary>
        void RemoveDynamicPrimitive([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
    }
}
