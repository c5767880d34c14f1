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
    /// A list of event handlers called in turn.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEventHandlersList
    {

        /// <summary>
        /// Members found from the callers and implementers in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        int GetCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IHandlerInfo Get(int argIndex);
    }
}
