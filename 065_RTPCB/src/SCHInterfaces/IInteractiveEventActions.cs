using System;
using System.Runtime.InteropServices;
using Basic;
using rt_basic;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;

namespace SCHInterfaces
{
    /// <summary>
    /// Callbacks of an interactive placement process.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInteractiveEventActions
    {

        /// <summary>
        /// Members found from the callers and implementers in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        void ExecuteIfSuccess();
        void ExecuteIfFail();
    }
}
