/*
 * Describes, over COM, a drill span bounded by two layers and the substacks it belongs to. The low
 * and high ends are read and set as TV7_Layer values, while start and stop come back as layer
 * objects. Substack membership can be edited one stack at a time, by interface or by ID. It can
 * also be cleared in one call or round-tripped through a string. IPCBDM_CounterHoleDrill repeats
 * these slots in the same order, so any change here must be mirrored there.
 */
using System;
using System.Runtime.InteropServices;
using PCBDataModel.Interfaces.GenericObject;
using RT_PCB;
using Basic;

namespace PCBDataModel.Interfaces.LayerObj;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("35A14C10-2CD3-4C3E-B8F0-5162BBC50E58")]
public interface IPCBDM_DrillLayerPair : IPCBDM_Object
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
    /// <summary>
    /// Start and stop layers have no setters on this interface; they are only returned as layer
    /// objects.
    /// </summary>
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
    /// <summary>
    /// Replicate hands back an IPCBDM_DrillLayerPair pointer, while CopyTo writes into one the
    /// caller supplies, so CopyTo needs an existing target.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)] IPCBDM_DrillLayerPair Replicate();
    void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_DrillLayerPair argLayerPair);
    [return: MarshalAs(UnmanagedType.I1)] bool IsSimilarTo([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_DrillLayerPair argDrillLayerPair);
    [return: MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet IntersectingStackLayers();
    void OrderLayers();
    /// <summary>
    /// Each substack operation comes in two overloads: one takes a layer-stack interface and one
    /// takes a BSTR stack ID. Overloads occupy separate slots in the order shown.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)] bool IsDefinedIn([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerStackBase argLayerStack);
    void AddToSubstack([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerStackBase argLayerStack);
    void DelFromSubstack([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerStackBase argLayerStack);
    [return: MarshalAs(UnmanagedType.I1)] bool IsDefinedIn([In, MarshalAs(UnmanagedType.BStr)] string argStackID);
    void AddToSubstack([In, MarshalAs(UnmanagedType.BStr)] string argStackID);
    void DelFromSubstack([In, MarshalAs(UnmanagedType.BStr)] string argStackID);
    void DelFromAllSubstacks();
    /// <summary>
    /// Substacks_FromString and Substacks_ToString exchange the whole substack membership as a
    /// single BSTR.
    /// </summary>
    void Substacks_FromString([In, MarshalAs(UnmanagedType.BStr)] string argSource);
    [return: MarshalAs(UnmanagedType.BStr)] string Substacks_ToString();
    [return: MarshalAs(UnmanagedType.I1)] bool IsCounterHole();
}
