using System.Runtime.InteropServices;
using RT_PCB;

namespace PCBInterfaces
{
    /// <summary>
    /// Makes the component information the host keeps of a board component (its source, library
    /// item, variant and parameters).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBComponentInfoFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBComponentInfo CreatePCBComponentInfo([MarshalAs(UnmanagedType.Interface)] IPCB_Component component, [MarshalAs(UnmanagedType.I1)] bool markParametersAsImported);
    }
}
