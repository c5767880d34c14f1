/*
 * Declares the COM contract for an impedance profile tied to a master layer stack. It carries a
 * named target impedance with a tolerance, diff-pair and coplanar flags, and a collection of trace
 * impedance entries keyed by substack and layer.
 */
using System;
using System.Runtime.InteropServices;
using PCBDataModel.Interfaces.GenericObject;
using RT_PCB;
using Basic;

namespace PCBDataModel.Interfaces.LayerObj;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("5CFD329D-A2F7-44D7-ABA6-BEED03686343")]
public interface IPCBDM_ImpedanceProfile : IPCBDM_Object
{
    IntPtr UID();
    [return: MarshalAs(UnmanagedType.Interface)] IPCBDM_MasterLayerStack GetState_MasterLayerStack();
    [return: MarshalAs(UnmanagedType.BStr)] string GetState_ID();
    [return: MarshalAs(UnmanagedType.BStr)] string GetState_Name();
    /// <summary>
    /// These string setters omit [In], but a by-value string parameter is marshalled in-only by
    /// default, so the behaviour matches the [In] setters elsewhere.
    /// </summary>
    void SetState_Name([MarshalAs(UnmanagedType.BStr)] string argValue);
    [return: MarshalAs(UnmanagedType.BStr)] string GetState_DisplayName();
    void SetState_DisplayName([MarshalAs(UnmanagedType.BStr)] string argValue);
    double GetState_Impedance();
    void SetState_Impedance(double argValue);
    double GetState_ImpedanceTolerance();
    void SetState_ImpedanceTolerance(double argValue);
    [return: MarshalAs(UnmanagedType.I1)] bool GetState_IsDiffPair();
    void SetState_IsDiffPair([MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Trace impedances are reached by index, with GetTraceImpedanceCount bounding it, or by
    /// substack and layer. CreateTraceImpedance uses the same substack-and-layer key, and
    /// RemoveTraceImpedance reports its result as a one-byte bool.
    /// </summary>
    int GetTraceImpedanceCount();
    [return: MarshalAs(UnmanagedType.Interface)] IPCBDM_TraceImpedance GetTraceImpedance(int argIndex);
    [return: MarshalAs(UnmanagedType.Interface)] IPCBDM_TraceImpedance GetTraceImpedance([MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerStack argSubStack, TV7_Layer argLayer);
    [return: MarshalAs(UnmanagedType.Interface)] IPCBDM_TraceImpedance CreateTraceImpedance([MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerStack argSubStack, TV7_Layer argLayer);
    [return: MarshalAs(UnmanagedType.I1)] bool RemoveTraceImpedance([MarshalAs(UnmanagedType.Interface)] IPCBDM_TraceImpedance argTraceImpedance);
    /// <summary>
    /// GetState_ID has no setter, so AssignID, which takes a BSTR, is the way to give the profile
    /// an ID through this interface.
    /// </summary>
    void AssignID([In, MarshalAs(UnmanagedType.BStr)] string argID);
    [return: MarshalAs(UnmanagedType.I1)] bool GetState_IsCoplanar();
    void SetState_IsCoplanar([MarshalAs(UnmanagedType.I1)] bool argValue);
}
