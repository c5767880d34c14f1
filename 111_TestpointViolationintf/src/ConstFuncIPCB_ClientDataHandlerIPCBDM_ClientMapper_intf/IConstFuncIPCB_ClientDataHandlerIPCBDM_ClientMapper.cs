/*
 * COM-visible callable for the reverse direction: it maps an IPCB_ClientDataHandler back to an
 * IPCBDM_ClientMapper.
 */
using System.Runtime.InteropServices;
using PCBDataModel.Interfaces.ClientMapper;
using RT_PCB;
using TypeWrapperInterfaces;

namespace ConstFuncIPCB_ClientDataHandlerIPCBDM_ClientMapper_intf;
[Guid("73F49F1D-8205-4BE9-93FA-1AFDB01D89E8")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IConstFuncIPCB_ClientDataHandlerIPCBDM_ClientMapper : IFunc<IPCB_ClientDataHandler, IPCBDM_ClientMapper>
{
    /// <summary>
    /// The [In] argument is marshaled to the callee only, and the result comes back as an interface
    /// pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    new IPCBDM_ClientMapper Invoke([In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argParam1);
}
