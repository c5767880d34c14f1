using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// A callback the managed side implements: the component painter reports that its 3D view was
    /// switched on or off.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ComponentPainter3DChangedHandler
    {
        void Handle3DChangedEvent([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
