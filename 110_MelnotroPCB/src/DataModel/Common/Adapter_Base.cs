using Melnotro.Pcb.DataModel.Wrappers;

namespace Melnotro.Pcb.DataModel.Common
{
    /// <summary>
    /// The host's scripting-side object (its IPCB_* interfaces) of a managed wrapper.
    /// </summary>
    public static class Adapter_Base
    {
        public static class TBaseAdapter
        {
            /// <summary>
            /// The host object of the wrapper's implementation; null for no wrapper.
            /// </summary>
            public static RT_PCB.IPCB_Primitive CreateAdapter(Primitive aWrapper)
                => Wrappers.Common.Utils.ConvertManagedObjectToIPCB<RT_PCB.IPCB_Primitive>(aWrapper);
        }
    }
}
