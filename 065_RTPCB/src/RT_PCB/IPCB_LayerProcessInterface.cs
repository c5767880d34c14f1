using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// Callback that PCBInterfaces.IPCB_Board2.ProcessLayersInDisplayOrder calls once per layer.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_LayerProcessInterface
    {
        void ProcessLayer([MarshalAs(UnmanagedType.Interface)] IPCB_LayerObject argLayerObject);
    }
}
