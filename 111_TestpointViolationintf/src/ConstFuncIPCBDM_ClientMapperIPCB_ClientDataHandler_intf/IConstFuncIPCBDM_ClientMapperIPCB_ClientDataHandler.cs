/*
 * COM-visible callable that turns an IPCBDM_ClientMapper into an IPCB_ClientDataHandler and is
 * exposed through an IUnknown vtable.
 */
using System;
using System.Runtime.InteropServices;
using PCBDataModel.Interfaces.ClientMapper;
using RT_PCB;
using TypeWrapperInterfaces;

namespace ConstFuncIPCBDM_ClientMapperIPCB_ClientDataHandler_intf;
[Guid("08512586-30C1-4CCE-8F21-4439C6E84974")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IConstFuncIPCBDM_ClientMapperIPCB_ClientDataHandler : IFunc<IPCBDM_ClientMapper, IPCB_ClientDataHandler>
{
    /// <summary>
    /// The new keyword redeclares the generic IFunc member so that it gets a non-generic COM slot.
    /// Both the argument and the result cross as interface pointers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    new IPCB_ClientDataHandler Invoke([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_ClientMapper argParam1);
}
