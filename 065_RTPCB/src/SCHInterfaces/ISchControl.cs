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
    /// A clickable control drawn on a schematic object.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchControl
    {

        /// <summary>
        /// Members found from the callers and implementers in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        void AddBoundingBox(TCoordRect argRect);
        void ResetBoundingBox();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsControlHit(TLocation argLocation, int argTolerance);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HitControl(TLocation argLocation, [MarshalAs(UnmanagedType.Interface)] ISchDocument argSchDocument, [MarshalAs(UnmanagedType.Interface)] ISCH_GraphicalViewInterface argGraphicalInterface);
    }
}
