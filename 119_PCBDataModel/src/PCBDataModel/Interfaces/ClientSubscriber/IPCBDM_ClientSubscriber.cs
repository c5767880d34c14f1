using System.Runtime.InteropServices;
using PCBDataModel.Interfaces.ClientMapper;
using PCBRuleSystem.Interfaces.Rule;
using RT_PCB;

namespace PCBDataModel.Interfaces.ClientSubscriber
{
    /// <summary>
    /// What the host's data model tells its managed client about the objects' lifetimes: an object
    /// destroyed (with its client data handler), a violation created.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_ClientSubscriber
    {
        void DestroyClient([In, MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler aClientDataHandle, [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_ClientMapper aDMPrimitive);

        void CreateClientViolation([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_Violation aDMViolation);
    }
}
