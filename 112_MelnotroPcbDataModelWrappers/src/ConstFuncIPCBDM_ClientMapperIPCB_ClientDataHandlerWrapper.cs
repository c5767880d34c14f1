/*
 * Wraps a ConstFunc delegate from IPCBDM_ClientMapper to IPCB_ClientDataHandler so it can be
 * passed where the IConstFuncIPCBDM_ClientMapperIPCB_ClientDataHandler interface is expected.
 * Invoke passes its argument to the delegate and returns the result unchanged, with no wrapper
 * conversion on either side.
 */
using TypeWrapperInterfaces;

namespace Melnotro.Pcb.DataModel.Wrappers
{
    internal class ConstFuncIPCBDM_ClientMapperIPCB_ClientDataHandlerWrapper : ConstFuncIPCBDM_ClientMapperIPCB_ClientDataHandler_intf.IConstFuncIPCBDM_ClientMapperIPCB_ClientDataHandler, IFunc<PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper, RT_PCB.IPCB_ClientDataHandler>
    {
        private readonly ConstFunc<PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper, RT_PCB.IPCB_ClientDataHandler> callback;
        private ConstFuncIPCBDM_ClientMapperIPCB_ClientDataHandlerWrapper(ConstFunc<PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper, RT_PCB.IPCB_ClientDataHandler> callback)
        {
            this.callback = callback;
        }

        public RT_PCB.IPCB_ClientDataHandler Invoke(PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper param)
        {
            return callback(param);
        }

        public static ConstFuncIPCBDM_ClientMapperIPCB_ClientDataHandlerWrapper Create(ConstFunc<PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper, RT_PCB.IPCB_ClientDataHandler> callback)
        {
            // A null delegate gives a null wrapper. The constructor is private, so Create is the
            // only way to build one, and every instance holds a non-null delegate.
            if (callback == null)
            {
                return null;
            }
            return new ConstFuncIPCBDM_ClientMapperIPCB_ClientDataHandlerWrapper(callback);
        }
    }
}
