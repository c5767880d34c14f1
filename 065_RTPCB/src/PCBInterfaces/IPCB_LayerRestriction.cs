/*
 * Declares one COM getter returning, as an interface pointer, the layer set a restriction forbids.
 */
using System.Runtime.InteropServices;

namespace PCBInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_LayerRestriction
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetState_ForbiddenLayers();
    }
}
