/*
 * Declares the COM contract for an internal plane: the signal layers on either side of it, its net
 * name and a pull-back distance.
 */
using System;
using System.Runtime.InteropServices;
using PCBDataModel.Interfaces.GenericObject;

namespace PCBDataModel.Interfaces.LayerObj;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("FF1B59FF-2661-42A7-9170-8DF9E2AF1552")]
public interface IPCBDM_InternalPlane : IPCBDM_Object
{
    IntPtr UID();
    /// <summary>
    /// Both neighbour getters return signal-layer interfaces and have no setters, so they can only
    /// be queried here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)] IPCBDM_SignalLayer GetProperty_FirstPreviousSignalLayer();
    [return: MarshalAs(UnmanagedType.Interface)] IPCBDM_SignalLayer GetProperty_FirstNextSignalLayer();
    [return: MarshalAs(UnmanagedType.BStr)] string GetProperty_NetName();
    void SetProperty_NetName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    int GetProperty_PullBackDistance();
    void SetProperty_PullBackDistance(int argValue);
}
