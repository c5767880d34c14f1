/*
 * Declares the COM contract for a layer in a stack, the type other interfaces here use for start,
 * stop and filtered layers.
 */
using System;
using System.Runtime.InteropServices;
using PCBDataModel.Interfaces.GenericObject;
using RT_PCB;
using Basic;

namespace PCBDataModel.Interfaces.LayerObj;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("AD87DCF7-B9C7-496D-99DF-F66C0F3F02C1")]
public interface IPCBDM_LayerObject : IPCBDM_Object
{
    IntPtr UID();
    [return: MarshalAs(UnmanagedType.BStr)] string GetProperty_ID();
    void SetProperty_ID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.Interface)] IPCBDM_MasterLayerStack GetProperty_OwnerLayerStack();
    /// <summary>
    /// A layer has a string ID with a setter and a read-only TV7_Layer ID. V6_LayerID returns a
    /// TV6_Layer instead.
    /// </summary>
    TV7_Layer GetProperty_LayerID();
    int GetProperty_OwnerData();
    void SetProperty_OwnerData(int argValue);
    [return: MarshalAs(UnmanagedType.BStr)] string GetProperty_Name();
    void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.BStr)] string GetProperty_OriginalName();
    [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_UsedByPrims();
    void SetProperty_UsedByPrims([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_IsDefault();
    void SetProperty_IsDefault([MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Replicate returns a layer object, while CopyTo writes into one supplied by the caller.
    /// CopyFromDefault takes no argument.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject Replicate();
    void CopyFromDefault();
    void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayerObject);
    [return: MarshalAs(UnmanagedType.I1)] bool SameAs([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject argLayerObject);
    [return: MarshalAs(UnmanagedType.BStr)] string GetDisplayName(TLayerNameDisplayMode argDisplayMode);
    int GetThickness();
    [return: MarshalAs(UnmanagedType.I1)] bool IsInLayerStack();
    /// <summary>
    /// PreviousLayer and NextLayer return TV7_Layer values rather than layer objects.
    /// </summary>
    TV7_Layer PreviousLayer();
    TV7_Layer NextLayer();
    TV6_Layer V6_LayerID();
}
