using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A life-cycle definition: its stages in order.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_LifeCycleDefinition
    {
        int GetStageCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_LifeCycleStage GetStage([In] int argIndex);
    }
}
