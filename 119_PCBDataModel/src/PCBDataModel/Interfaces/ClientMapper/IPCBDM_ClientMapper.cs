using System.Runtime.InteropServices;

namespace PCBDataModel.Interfaces.ClientMapper
{
    /// <summary>
    /// The host's data-model object as the client maps it: what containers, layer stacks and iterators hand out and take; callers cast it to the object's own interface. It holds the client's data handler.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_ClientMapper
    {
        /// <summary>
        /// The client's handler of this object (its managed implementation), null when none.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_ClientDataHandler GetClientDataHandle();

        void SetClientDataHandle([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_ClientDataHandler argValue);
    }
}
