using System.Runtime.InteropServices;

namespace api3DR
{
    /// <summary>
    /// The core of the host's 3D kernel.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICore
    {
        /// <summary>
        /// The routed length of a primitive in the 3D routing core.
        /// </summary>
        double GetLength([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive);
    }
}
