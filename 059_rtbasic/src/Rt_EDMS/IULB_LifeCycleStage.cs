using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A stage of a life-cycle definition: its states in order.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_LifeCycleStage
    {
        int GetStateCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_LifeCycleState GetState([In] int argIndex);
    }
}
