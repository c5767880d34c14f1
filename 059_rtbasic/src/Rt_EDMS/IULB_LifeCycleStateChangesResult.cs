using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The life-cycle state changes of the item revisions a vault request named.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_LifeCycleStateChangesResult : IEDM_AsyncResult
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        rt_basic.IInterfaceList GetLifeCycleStateChanges();
    }
}
