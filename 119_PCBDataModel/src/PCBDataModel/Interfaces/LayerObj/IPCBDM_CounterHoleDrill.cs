/*
 * Declares the COM contract for a drill layer pair that also carries counter-hole parameters and a
 * use count. IUnknown-based interfaces get vtable slots only from their own declarations, so the
 * body repeats every IPCBDM_DrillLayerPair member in the same order before the counter-hole
 * members. That lets the first slots line up with that interface. Booleans cross as one-byte
 * values, strings as BSTRs and objects as COM interface pointers.
 */
using System;
using System.Runtime.InteropServices;
using PCBDataModel.Interfaces.GenericObject;
using RT_PCB;
using Basic;

namespace PCBDataModel.Interfaces.LayerObj;

/// <summary>
/// InterfaceIsIUnknown gives a vtable of the three IUnknown slots followed by these methods in
/// declaration order, with no IDispatch slots; inserting, removing or reordering a member shifts
/// every later slot and breaks native code built against this GUID.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("198C0102-FA4B-4684-A7E4-5B9C1EBBC1DA")]
public interface IPCBDM_CounterHoleDrill : IPCBDM_DrillLayerPair, IPCBDM_Object
{
    IntPtr UID();
    [return: MarshalAs(UnmanagedType.Interface)] object GetProperty_DataModel();
    void SetProperty_DataModel([In, MarshalAs(UnmanagedType.Interface)] object argValue);
    [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_PlotDrillDrawing();
    void SetProperty_PlotDrillDrawing([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_PlotDrillGuide();
    void SetProperty_PlotDrillGuide([MarshalAs(UnmanagedType.I1)] bool argValue);
    TV7_Layer GetProperty_LowLayer();
    void SetProperty_LowLayer(TV7_Layer argLayer);
    TV7_Layer GetProperty_HighLayer();
    void SetProperty_HighLayer(TV7_Layer argValue);
    [return: MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject GetProperty_StartLayer();
    [return: MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerObject GetProperty_StopLayer();
    [return: MarshalAs(UnmanagedType.Interface)] IPCBDM_DrillLayerPairSubstacks GetProperty_Substacks();
    [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_IsBackDrill();
    void SetProperty_IsBackDrill([MarshalAs(UnmanagedType.I1)] bool argValue);
    TDrillLayerPairType GetProperty_DrillLayerPairType();
    void SetProperty_DrillLayerPairType(TDrillLayerPairType argValue);
    [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Inverted();
    void SetProperty_Inverted([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.BStr)] string GetState_Description(TUnit argDisplayUnit);
    [return: MarshalAs(UnmanagedType.Interface)] IPCBDM_DrillLayerPair Replicate();
    void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_DrillLayerPair argLayerPair);
    [return: MarshalAs(UnmanagedType.I1)] bool IsSimilarTo([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_DrillLayerPair argDrillLayerPair);
    [return: MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet IntersectingStackLayers();
    void OrderLayers();
    [return: MarshalAs(UnmanagedType.I1)] bool IsDefinedIn([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerStackBase argLayerStack);
    void AddToSubstack([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerStackBase argLayerStack);
    void DelFromSubstack([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerStackBase argLayerStack);
    /// <summary>
    /// Overloads that take a BSTR stack ID in place of a layer-stack interface still get their own
    /// slots, placed after the interface overloads above.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)] bool IsDefinedIn([In, MarshalAs(UnmanagedType.BStr)] string argStackID);
    void AddToSubstack([In, MarshalAs(UnmanagedType.BStr)] string argStackID);
    void DelFromSubstack([In, MarshalAs(UnmanagedType.BStr)] string argStackID);
    void DelFromAllSubstacks();
    void Substacks_FromString([In, MarshalAs(UnmanagedType.BStr)] string argSource);
    [return: MarshalAs(UnmanagedType.BStr)] string Substacks_ToString();
    [return: MarshalAs(UnmanagedType.I1)] bool IsCounterHole();
    /// <summary>
    /// Members from here on exist only on this interface. The use count has no setter, so callers
    /// change it through IncUseCount and DecUseCount, which each return an int.
    /// </summary>
    int GetProperty_UseCount();
    [return: MarshalAs(UnmanagedType.Interface)] IPCB_CounterHoleParams GetProperty_Params();
    [return: MarshalAs(UnmanagedType.I1)] bool IsEqual([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_DrillLayerPair argOther);
    /// <summary>
    /// This IsEqual overload compares against raw counter-hole values rather than another pair: a
    /// direction, an integer depth and diameter, and a double angle.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)] bool IsEqual(TCounterHoleDirection argDirection, int argDepth, int argDiameter, double argAngle);
    int IncUseCount();
    int DecUseCount();
    void UpdateLayerPair();
}
