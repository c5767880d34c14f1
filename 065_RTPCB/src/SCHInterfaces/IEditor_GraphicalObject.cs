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
    /// An interactive editor of one graphical object.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEditor_GraphicalObject
    {

        /// <summary>
        /// Members found from the callers and implementers in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IGraphicalObject GetInteractiveObject();
        void SetInteractiveObject([MarshalAs(UnmanagedType.Interface)] IGraphicalObject argValue);
        Rt_Schematic.TPlacementResult GetPlacementResult();
        Rt_Schematic.TRollOverExitState GetRollOverExitState();
    }
}
