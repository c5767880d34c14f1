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
    /// Snap, visible and hot spot grid settings.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGridSetting
    {

        /// <summary>
        /// Members found from the callers and implementers in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SnapGridOn();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_HotspotGridOn();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_VisibleGridOn();
        int GetState_SnapGridSize();
        int GetState_HotspotGridSize();
        int GetState_VisibleGridSize();
        void SetState_SnapGridOn([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_HotspotGridOn([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_VisibleGridOn([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_SnapGridSize(int argValue);
        void SetState_HotspotGridSize(int argValue);
        void SetState_VisibleGridSize(int argValue);
    }
}
