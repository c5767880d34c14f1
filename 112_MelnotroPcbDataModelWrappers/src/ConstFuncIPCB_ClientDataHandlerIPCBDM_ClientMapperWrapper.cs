/*
 * Wraps a ConstFunc delegate from IPCB_ClientDataHandler to IPCBDM_ClientMapper behind the
 * IConstFuncIPCB_ClientDataHandlerIPCBDM_ClientMapper interface. Invoke forwards the argument and
 * returns the delegate's result as is, without converting either value to or from a managed
 * wrapper.
 */
using TypeWrapperInterfaces;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    internal class ConstFuncIPCB_ClientDataHandlerIPCBDM_ClientMapperWrapper : ConstFuncIPCB_ClientDataHandlerIPCBDM_ClientMapper_intf.IConstFuncIPCB_ClientDataHandlerIPCBDM_ClientMapper, IFunc<RT_PCB.IPCB_ClientDataHandler, PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper>
    {
        private readonly ConstFunc<RT_PCB.IPCB_ClientDataHandler, PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper> callback;
        private ConstFuncIPCB_ClientDataHandlerIPCBDM_ClientMapperWrapper(ConstFunc<RT_PCB.IPCB_ClientDataHandler, PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper> callback)
        {
            this.callback = callback;
        }

        public PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper Invoke(RT_PCB.IPCB_ClientDataHandler param)
        {
            return callback(param);
        }

        public static ConstFuncIPCB_ClientDataHandlerIPCBDM_ClientMapperWrapper Create(ConstFunc<RT_PCB.IPCB_ClientDataHandler, PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper> callback)
        {
            // A null delegate gives a null wrapper. Since the constructor is private and only
            // Create calls it, no instance ever holds a null delegate.
            if (callback == null)
            {
                return null;
            }
            return new ConstFuncIPCB_ClientDataHandlerIPCBDM_ClientMapperWrapper(callback);
        }
    }
}
